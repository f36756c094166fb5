using Aces_Wild_Proto;
using Microsoft.Xna.Framework;
using Xunit;

[Collection("Game")]
public class InputTests
{
    readonly GameFixture f;
    public InputTests(GameFixture fixture) { f = fixture; }

    [Fact]
    public void DirectInputPadJoinsAndDrivesPlayer()
    {
        f.Reset();
        // Button 3 is the pad's X (defX, Rapid): on the opening it joins player 1 on slot 6.
        GameFixture.SDL_JoystickSetVirtualButton(f.Pad, 3, 1);
        GameFixture.SDL_JoystickUpdate();
        f.Frames(1);
        GameFixture.SDL_JoystickSetVirtualButton(f.Pad, 3, 0);
        GameFixture.SDL_JoystickUpdate();
        f.Frames(1);
        Player player = GameFixture.Player(0);
        Assert.Equal(6, player.controller);

        // A new press with the left stick fully right reaches the player as Rapid, sideways,
        // through the game's own per-frame input pass.
        GameFixture.SDL_JoystickSetVirtualButton(f.Pad, 3, 1);
        GameFixture.SDL_JoystickSetVirtualAxis(f.Pad, 0, short.MaxValue);
        GameFixture.SDL_JoystickUpdate();
        f.Game.UpdateInput();
        Assert.Equal(new Vector2(Input.Rapid, 6), player.input.input);
        Assert.Equal(1f, player.input.leftStick.X, 3);
        GameFixture.SDL_JoystickSetVirtualButton(f.Pad, 3, 0);
        GameFixture.SDL_JoystickSetVirtualAxis(f.Pad, 0, 0);
        GameFixture.SDL_JoystickUpdate();
        f.Frames(1);
    }
}
