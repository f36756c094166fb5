using System;
using System.Collections.Generic;
using System.Reflection;
using Aces_Wild_Proto;
using Microsoft.Xna.Framework;
using Xunit;

/// <summary>
/// The ids in Ids.cs must equal the raw numbers the code uses for the same things: an action's
/// dispatch case, the action a raw spawn starts, the constructor's stats, the AI ranges, the
/// spark dispatch and the job dispatch. Runs on the shared Game1, as the program does.
/// </summary>
[Collection("Game")]
public class IdsTests : IDisposable
{
    static readonly List<GameObject> actors = (List<GameObject>)GameFixture.Field(null, "actors");

    public IdsTests(GameFixture fixture)
    {
        fixture.Reset();
        Game1.ResetObjects();
    }

    public void Dispose()
    {
        Game1.ResetObjects();
    }

    static GameObject Spawn(int type, int sub, int entry = 0)
    {
        return actors[Game1.GetNewObject(type, sub, Vector2.Zero, 1, 0, entry, 0, 5, -1)];
    }

    // A method that sets currentAction to its own id must be the one UpdateAction runs for it.
    [Fact]
    public void SelfSettingActionsAreTheirDispatchCases()
    {
        var table = new (int action, string method, int type)[]
        {
            ((int)GameObject.Action.BernardJab, "BernardJab", 40),
            ((int)GameObject.Action.BernardCross, "BernardCross", 40),
            ((int)GameObject.Action.BernardDandy, "BernardDandy", 40),
            ((int)GameObject.Action.BernardDash, "BernardDash", 40),
            ((int)GameObject.Action.BernardStraight, "BernardStraight", 40),
            ((int)GameObject.Action.BernardAtlasUpper, "BernardAtlasUpper", 40),
            ((int)GameObject.Action.BernardBodyBlow, "BernardBodyBlow", 40),
            ((int)GameObject.Action.NinjaTurnSlash, "NinjaTurnSlash", 1),
            ((int)GameObject.Action.NinjaTurnSlashAlt, "NinjaTurnSlashAlt", 1),
            ((int)GameObject.Action.NinjaDiveKick, "NinjaDiveKick", 1),
            ((int)GameObject.Action.NinjaPound, "NinjaPound", 1),
            ((int)GameObject.Action.IntroBoss, "LeslieBossIntro", 17),
            ((int)GameObject.Action.LeslieDash, "LeslieDash", 17),
            (Actions.ACE_GUARDIAN_UPPER, "AceGuardianUpper", 0),
            (Actions.ACE_METEOR_KNUCKLE, "AceMeteorKnuckle", 0),
            (Actions.ACE_THUNDER, "AceThunder", 0),
            (Actions.ACE_DONG, "AceDong", 0),
            (Actions.ACE_BIG_DIVE_FIST, "AceBigDiveFist", 0),
            (Actions.ACE_MUSCLE_BUSTER, "AceMuscleBuster", 0),
            (Actions.SAM_QUICK_SLASH, "SamsQuickSlash", 2),
            (Actions.SAM_SECOND_SLASH, "SamsSecondSlash", 2),
            (Actions.SAM_SURF, "SamsSurf", 2)
        };
        foreach (var (action, method, type) in table)
        {
            GameObject called = Spawn(type, 0), dispatched = Spawn(type, 0);
            foreach (GameObject o in new[] { called, dispatched })
            {
                o.currentAction = -1;
                o.curActionFrame = 0;
                o.currentAnimation = 0;
                o.attackSound = 0;
                o.acting = false;
            }
            typeof(GameObject).GetMethod(method).Invoke(called, null);
            dispatched.currentAction = action;
            dispatched.UpdateAction();
            Assert.Equal((method, action, action, called.currentAnimation, called.attackSound, called.acting),
                (method, called.currentAction, dispatched.currentAction, dispatched.currentAnimation,
                dispatched.attackSound, dispatched.acting));
        }
    }

    // A raw spawn with no entry runs the action Rebirth gives its type: the action its spawner
    // needs, or that an entry spawn of the same type elsewhere passes. Whatever a spawner throws
    // is a projectile, except Cybo's orbs (38) and Rena's umbrella (72).
    [Fact]
    public void RawSpawnsStartTheirSpawnersActions()
    {
        var table = new (int type, int sub, int action)[]
        {
            (14, 0, 106), // RexToss: HomingKunai
            (15, 0, 103), // RexToss: Kunai; NinjaToss passes no entry
            (27, 0, 150), // MechShoot: Bullet
            (31, 0, 151), // MechFireMissile: Missile1
            (32, 0, 155), // MechFireMicroMissile: MicroMissile
            (33, 0, 156), // MechFireBomb: BounceBomb
            (35, 0, 201), // IronPound: ShockwaveEmitter
            (36, 0, 202), // ShockwaveEmitter: Shockwave
            (38, 4, 229), // CyboBossUpdate: OrbAct
            (50, 0, 246), // JoanVulcan: JoanBullet
            (54, 0, 263), // CyboGatling: CyboBullet
            (56, 0, 280), // CyboLauncher: CyboMissile
            (60, 0, 300), // JoanFlakKick: JoanFlakBulletAct
            (64, 0, 301), // JoanTurnSide: JoanMissileAct
            (70, 0, 307), // NinjaToss: ShurikenAct
            (71, 0, 174), // DeadFlash: DeadSlasherAct
            (72, 0, 306), // DeadThrow: DeadBrellaIntro
            (81, 0, 332) // EagleCloneMakerDashAct: EagleCloneDashAct
        };
        foreach (var (type, sub, action) in table)
        {
            GameObject plain = Spawn(type, sub), entered = Spawn(type, sub, action);
            Assert.Equal((type, action, action, type != 38 && type != 72),
                (type, entered.currentAction, plain.currentAction, plain.projectile));
        }
    }

    // The named spawns beside raw ones: Gene's blink (raw in SamsDevil) and Bernard's crack,
    // which must run a projectile's action.
    [Fact]
    public void NamedSpawnsMatchTheirRawTwins()
    {
        GameObject named = Frame(2, Actions.SAM_QUICK_SLASH, 10), raw = Frame(2, 83, 8);
        Assert.Equal(53, named.actorType);
        Assert.Equal((raw.actorType, raw.subType, raw.currentAction, raw.currentJob, raw.AI),
            (named.actorType, named.subType, named.currentAction, named.currentJob, named.AI));
        GameObject crack = Frame(40, (int)GameObject.Action.BernardAtlasUpper, 17);
        crack.UpdateAction();
        Assert.True(crack.projectile);
    }

    // Runs one action frame of a fresh fighter that holds X and returns what it spawned.
    static GameObject Frame(int type, int action, int frame)
    {
        GameObject o = Spawn(type, 0);
        o.currentAction = action;
        o.curActionFrame = frame;
        o.holdX = true;
        int next = actors.FindIndex(a => a.actorType == -1);
        o.UpdateAction();
        return actors[next];
    }

    // Rebirth's case for each type the constructor knows sets the same attack spark.
    [Fact]
    public void RebirthKeepsTheConstructorsAttackSpark()
    {
        foreach (int type in new[] { -1, 0, 1, 2, 3, 4, 5, 6, 16, 17, 25 })
        {
            GameObject o = new GameObject(type);
            int spark = o.attackSpark;
            o.attackSpark = 0;
            o.Rebirth();
            Assert.Equal((type, spark), (type, o.attackSpark));
        }
    }

    // AI 1 to 4 are players: Rebirth neither scales them as enemies nor keeps an enemy subtype.
    [Fact]
    public void PlayersEndAtAI4()
    {
        float scale = GameObject.DifficultyEnemyHealth;
        GameObject.DifficultyEnemyHealth = 2;
        try
        {
            GameObject player = Spawn(0, 0), enemy = Spawn(0, 0), eagle = Spawn(1, 0);
            player.AI = 4;
            eagle.AI = 1;
            foreach (GameObject o in new[] { player, enemy, eagle })
                o.Rebirth();
            Assert.Equal(2 * player.maxHealth, enemy.maxHealth);
            Assert.Equal("Eagle", eagle.name);
            Assert.Equal("Crow", Spawn(1, 0).name);
        }
        finally
        {
            GameObject.DifficultyEnemyHealth = scale;
        }
    }

    // Subtypes the code spawns or tests by number pick the matching Rebirth case.
    [Fact]
    public void RawSubtypesPickTheirCase()
    {
        Assert.True(Spawn(1, 10).ghost); // the pinata drops a ghost
        Assert.Equal("Dummy", Spawn(1, 15).name); // type 1 subtype 15 runs the tutorial
        Assert.Equal(25, Spawn(7, 0).colorPal); // type 7 subtypes 0 and 1 wear palettes 25 and 26
        Assert.Equal(26, Spawn(7, 1).colorPal);
        Assert.Equal("Kat", Spawn(38, 4).name); // CyboBossUpdate's orb
        Assert.Equal(60, Spawn(38, 15).forcedInvincible); // SpawnGunner's orb
        Assert.True(Spawn(55, 4).ghost); // RexSwarm's ghosts
    }

    // Every spark id the names give is a case of HitSparks.Update, so the spark runs and ends.
    [Fact]
    public void NamedSparksRunAndEnd()
    {
        int owner = Spawn(0, 0).index;
        int[] sparks =
        {
            Sparks.HitSmash, Sparks.ReversalCross, Sparks.ReversalBurst, Sparks.COLLAPSE_LIGHT,
            Sparks.HitSpark, Sparks.WildSwing, Sparks.AibuHit, Sparks.BLOW_SWORD_SMALL,
            Sparks.BLOW_SWORD_LARGE, Sparks.BLOW_SWORD_MEDIUM, Sparks.BarrierMelt, Sparks.RingCoinBonus,
            (int)Spark.Sparkle, (int)Spark.NinjaPound, (int)Spark.Dust, (int)Spark.Arc,
            (int)Spark_Type.SplitAfterImageMove, (int)BackgroundFX.Vapor,
            (int)Game1.SPARKTYPE.CRASH, (int)Game1.SPARKTYPE.GUARD, (int)Game1.SPARKTYPE.WILD,
            (int)Game1.SPARKTYPE.BIG, (int)Game1.SPARKTYPE.FLAME, (int)Game1.SPARKTYPE.DCRUSH,
            (int)Game1.SPARKTYPE.PROJECTILE
        };
        foreach (int type in sparks)
        {
            HitSparks spark = new HitSparks(type, owner);
            for (int i = 0; i < 1000 && spark.sparkType != 0; i++)
                spark.Update();
            Assert.Equal((type, 0), (type, spark.sparkType));
        }
    }

    // A reversal leaves the fighter invincible; its job must be one UpdateJob runs, which a
    // fighter in no job does not match.
    [Fact]
    public void ReversalsStartDispatchedJobs()
    {
        foreach (var (type, sub) in new[] { (1, 0), (1, 1), (2, 0), (28, 0), (49, 0), (55, 0) })
        {
            GameObject reverser = Spawn(type, sub), idle = Spawn(type, sub);
            Assert.True(reverser.GetReversal(false, 2000, 0));
            idle.currentJob = -2;
            bool differs = false;
            for (int f = 0; f < 60; f++)
            {
                reverser.UpdateJob();
                idle.UpdateJob();
                differs |= reverser.currentInput != idle.currentInput || reverser.velocity != idle.velocity
                    || reverser.invisible != idle.invisible || reverser.leftStickX != idle.leftStickX;
            }
            Assert.True(differs, "type " + type + " subtype " + sub);
        }
    }
}
