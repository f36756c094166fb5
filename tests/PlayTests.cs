using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Aces_Wild_Proto;
using Aces_Wild_Proto.map;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>
/// Playing the Story set with keyboard half 0 (WASD, J Rapid, L Jump, ; Dash, Space Dodge, Enter
/// Pause, Esc Quit): moves and hits with the HUD, the map scripts, the tutorial, pause and the quit
/// overlay. The .awx files the game writes under Content/Data (scores, settings) are put back.
/// </summary>
public class PlayTests : GameTest
{
    public PlayTests(GameFixture fixture) : base(fixture) { }

    static Map TheMap { get { return (Map)GameFixture.Field(null, "theMap"); } }
    static List<GameObject> Actors { get { return (List<GameObject>)GameFixture.Field(null, "actors"); } }
    static GameObject Me { get { return GameFixture.Actor(0); } }
    static string[] Text { get { return ((TextBox)GameFixture.Field(null, "textBox")).text; } }
    static string Timer { get { return ((TimeKeeper)GameFixture.Field(null, "timeKeeper")).currentTime; } }

    [Fact]
    public void PlayerWalksJumpsDashesAndDodges()
    {
        // In training, where the dummy does not attack yet.
        f.StartStage("Story", 0, 0);
        float x = Me.position.X;
        f.Hold(Keys.D, 20);
        Assert.True(Me.position.X > x + 100);
        foreach (var (key, action) in new[] { (Keys.L, 5), (Keys.OemSemicolon, 9), (Keys.Space, 16) })
        {
            f.Frames(30);
            f.Press(key);
            Assert.Equal(action, Me.currentAction);
        }
    }

    [Fact]
    public void RapidHitsKnockOutANinjaShownOnTheHud()
    {
        f.StartStage("Story", 1, 0);
        string time = Timer;
        // The timer keeps what runs past a whole second: 63 updates of 16 ms are 1,008 ms.
        TimeKeeper keeper = (TimeKeeper)GameFixture.Field(null, "timeKeeper");
        int ticks = keeper.GetTotalTicks();
        MethodInfo update = typeof(Game1).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
        for (int i = 0; i < 63; i++)
        { update.Invoke(f.Game, new object[] { new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16)) }); }
        Assert.Equal(ticks + 1008, keeper.GetTotalTicks());
        Player one = GameFixture.Player(0);
        for (int i = 0; i < 400 && one.KOs == 0; i++)
        {
            GameObject ninja = Actors.Where(a => a.actorType == 1 && a.health > 0).OrderBy(a => Math.Abs(a.position.X - Me.position.X)).FirstOrDefault();
            Keys toward = ninja != null && ninja.position.X < Me.position.X ? Keys.A : Keys.D;
            if (ninja == null || Math.Abs(ninja.position.X - Me.position.X) > 150)
            { f.Hold(toward, 5); }
            else
            {
                GameFixture.keys.Add(toward);
                f.Press(Keys.J, 4);
                GameFixture.keys.Remove(toward);
            }
        }
        Assert.True(one.KOs > 0 && one.stageKO > 0 && one.score > 0 && one.Bonus > 1);
        // The HUD's Wild and health bars and its timer.
        Assert.True(one.wildSizer > 0 && one.healthSizer > 0);
        Assert.NotEqual(time, Timer);
    }

    [Fact]
    public void StreetsScriptsBoundTheStageShowTextSpawnWavesKeepACheckpointAndExit()
    {
        f.StartStage("Story", 1, 0);
        Map map = TheMap;
        Assert.Equal("Ninjas have taken the streets.", Text[0]);
        Assert.Equal(new Rectangle(0, -900, 3600, 964), Game1.currentBounds);
        f.Hold(Keys.A, 30);
        Assert.Equal(0, Me.hitBox.Left);
        f.Until(() => !Game1.NoEnemies(), 120);

        // Walking into area 1 keeps a checkpoint and sends the second wave. A lost life comes back
        // there, with the wave sent again and the hard bounds on.
        f.Until(() => map.checkpoint.active, 200, Keys.D);
        Game1.NewLife();
        f.Frames(1);
        f.Until(() => !Game1.Transition, 100);
        Assert.InRange(Me.position.X, 2100, 2300);
        f.Until(() => Game1.hardBounds && Game1.GetEnemyTotal() == 2, 10);

        // With the wave cleared, the strip at the right end leads to streets2 through the wipe.
        Game1.KOEnemies();
        f.Until(() => Text[0] == "All clear. Head east!", 200);
        f.Until(() => Game1.Transition, 200, Keys.D);
        f.Until(() => !Game1.Transition, 100);
        Assert.Equal("streets2", map.path);
        Assert.Equal(1, Game1.currentZone);
        Assert.InRange(Me.position.X, 0, 600);
    }

    [Fact]
    public void ShowdownWaitsForTheBossThenShowsResultsAndEndsTheGame()
    {
        f.StartStage("Story", 2, 0);
        Assert.Equal("Gene blocks the way!", Text[0]);
        f.Until(() => Actors.Any(a => a.boss && a.health > 0), 120);
        f.Frames(120);
        Area script = TheMap.areas[0];
        Assert.Equal("bossloop", script.script[script.scriptFrame]);
        Assert.False(Game1.displayScore);

        Game1.KOEnemies();
        f.Until(() => Game1.displayScore, 300);
        f.Until(() => Game1.gameMode == 0, 1200);
    }

    [Fact]
    public void TutorialPromptsStepAlongWithTheTrainingDummyForEachCharacter()
    {
        // The columns of Character Select: Ace, Gene and the ninja, each with its own jump and dash.
        for (int column = 0; column < 3; column++)
        {
            f.StartStage("Story", 0, 0, column);
            Assert.Single(Actors, a => a.actorType == 1 && a.subType == 15);
            f.Until(() => Game1.tutorial == 1, 5);
            Assert.Equal("Press the Jump Button to leap", Text[0]);
            f.Press(Keys.L, 2);
            Assert.Equal(3, Game1.tutorial);
            Assert.Equal("Press the Dash Button and any direction", Text[0]);
            GameFixture.keys.Add(Keys.D);
            f.Press(Keys.OemSemicolon);
            GameFixture.keys.Remove(Keys.D);
            // The ninja's dash waits for the end of its jump, so this step may take a frame more.
            f.Until(() => Game1.tutorial == 5, 5, Keys.D);
            Assert.Equal("Mash Rapid Button and Hold Any Direction", Text[0]);
        }
    }

    [Fact]
    public void PauseFreezesPlayAndTheQuitOverlayReturnsExitsAndResets()
    {
        f.StartStage("Story", 1, 0);
        f.Press(Keys.Enter);
        Assert.True(Game1.paused);
        var still = (Timer, Me.position);
        f.Hold(Keys.D, 20);
        Assert.Equal(still, (Timer, Me.position));
        f.Press(Keys.Enter);
        f.Hold(Keys.D, 20);
        Assert.NotEqual(still, (Timer, Me.position));

        // Ace's overlay opens on its first row, Return to Game.
        f.Press(Keys.Escape);
        Assert.True(Game1.quitScreen);
        f.Press(Keys.J);
        Assert.False(Game1.quitScreen);
        Assert.Equal(1, Game1.gameMode);

        // Exit asks the platform to end the run loop; it is taken back so the tests go on.
        object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.Game);
        FieldInfo exiting = platform.GetType().GetField("_isExiting", BindingFlags.NonPublic | BindingFlags.Instance);
        f.Press(Keys.Escape);
        f.Press(Keys.S);
        f.Press(Keys.S);
        f.Press(Keys.J, 0);
        Assert.True((int)exiting.GetValue(platform) > 0);
        exiting.SetValue(platform, 0);
        Game1.quitSwitch = false;

        // Reset Game goes back to the opening with nobody joined and the saved settings read again.
        Game1.difficulty = (difficulty + 1) % 5;
        Game1.SaveSettings();
        Game1.difficulty = difficulty;
        f.Press(Keys.W);
        f.Press(Keys.J);
        Assert.Equal((0, 0, false, false), (Game1.gameMode, ((Title)GameFixture.Field(null, "titleScreen")).stage, Game1.quitScreen, GameFixture.Player(0).active));
        Assert.Equal((difficulty + 1) % 5, Game1.difficulty);
        // The J that chose Reset Game stays the player's last input until a device joins; joining
        // uses it up (as a title confirm), so the next reset starts clean.
        f.Press(Keys.J);
    }

    [Fact]
    public void NinjaTossSpawnsKunaiThroughTheShortFormThatFly()
    {
        f.StartStage("Story", 1, 0);
        GameObject kunai = null;
        f.Until(() => (kunai = Actors.FirstOrDefault(a => a.actorType == 15 && Actors[a.owner].currentAction == 68)) != null, 300);
        // The kunai's flight, on no player's controls (AI 0).
        Assert.Equal((Actions.line1, 0), (kunai.currentAction, kunai.AI));
        var thrown = (kunai.curActionFrame, kunai.position);
        f.Frames(1);
        Assert.True(kunai.curActionFrame > thrown.curActionFrame && kunai.position != thrown.position);
    }
}
