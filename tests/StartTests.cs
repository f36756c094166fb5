/*
 * Advances the shared game fixture five frames, then checks both sprite sheets loaded and gameMode
 * stays 0.
 */
using Aces_Wild_Proto;
using Xunit;

/// <summary>
/// Tests in this collection share one fixture and run one at a time.
/// </summary>
[Collection("Game")]
public class StartTests
{
    readonly GameFixture f;
    public StartTests(GameFixture fixture) { f = fixture; }

    [Fact]
    public void StartLoadsContentAndPlaysTheOpening()
    {
        f.Frames(5);
        Assert.NotNull(GameObject.spriteSheet9);
        Assert.NotNull(HitSparks.sparksheet);
        Assert.Equal(0, Game1.gameMode);
    }
}
