using System.IO;
using Aces_Wild_Proto;
using Aces_Wild_Proto.Character;
using Microsoft.Xna.Framework;
using Xunit;

/// <summary>
/// The animation editor's Save and Load: a frame edited as the editor edits it comes back from
/// WriteAnimations and ReadAnimations. The shipped data is put back afterwards, as the start read it.
/// </summary>
[Collection("Game")]
public class EditorTests
{
    readonly GameFixture f;
    public EditorTests(GameFixture fixture) { f = fixture; }

    [Fact]
    public void SavedFrameLoadsBack()
    {
        f.Reset();
        byte[] shipped = File.ReadAllBytes("Content/Data/animationData.zmx");
        try
        {
            // Sprite 2 added to frame 0 of animation 3 and moved, and an attack box from the hitbox tool.
            Game1.animationIndex = 3;
            Game1.frameIndex = 0;
            Game1.hitBoxTool = new Rectangle(400, 240, 80, 100);
            Game1.AddPart(2);
            Game1.AddHitbox(true);
            GameObject.animations[3].frames[0].parts[1].location = new Vector2(144, -216);
            // Animation 2 given every frame slot: its end marker follows the last slot.
            Game1.animationIndex = 2;
            for (int i = 0; i < 128; i++)
            { Game1.AddFrame(); }
            Game1.WriteAnimations();
            GameObject.InitializeAnimations();
            Game1.ReadAnimations();

            Frame read = GameObject.animations[3].frames[0];
            Assert.Equal(2, read.parts[1].spriteIndex);
            Assert.Equal(new Vector2(144, -216), read.parts[1].location);
            Assert.Equal(new Rectangle(-96, -136, 160, 200), read.hitBoxes[1].hitBox);
            Assert.True(read.hitBoxes[1].attack);
            Assert.Equal("3: 40", File.ReadAllLines("Content/Data/anilength.txt")[3]);
            Assert.Equal(128, GameObject.animations[2].maxFrames);
        }
        finally
        {
            File.WriteAllBytes("Content/Data/animationData.zmx", shipped);
            File.Delete("Content/Data/anilength.txt");
            GameObject.InitializeAnimations();
            Game1.ReadAnimations();
        }
    }
}
