using System.IO;
using System.Linq;
using Aces_Wild_Proto;
using Aces_Wild_Proto.map;
using Microsoft.Xna.Framework;
using Xunit;

/// <summary>
/// The shipped data in Content/Data, read by the game's own readers: the Story manifest, a map and
/// the animation data.
/// </summary>
public class DataTests : GameTest
{
    public DataTests(GameFixture fixture) : base(fixture) { }

    [Fact]
    public void StoryManifestMapAndAnimationsReadBack()
    {
        f.Reset();
        Game1.SetMapFolder("Story");
        Game1.ReadManifest("Story");
        Zone[] zones = (Zone[])GameFixture.Field(null, "Zones");
        Assert.Equal(new[] { "Training", "Streets", "Showdown" }, zones.Select(z => z.name));
        Assert.Equal(new[] { "streets1", "streets2" }, zones[1].subZones.Select(s => s.fileName));
        Assert.Equal(("Boss", "showdown"), (zones[2].subZones[0].name, zones[2].subZones[0].fileName));
        Assert.False(Game1.arena);

        Map map = (Map)GameFixture.Field(null, "theMap");
        map.path = "streets1";
        map.Read();
        Assert.Equal(new Rectangle(0, -900, 3600, 964), map.areas[0].area);
        Assert.Equal(new[] { "setbounds", "hardboundson" }, map.areas[0].script.Take(2));
        Assert.Equal((1, "checkpoint"), (map.areas[1].flag, map.areas[1].script[0]));
        Assert.Equal(new Vector2(200, -100), Game1.startingPosition);
        // The floor: solid tile-set 0 segments on layer 3 under the start.
        Assert.Contains(Enumerable.Range(0, 128).Select(i => Map.mapSeg[3, i]), s => s.active && s.GetFlag() == 1 && s.GetTileSet() == 0 && s.GetHitBox().Contains(200, 10));

        Game1.ReadAnimations();
        // Ace's idle (3) has a body box; his first rapid (19) has an attack box as well.
        var idle = GameObject.animations[3].frames[0].hitBoxes;
        var rapid = GameObject.animations[19].frames[0].hitBoxes;
        Assert.Equal((false, new Rectangle(-24, -64, 48, 128)), (idle[0].attack, idle[0].hitBox));
        Assert.Equal(-1, idle[1].index);
        Assert.True(rapid[1].attack && !rapid[1].hitBox.IsEmpty);

        // A "*" line may stand first, before the first zone header.
        Directory.CreateDirectory("Content/Data/StarFirst");
        try
        {
            File.WriteAllLines("Content/Data/StarFirst/manifest.txt", new[] { "*", "#Arena", "arena1" });
            Game1.SetMapFolder("StarFirst");
            Game1.ReadManifest("StarFirst");
            Zone[] arena = (Zone[])GameFixture.Field(null, "Zones");
            Assert.Equal(("Arena", "arena1"), (arena[0].name, arena[0].subZones[0].fileName));
            Assert.True(Game1.arena);
        }
        finally
        { Directory.Delete("Content/Data/StarFirst", true); }
    }
}
