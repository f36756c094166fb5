using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Aces_Wild_Proto;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

/// <summary>
/// What the start loaded: the sprite sheets, the HSL effect and the XACT banks, used as the game
/// uses them.
/// </summary>
[Collection("Game")]
public class ContentTests
{
    readonly GameFixture f;
    public ContentTests(GameFixture fixture) { f = fixture; }

    [Fact]
    public void SpriteSheetGivesRectanglesByIndexAndName()
    {
        // Story panel 3 cuts 66 and 67 from sheet 9; parts are looked up by their file key.
        Assert.False(GameObject.spriteSheet9.SourceRectangle(67).IsEmpty);
        string key = "Characters\\0\\pal0\\1.png";
        Assert.Equal(GameObject.spriteSheet0.SourceRectangle(GameObject.spriteSheet0.GetIndex(key)), GameObject.spriteSheet0.SourceRectangle(key));
        Assert.Throws<KeyNotFoundException>(() => GameObject.spriteSheet0.GetIndex("Characters\\0\\pal0\\999.png"));
    }

    [Fact]
    public void HslEffectTurnsTheReferenceColourOnly()
    {
        Effect hsl = (Effect)typeof(Game1).GetField("HSL", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.Game);
        GraphicsDevice device = f.Game.GraphicsDevice;
        hsl.Parameters["referenceColor"].SetValue(new Color(54, 81, 108).ToVector4());
        hsl.Parameters["_hsl"].SetValue(new Vector3(-120, 1, 1));
        hsl.Parameters["_range"].SetValue(0.2f);
        hsl.Parameters["_fringe"].SetValue(0.1f);
        hsl.Parameters["flash"].SetValue(Vector4.Zero);
        Texture2D texture = new Texture2D(device, 2, 1);
        texture.SetData(new[] { new Color(54, 81, 108), new Color(200, 50, 50) });
        RenderTarget2D target = new RenderTarget2D(device, 2, 1);
        SpriteBatch batch = new SpriteBatch(device);
        device.SetRenderTarget(target);
        device.Clear(Color.Transparent);
        batch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullNone, hsl, Matrix.Identity);
        batch.Draw(texture, Vector2.Zero, Color.White);
        batch.End();
        device.SetRenderTarget(null);
        Color[] pixels = new Color[2];
        target.GetData(pixels);
        // Hue 210 turned by -120 is 90, with the same saturation and luminance; red is out of range.
        AssertNear(new Color(81, 108, 54), pixels[0]);
        AssertNear(new Color(200, 50, 50), pixels[1]);
    }

    static void AssertNear(Color expected, Color actual)
    {
        Assert.True(Math.Abs(expected.R - actual.R) <= 1 && Math.Abs(expected.G - actual.G) <= 1 && Math.Abs(expected.B - actual.B) <= 1, expected + " != " + actual);
    }

    // The Options volumes reaching the engine are tested through the menu (MenuTests).
    [Fact]
    public void MusicAndEffectCuesPlay()
    {
        Music.Play("menu");
        Audio.PlayCue("cursor1");
        Cue music = (Cue)typeof(Music).GetField("musicCue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.True(music.IsPlaying);
        // Only one music cue plays: the one it replaces stops.
        Music.Play("levelclear");
        Assert.False(music.IsPlaying);
        Music.Clear();
        // Stop by name, as ResetGame stops the title splash, reaches the cue that PlayCue started.
        Audio.PlayCue("titlesplash");
        var active = (List<Cue>)typeof(AudioEngine).GetField("ActiveCues", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Audio.GetEngine());
        Cue splash = active.Last(c => c.Name == "titlesplash");
        Audio.Stop("titlesplash");
        Assert.True(splash.IsStopped);
    }
}
