using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Aces_Wild_Proto;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One Game1 for every test, since its state is static. It starts beside its content, as the
/// README's start does, with an SDL virtual joystick attached first: Input counts DirectInput pads
/// once, so that pad is controller slot 6 for the whole run. Keys are pressed through the list that
/// MonoGame's SDL platform fills from key events.
/// </summary>
public class GameFixture
{
    const string Sdl = "libSDL2-2.0.so.0";
    [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
    [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
    [DllImport(Sdl)] public static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
    [DllImport(Sdl)] public static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
    [DllImport(Sdl)] public static extern void SDL_JoystickUpdate();

    internal static readonly List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    public readonly Game1 Game;
    public readonly IntPtr Pad;

    public GameFixture()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        Game = new Game1();
        Pad = SDL_JoystickOpen(SDL_JoystickAttachVirtual(0, 4, 12, 1));
        Game.RunOneFrame();
    }

    /// <summary>Back to the opening with no player joined, as the quit overlay's Reset Game does.</summary>
    public void Reset()
    {
        Game1.ResetGame();
        Frames(1);
    }

    internal static Player Player(int i)
    {
        return ((Player[])typeof(Game1).GetField("Players", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[i];
    }

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        { Game.RunOneFrame(); }
    }

    /// <summary>A field of owner, or a static one of Game1 where owner is null, whatever its access.</summary>
    internal static object Field(object owner, string name)
    {
        return (owner == null ? typeof(Game1) : owner.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).GetValue(owner);
    }

    internal static GameObject Actor(int player)
    {
        return ((List<GameObject>)Field(null, "actors"))[Player(player).index];
    }

    internal static string MapPath()
    {
        return (string)Field(Field(null, "theMap"), "path");
    }

    /// <summary>Runs frames, holding the key if one is given, until done or max frames; asserts done.</summary>
    public void Until(Func<bool> done, int max, Keys? held = null)
    {
        if (held != null) { keys.Add(held.Value); }
        try
        {
            for (int i = 0; i < max && !done(); i++)
            { Frames(1); }
        }
        finally { keys.Remove(held ?? Keys.None); }
        Assert.True(done());
    }

    public void Hold(Keys key, int frames)
    {
        keys.Add(key);
        Frames(frames);
        keys.Remove(key);
    }

    /// <summary>From the opening, player 1 joins on keyboard half 0, opens Mode Select and picks the set.</summary>
    public void ToStageSelect(string set)
    {
        Reset();
        Press(Keys.J);
        Press(Keys.J, 10);
        Menu menu = Player(0).currentMenu;
        for (int i = 0; i < 4 && menu.Elements[0][menu.indexY].name != set; i++)
        { Press(Keys.S); }
        Press(Keys.J, 10);
    }

    /// <summary>Then the zone and area in Stage Select and the character column, and waits for the stage.</summary>
    public void StartStage(string set, int zone, int area, int column = 0)
    {
        ToStageSelect(set);
        for (int i = 0; i < zone; i++)
        { Press(Keys.D); }
        for (int i = 0; i < area; i++)
        { Press(Keys.S); }
        Press(Keys.J);
        for (int i = 0; i < column; i++)
        { Press(Keys.D); }
        Press(Keys.J);
        Until(() => Game1.gameMode == 1, 300);
    }

    /// <summary>Holds the key for one frame and releases it the next.</summary>
    public void Press(Keys key, int after = 1)
    {
        keys.Add(key);
        Frames(1);
        keys.Remove(key);
        Frames(after);
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture> { }

/// <summary>
/// A test on the shared game that may write the .awx files under Content/Data (scores, settings,
/// controls): they and the difficulty are put back, and the game reset, when it ends.
/// </summary>
[Collection("Game")]
public abstract class GameTest : IDisposable
{
    protected readonly GameFixture f;
    readonly Dictionary<string, byte[]> files = Directory.GetFiles("Content/Data", "*.awx", SearchOption.AllDirectories).ToDictionary(p => p, File.ReadAllBytes);
    protected readonly int difficulty = Game1.difficulty;

    protected GameTest(GameFixture fixture) { f = fixture; }

    public void Dispose()
    {
        f.Reset();
        foreach (string p in Directory.GetFiles("Content/Data", "*.awx", SearchOption.AllDirectories).Where(p => !files.ContainsKey(p)))
        { File.Delete(p); }
        foreach (var file in files)
        { File.WriteAllBytes(file.Key, file.Value); }
        Game1.difficulty = difficulty;
        Game1.UpdateDifficulty();
    }
}
