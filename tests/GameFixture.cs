using System;
using System.Collections.Generic;
using System.IO;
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

    static readonly List<Keys> keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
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
