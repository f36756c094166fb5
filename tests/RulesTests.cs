using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Aces_Wild_Proto;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>
/// Story rules, arena rules and the ending, played from the opening with player 1 on keyboard
/// half 0. A wave is beaten with Game1.KOEnemies, the call the "koenemies" verb makes.
/// </summary>
public class RulesTests : GameTest
{
    public RulesTests(GameFixture fixture) : base(fixture) { }

    /// <summary>The first entry of a score file: character, score, KOs, fails, stage, grade.</summary>
    static int[] TopScore(string file)
    {
        using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
        { return new[] { r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32(), r.ReadInt32() }; }
    }

    [Fact]
    public void AClearedStageIsRecordedForStageSelectAndAKnockedOutPartyRestartsTheNextMap()
    {
        string file = "Content/Data/Story/Story_Scores" + Game1.difficulty + ".awx";
        f.StartStage("Story", 1, 1);
        Player one = GameFixture.Player(0);
        string cleared = GameFixture.MapPath();

        // The wave is beaten and the stage clears with the results shown and recorded.
        Game1.ScoreUp(1000000, 0);
        f.Frames(90);
        Game1.KOEnemies();
        f.Until(() => Game1.displayScore, 300);
        int[] top = TopScore(file);
        Assert.Equal(new[] { 0, one.score, 0, one.grade, 2 }, new[] { top[0], top[1], top[3], top[5], top[4] });

        // The next map loads with the score as its snapshot; a fatal blow there (Ace drops to 0
        // health and falls into the KO action) restarts it with that score.
        f.Until(() => Game1.Transition, 600);
        f.Until(() => !Game1.Transition, 120);
        string map = GameFixture.MapPath();
        Assert.NotEqual(cleared, map);
        Game1.ScoreUp(500, 0);
        GameFixture.Actor(0).health = 0;
        GameFixture.Actor(0).KOEnemy();
        f.Until(() => Game1.Transition, 120);
        f.Until(() => !Game1.Transition, 120);
        Assert.True(one.alive);
        Assert.Equal(map, GameFixture.MapPath());
        Assert.Equal(top[1], one.score);
        Assert.Equal(1, one.GetTotalDefeats());
        Assert.Equal(Game1.startingPosition.X, GameFixture.Actor(0).position.X, 1);

        f.ToStageSelect("Story");
        Assert.Equal(Menu.STAGE_SELECT, Menu.type);
        Assert.Equal(top[1], ((Zone[])GameFixture.Field(null, "Zones"))[0].scores[0].score);
    }

    [Fact]
    public void ArenaRoundsGoThroughTheSetsMapsUntilGameOverReturnsToTheTitle()
    {
        string file = "Content/Data/Arena/Arena_Scores" + Game1.difficulty + ".awx";
        f.StartStage("Arena", 0, 0);
        Assert.True(Game1.arena && Game1.hardcore);
        Assert.Equal(0, Game1.arenaRounds);

        // The wave is beaten, then Ace walks into the exit at the right end.
        f.Frames(90);
        Game1.KOEnemies();
        f.Until(() => Game1.Transition, 600, Keys.D);
        f.Until(() => !Game1.Transition, 120);
        Assert.Equal(1, Game1.arenaRounds);
        Assert.Equal(Game1.GetStageFile(0), GameFixture.MapPath());

        // Ace scores, walks into the pit at the left end and the run is over.
        Game1.ScoreUp(1000000, 0);
        int score = GameFixture.Player(0).score;
        f.Until(() => Game1.finishMode > 0, 900, Keys.A);
        f.Until(() => Game1.finishMode == 90, 300);
        Assert.Equal(score, TopScore(file)[1]);
        f.Press(Keys.J);
        f.Until(() => Game1.gameMode == 0, 200);
        Assert.False(Game1.arena);
        Assert.Equal(0, ((Title)GameFixture.Field(null, "titleScreen")).stage);
        Assert.False(GameFixture.Player(0).active);
    }

    [Fact]
    public void TheLastStageEndsInTheEndingAndCreditsThenTheOpening()
    {
        f.StartStage("Story", 2, 0);
        f.Frames(200);
        Game1.KOEnemies();
        f.Until(() => Game1.gameMode == 0, 900);
        Title title = (Title)GameFixture.Field(null, "titleScreen");
        Assert.Equal(7, title.storyStage);

        // The roll cannot be skipped; its frames run without drawing to keep the test short.
        MethodInfo update = typeof(Game1).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        List<int> stages = new List<int> { 7 };
        for (int i = 0; i < 9000 && title.storyStage != 0; i++)
        {
            update.Invoke(f.Game, new object[] { new GameTime() });
            if (title.storyStage != stages[stages.Count - 1])
            { stages.Add(title.storyStage); }
        }
        Assert.Equal(new[] { 7, 8, 9, 10, 0 }, stages);
        Assert.Equal(0, title.stage);
        Assert.False(GameFixture.Player(0).active);
    }
}
