/*
 * Drives the menus the way a player would, with keyboard presses and virtual SDL pad buttons sent
 * through the shared fixture. ToOptions and PressPad are the building blocks the tests use to
 * reach menus. The tests check joining, the Mode Select list and each Options page. Where a test
 * writes settings or controls that LoadSettings or LoadControls read back, it overwrites the
 * values in memory first, so the assertions can only pass if the values come back from what was
 * saved. Settings changed on the shared game are put back in finally blocks.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Aces_Wild_Proto;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class MenuTests : GameTest
{
    public MenuTests(GameFixture fixture) : base(fixture) { }

    /// <summary>Player 1 joins on the letter keys, then Title, Mode Select's last row: Options.</summary>
    void ToOptions()
    {
        // Resetting first makes the path start from the opening whatever an earlier test left
        // behind; the first J skips the opening and joins, the second confirms Title, and W moves
        // onto the last row before J opens it.
        f.Reset();
        f.Press(Keys.J);
        f.Press(Keys.J);
        f.Press(Keys.W);
        f.Press(Keys.J);
        Assert.Equal(Menu.OPTIONS, Menu.type);
    }

    /// <summary>
    /// Holding the button for one frame and releasing it for one makes each call a fresh press;
    /// SDL_JoystickUpdate must follow each change so the virtual state is polled.
    /// </summary>
    void PressPad(int button)
    {
        GameFixture.SDL_JoystickSetVirtualButton(f.Pad, button, 1);
        GameFixture.SDL_JoystickUpdate();
        f.Frames(1);
        GameFixture.SDL_JoystickSetVirtualButton(f.Pad, button, 0);
        GameFixture.SDL_JoystickUpdate();
        f.Frames(1);
    }

    [Fact]
    public void PressSkipsTheOpeningAndEachKeyboardHalfJoinsAPlayer()
    {
        f.Reset();
        f.Frames(2);
        Title title = (Title)GameFixture.Field(null, "titleScreen");
        Assert.Equal(0, title.stage);

        f.Press(Keys.J);
        Assert.Equal(0, GameFixture.Player(0).controller);
        Assert.Equal(2, title.stage);
        Assert.Equal(Menu.TITLE, Menu.type);

        // NumPad4 belongs to keyboard half 1, so it joins player 2 with controller 1.
        f.Press(Keys.NumPad4);
        Assert.Equal(1, GameFixture.Player(1).controller);
        Assert.True(GameFixture.Player(1).active);
    }

    [Fact]
    public void ModeSelectListsTheDataSetsThenOptions()
    {
        f.Reset();
        f.Press(Keys.J);
        f.Press(Keys.J);
        Assert.Equal(Menu.MODE_SELECT, Menu.type);
        // The expected rows come from the folders under Content/Data, with Options appended last,
        // so adding a data set changes this list.
        string[] sets = new DirectoryInfo("Content/Data").GetDirectories().Select(d => d.Name).ToArray();
        Assert.NotEmpty(sets);
        Assert.Equal(sets.Append("Options"), GameFixture.Player(0).currentMenu.Elements[0].Select(e => e.name));

        f.Press(Keys.W);
        f.Press(Keys.J);
        Assert.Equal(Menu.OPTIONS, Menu.type);
    }

    [Fact]
    public void OptionsChangeVolumesDifficultyAndHitpauseAndLeavingSavesThem()
    {
        ToOptions();
        // Kept so the finally block can restore it, because leaving Options saves the changed
        // difficulty.
        int difficulty = Game1.difficulty;
        try
        {
            f.Press(Keys.S);
            f.Press(Keys.A);
            Assert.Equal(85, Audio.MUSVolume);
            Assert.Equal(85f, Audio.GetEngine().GetGlobalVariable("MusicVolume"));
            f.Press(Keys.S);
            f.Press(Keys.J);
            Assert.Equal(0f, Audio.GetEngine().GetGlobalVariable("SFXVolume"));
            f.Press(Keys.S);
            // Right on the difficulty row raises it by one, which LoadSettings later reads back as
            // difficulty + 1; the next right on row 4 turns Hitpause off.
            f.Press(Keys.D);
            f.Press(Keys.S);
            f.Press(Keys.D);
            Assert.Equal("Hitpause : Off", GameFixture.Player(0).currentMenu.Elements[0][4].name);
            f.Press(Keys.I);
            Assert.Equal(Menu.MODE_SELECT, Menu.type);

            // The next start reads back what leaving Options wrote.
            Audio.DefaultMUS();
            Audio.DefaultSFX();
            Game1.difficulty = difficulty;
            Game1.hitpauseStyle = 0;
            Game1.LoadSettings();
            Assert.Equal(85f, Audio.GetEngine().GetGlobalVariable("MusicVolume"));
            Assert.Equal(0, Audio.SFXVolume);
            Assert.Equal(difficulty + 1, Game1.difficulty);
            Assert.Equal(1, Game1.hitpauseStyle);
        }
        finally
        {
            Game1.difficulty = difficulty;
            Game1.hitpauseStyle = 0;
        }
    }

    [Fact]
    public void RemappedKeyIsSavedReadBackAndDrivesThePlayer()
    {
        ToOptions();
        try
        {
            f.Press(Keys.J);
            f.Press(Keys.J);
            Assert.True(Game1.mapButtons);
            // Each press binds the next action in turn, so U becomes the first binding,
            // inputKeys[0, 0].
            foreach (Keys key in new[] { Keys.U, Keys.K, Keys.I, Keys.L, Keys.OemSemicolon, Keys.Space, Keys.Enter, Keys.Escape, Keys.W, Keys.S, Keys.A, Keys.D })
            { f.Press(key); }
            Assert.Equal(Menu.OPTIONS, Menu.type);

            // Overwriting the slot with J means only the saved controls can put U back.
            Input.inputKeys[0, 0] = Keys.J;
            Game1.LoadControls();
            Assert.Equal(Keys.U, Input.inputKeys[0, 0]);

            // J no longer confirms on "Set Controls"; U does.
            f.Press(Keys.J);
            Assert.Equal(Menu.OPTIONS, Menu.type);
            f.Press(Keys.U);
            Assert.Equal(Menu.MAP_BUTTONS, Menu.type);
            f.Press(Keys.I);
        }
        finally
        {
            // Restores the default keys so later tests still confirm with J.
            GameFixture.Player(0).input.PresetKeys();
        }
    }

    [Fact]
    public void SecondPlayersPadRemapIsSavedReadBackAndDrivesThePlayer()
    {
        ToOptions();
        Input pad = GameFixture.Player(1).input;
        try
        {
            // The pad joins player 2, whose confirm opens their own remapping while player 1
            // stays on "Set Controls".
            PressPad(3);
            PressPad(3);
            // mappingIndex 1 shows the next confirm opens player 2's remapping.
            Assert.Equal(1, Game1.mappingIndex);
            PressPad(3);
            Assert.True(Game1.mapButtons);
            // Button 0, the pad's Y, is bound first and so becomes Rapid, the value read back into
            // pad.Y.
            foreach (int button in new[] { 0, 3, 1, 2, 4, 5, 8, 9 })
            { PressPad(button); }
            Assert.Equal(Menu.OPTIONS, Menu.type);

            pad.Y = 0;
            Game1.LoadControls();
            Assert.Equal(Input.Rapid, pad.Y);

            // The pad's Y button (Crash by default) now gives Rapid.
            GameFixture.SDL_JoystickSetVirtualButton(f.Pad, 0, 1);
            GameFixture.SDL_JoystickUpdate();
            f.Game.UpdateInput();
            // The first component of the input vector holds the action, as in the direct pad test.
            Assert.Equal(Input.Rapid, pad.input.X);
            GameFixture.SDL_JoystickSetVirtualButton(f.Pad, 0, 0);
            GameFixture.SDL_JoystickUpdate();
            f.Frames(1);
        }
        finally
        {
            // A fresh Input for index 1 drops the remap for later tests.
            GameFixture.Player(1).input = new Input { playerIndex = 1 };
        }
    }

    [Fact]
    public void ScreenOptionsApplyFullscreenAtOnceAndLeavingOptionsKeepsIt()
    {
        ToOptions();
        try
        {
            f.Press(Keys.W);
            f.Press(Keys.W);
            f.Press(Keys.W);
            f.Press(Keys.J);
            Assert.Equal(Menu.SCREEN_OPTIONS, Menu.type);
            // The screen options page lists one row per display mode.
            Assert.Equal(Game1.DisplayModes.Count, GameFixture.Player(0).currentMenu.Elements[0].Length);
            f.Press(Keys.D);
            f.Press(Keys.J);
            Assert.True(f.Game.GraphicsDevice.PresentationParameters.IsFullScreen);
            // Fullscreen applies on confirm, with the back buffer sized from the first display
            // mode.
            Assert.Equal(Game1.DisplayModes[0].Width, f.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            f.Press(Keys.I);
            f.Press(Keys.I);
            Assert.Equal(Menu.MODE_SELECT, Menu.type);

            // Zeroing screenType checks that LoadSettings reads back 1 and turns fullscreen on
            // again.
            Game1.screenType = 0;
            Game1.LoadSettings();
            Assert.Equal(1, Game1.screenType);
            Assert.True(f.Game.GraphicsDevice.PresentationParameters.IsFullScreen);
        }
        finally
        {
            // screenType is set back to 0 and SetViewports is called so the screen change made
            // here does not carry into later tests.
            Game1.screenType = 0;
            Game1.SetViewports();
        }
    }
}
