using System.IO;
using Aces_Wild_Proto;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>
/// Stage select, character select and drop-in co-op, driven by keys: player 1 on keyboard half 0,
/// player 2 on half 1, through the Story set.
/// </summary>
public class SelectTests : GameTest
{
    public SelectTests(GameFixture fixture) : base(fixture) { }

    void Start()
    {
        f.Press(Keys.J);
        Assert.Equal(Menu.START_GAME, Menu.type);
        f.Until(() => Game1.gameMode == 1, 300);
    }

    [Fact]
    public void StageSelectPreviewsZonesAndAreasWithTheScoresOfTheDifficulty()
    {
        string file = "Content/Data/Story/Story_Scores" + Game1.difficulty + ".awx";
        using (BinaryWriter w = new BinaryWriter(File.Create(file)))
        {
            for (int i = 0; i < Zone.scoreSize; i++)
            { w.Write(2); w.Write(4321 - i); w.Write(7); w.Write(1); w.Write(2); w.Write(5); w.Write("0 : 3 : 10.000"); w.Write(Game1.difficulty); }
        }
        f.ToStageSelect("Story");
        Assert.Equal(Menu.STAGE_SELECT, Menu.type);
        Assert.Equal("training", GameFixture.MapPath());
        ScoreElement top = ((Zone[])GameFixture.Field(null, "Zones"))[0].scores[0];
        Assert.Equal(4321, top.score);
        Assert.Equal("0 : 3 : 10.000", top.time.currentTime);

        f.Press(Keys.D);
        Assert.Equal("streets1", GameFixture.MapPath());
        f.Press(Keys.S);
        Assert.Equal("streets2", GameFixture.MapPath());
        f.Press(Keys.J);
        Assert.Equal(Menu.CHARACTER_SELECT, Menu.type);
        Assert.Equal("streets2", Game1.startingMap);
        Assert.Equal(1, Game1.currentZone);
    }

    [Fact]
    public void TwoPlayersPickCharacterAndPaletteAndTheStageStarts()
    {
        f.ToStageSelect("Story");
        f.Press(Keys.J);
        Menu one = GameFixture.Player(0).currentMenu;
        f.Press(Keys.S);
        Assert.Equal(1, one.indexY);

        // Player 2 joins on palette row 1, which player 1 holds, and is bumped one row down; moving
        // back up onto player 1 bumps it once more.
        f.Press(Keys.NumPad4);
        Menu two = GameFixture.Player(1).currentMenu;
        Assert.Equal(2, two.indexY);
        f.Press(Keys.Up);
        Assert.Equal(0, two.indexY);
        // Player 1 moves to column 1, which is actor type 2.
        f.Press(Keys.D);

        Start();
        Assert.Equal(2, GameFixture.Actor(0).actorType);
        Assert.Equal(Game1.GetCharaArtPallete(1, 1), GameFixture.Actor(0).colorPal);
        Assert.Equal(0, GameFixture.Actor(1).actorType);
        Assert.Equal(Game1.GetCharaArtPallete(0, 0), GameFixture.Actor(1).colorPal);
    }

    [Fact]
    public void SecondPlayerDropsInPicksAndSpawnsDuringPlay()
    {
        f.ToStageSelect("Story");
        f.Press(Keys.J);
        Start();
        Player two = GameFixture.Player(1);

        f.Press(Keys.NumPad4);
        Assert.True(two.active);
        Assert.False(two.alive);
        // Joining on player 1's character and palette bumps the palette to the last row; right
        // steps the character back to column 2 and down steps the palette back once more.
        f.Press(Keys.Right);
        f.Press(Keys.Down);
        Assert.Equal(1, two.character);
        Assert.True(two.KOTimer < 1);

        f.Press(Keys.NumPad4);
        Assert.True(two.alive);
        Assert.Equal(1, GameFixture.Actor(1).actorType);
        Assert.Equal(Game1.GetCharaArtPallete(2, Game1.paletteSize - 2), GameFixture.Actor(1).colorPal);
    }
}
