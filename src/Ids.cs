namespace Aces_Wild_Proto
{
    // Id tables for the names the code uses. Each value equals the raw number the code uses for
    // the same thing (actor types, action and job dispatch cases, spark dispatch cases). Values
    // marked "free" have no evidence in the code and are chosen to match no id in use.

    #region actor types

    // Rebirth's cases run in ascending actorType order; values follow the raw ctor cases and spawns.
    enum ObjectList
    {
        Max = -1, // ctor case -1
        Player = 0,
        BirdEnemy = 1,
        FoxEnemy = 2,
        EnemyHeavy = 3,
        EnemyMagic = 4,
        EnemyWisp = 5,
        EnemyCatFast = 6,
        RabbitEnemy = 7,
        Missile = 14, // RexToss spawns 14 with HomingKunai
        Missile2 = 15, // RexToss spawns 15 with Kunai
        EnemyCatSlam = 16,
        AntBoss = 17,
        EnemyHazard = 18,
        Hunter = 25,
        BossEnemy = 26,
        Gas = 27, // MechShoot and OrbGunner bullets
        Slam = 28,
        Serena = 29,
        Fiddle = 30,
        Missile3 = 31, // MechFireMissile
        Missile3x = 32, // MechFireMicroMissile
        Flame = 33, // MechFireBomb
        WildEnemy = 34,
        WildProjectile3 = 35, // IronPound
        WildProjectile2 = 36, // ShockwaveEmitter
        Kitty = 38,
        Ruter = 40,
        FancyBeast = 41,
        Visual = 42, // HealthTrack drop
        Wild = 43,
        Wild2 = 44,
        Wild3 = 45, // flame
        Wild4 = 47, // firebolt
        Wild5 = 48, // peesplosion
        FemmeBoss = 49,
        Wild6 = 50, // Joan bullets
        Wild7 = 51, // free
        Wild10 = 54, // Cybo bullets
        WilderBoss = 55,
        Wild11 = 56, // CyboLauncher
        CopyProjectileBase = 58, // flying sword, anim 390
        AmbitProjectile = 60, // JoanFlakKick
        EnergyChargeWild = 64, // JoanTurnSide missile
        AmbitProjectile2 = 70, // NinjaToss shuriken
        Visual2 = 71, // DeadFlash slasher
        Visual3 = 72, // DeadThrow umbrella
        SlamBoss = 73, // free
        Marker = 74, // free
        Spawner = 76, // free
        Wisp = 77, // free
        HazardZone = 80,
        Effect1 = 81, // EagleCloneMakerDashAct's clones
        Effect2 = 82, // free
        Effect3 = 83, // free
        Effect4 = 84, // free
        Valkyrie = 90
    }

    // GetHitAnimation and GetReversal. Free: 91 up.
    enum ActorIDs
    {
        Maria = 91,
        Rex = 1, // KOEffect: type 1 subtypes 13 and 15
        Blube = 2, // "genereversal"
        RedArmor = 6, // fox idles invisible
        Peanut = 92,
        Snow = 93,
        Roll = 94,
        Gyro = 95,
        Gyroid = 96,
        Mega = 97,
        Elec = 98,
        Nina = 99,
        Hm = 25, // dog: subtype 4 up has its own art
        Lapis = 28, // reverses in subtypes 0 and 1, SlamBoss's two
        Fei = 100,
        Echidna = 101,
        Cecil = 102,
        Knife = 49, // the only reverser whose GetAttack uses jobStep
        King = 55, // "rexquip"
        Mud = 103,
        Elise = 104,
        Lillian = 105,
        Sine = 106
    }

    static class ObjectTypes
    {
        public const int PLAYER_ACE = 0;
        public const int PLAYER_SAM = 1;
        public const int PLAYER_GENE = 2;
        public const int BLINK_PLAYER = 53; // raw twin GetNewObject(53, 0, ..., 255, 14, 5, ...)
        public const int AI_SHRIKETAIL = 116; // free
    }

    enum Character_Type
    {
        Nova = 25 // BombSpark's owners are Ace and the dog; the offset is the dog's mouth
    }

    #endregion

    #region subtypes

    // Subtype lists count from 0 in Rebirth's case order.
    enum BirdList
    {
        Crow,
        Falcon,
        Shadow,
        Wolf,
        Martin,
        Condor,
        Oni,
        Goku,
        Boss,
        Vigorous,
        Snow, // pinata ghost spawns subtype 10
        Osprey,
        Robin,
        Kingfisher, // subtype 13 GhostKO
        Albatross,
        Dummy // tutorial subtype 15
    }

    enum Subtype
    {
        Stallion = 1,
        Kite = 4,
        Shooting = 5,
        GeotryBeat = 11 // ninja2 voice subtypes are 0 and 11
    }

    enum KittyList
    {
        Left,
        None,
        Right,
        Alpha,
        Beta, // CyboBossUpdate spawns subtype 4
        Gamma, // CyboPod2 spawns 5 to 12
        Delta,
        Epsilon,
        Zeta,
        Eta,
        Theta,
        Iota,
        Kappa,
        Enemy,
        Cat,
        Tail // SpawnGunner spawns 15
    }

    enum FoxList
    {
        Boss1,
        Boss2
    }

    enum FoxtailList
    {
        Boss1,
        Boss2
    }

    enum RabbitList
    {
        Anvil,
        Grand,
        Rabbitfoot,
        Tower,
        Ghost,
        Nitro,
        Turbo,
        Mecha
    }

    enum SkullList
    {
        Phanto,
        Bones,
        Enemy,
        Unit,
        SkullLord,
        Keeper,
        Dog,
        Top
    }

    enum EquipmentList
    {
        Pure,
        Adamant,
        Diamond,
        Granite
    }

    enum ValkyrieEquipmentList
    {
        Vulcan,
        Aerobull,
        Flyhorn,
        Phantom
    }

    enum WilderBossList
    {
        Main,
        Shade, // RexBossUpdate spawns subtype 1
        Clone,
        Copy,
        Spectre // RexSwarm spawns subtype 4
    }

    enum FiddleList
    {
        Count,
        Alpha,
        Beta
    }

    #endregion

    #region actions

    static class Actions
    {
        public const int IDLE = 0;
        public const int SAM_CUT_DASH = 5; // passed as ai; raw twin passes 5
        public const int ACE_GUARDIAN_UPPER = 14;
        public const int ACE_METEOR_KNUCKLE = 18;
        public const int ACE_THUNDER = 29;
        public const int ACE_DONG = 32;
        public const int ACE_BIG_DIVE_FIST = 37;
        public const int ACE_MUSCLE_BUSTER = 46;
        public const int GENE_ULTRA_SEVENTH = 71; // SamsUSSk
        public const int SAM_QUICK_SLASH = 72;
        public const int SAM_SECOND_SLASH = 73;
        public const int SAM_SURF = 77;
        public const int line1 = 103; // Kunai
        public const int line2 = 106; // HomingKunai
        public const int gas = 150; // Bullet
        public const int line3 = 151; // Missile1
        public const int line6 = 155; // MicroMissile
        public const int playerProjectileFlame = 156; // BounceBomb
        public const int anxious = 200; // BouncyBall
        public const int encouraging = 201; // ShockwaveEmitter
        public const int furious = 202; // Shockwave
        public const int Kit = 229; // OrbAct, the entry of every raw Kitty spawn
        public const int GENE_SPIN_SLASH = 342; // free
        public const int SLIM_RAPID = 343; // free
    }

    enum EnemyList
    {
        pickup = 174, // DeadSlasherAct
        Wild6 = 246, // JoanBullet
        wild10 = 263, // CyboBullet
        wild11 = 280, // CyboMissile
        copyProjectileBase = 284, // SamsSwordEntry
        ambitProjectile = 300, // JoanFlakBulletAct
        finalSpark = 301, // JoanMissileAct
        anxiousProjectile = 306, // DeadBrellaIntro
        ambitProjectile2 = 307, // ShurikenAct
        hazardZone = 330, // HazardAct
        effect2 = 331,
        effect1 = 332, // raw type 81 spawns run 332
        effect3 = 333,
        effect4 = 334, // EagleCloneEmitterAct targets subType, as Effect4 does
        Wild7 = 344 // free
    }

    enum ActorActionID
    {
        LapisMidReversal = 158, // IronReverse
        KnifeMidReversal = 240, // JoanDash
        CecilMidReversal = 355 // free
    }

    partial class GameObject
    {
        public enum Action
        {
            Null = 0,
            Jump = 5, // Ace's special
            Dash = 9, // Ace's dash
            DriveBy = 56, // AceDrive
            NinjaTurnSlash = 57,
            NinjaPound = 63,
            NinjaDiveKick = 65,
            DashTrack = 90, // SamsDash, Gene's dash
            IntroBoss = 138, // LeslieBossIntro
            LeslieDash = 139,
            BernardJab = 205,
            BernardCross = 206,
            BernardDandy = 207,
            BernardDash = 208,
            BernardStraight = 209,
            BernardAtlasUpper = 210,
            BernardBodyBlow = 211,
            Airdash = 292, // SamsonJump, Gene's special
            AirStep = 325, // NinjaDash, the ninja's dash
            NinjaTurnSlashAlt = 340,
            Thrust = 352, // free
            FireDash = 353, // free
            BattleMode = 354 // free
        }
    }

    #endregion

    #region jobs

    // Hit, BigHit and Throw are attackSpark values, as in the ctor; the rest are jobs.
    enum JobList
    {
        BigHit = 1,
        Hit = 13,
        YellowCharge = 13, // GetAttack gives subtype 13 job 13
        MissileStart = 14, // DoNothing, as RexToss passes
        Throw = 58,
        WilderIntro = 213, // free
        IdleFoxtail = 214 // free
    }

    enum ActorJob
    {
        RexReversalArmor = 80, // NinjaTelepoSlash
        LapisReversal = 126, // IronSideGuardCancel
        KnifeReversalConcealer = 138, // JoanReversal
        GenlockReversalDefault = 155, // GeneReversalHorizon
        GenlockReversalMach = 156, // GeneReversalChop
        KingReversalVanish = 177, // RexReversalBomb
        HmBoss2 = 211, // free
        CecilBeyondReversal = 215 // free
    }

    static class Jobs
    {
        public const int SAM_SHORT_FLIGHT = 212; // free
    }

    enum GeneJobs
    {
        Intro = 0 // a stage: the boss updates raise it to 1, 2 and 3
    }

    #endregion

    #region sparks

    // HitSparks.Update dispatch cases.
    static class Sparks
    {
        public const int HitSmash = 3; // PlainSpark
        public const int ReversalCross = 17; // TechSpark
        public const int ReversalBurst = 19; // BurstWave
        public const int COLLAPSE_LIGHT = 38; // ChargeSpark1
        public const int HitSpark = 83; // HitStar
        public const int WildSwing = 104; // WildBoost
        public const int AibuHit = 140; // ImpactSpark
        public const int BLOW_SWORD_SMALL = 183; // WildBlastGuardian
        public const int BLOW_SWORD_LARGE = 187; // WildBlastMeteor
        public const int BLOW_SWORD_MEDIUM = 189; // WildBlastBigDive
        public const int BarrierMelt = 208; // KOSlash
        public const int RingCoinBonus = 232; // BonusSparkle
    }

    enum Spark
    {
        Arcs = 1, // attackSpark, as raw Bernard moves
        Slash = 3, // attackSpark, as raw Bernard moves
        Sparkle = 20, // WideSparkle
        NinjaPound = 92, // NinjaSlash1
        Dust = 154, // ActionDust
        Arc = 242 // DandySpark
    }

    enum Spark_Type
    {
        SplitAfterImageMove = 240 // keeps SplitAfterImage running
    }

    enum BackgroundFX
    {
        Vapor = 73 // KOLines
    }

    #endregion

    #region sounds

    // attackSound values, read by GetHit's switch.
    enum Sound
    {
        Swipe = 2,
        Strike = 3,
        NinjaSlash = 6
    }

    static class Sounds
    {
        public const int SWING_MID1 = 2;
        public const int SWING_HEAVY2 = 3;
        public const int SWING_SHORT2 = 4;
        public const int SWING_MID2 = 5;
    }

    #endregion

    #region animations

    enum AnimationList
    {
        Player = 63 // Clear() resets to 63
    }

    // Free: 433 up.
    enum ActorAnimationID
    {
        MariaFaceHighHit = 433,
        MariaFaceLowHit = 434,
        KnifeFaceHighHit = 435,
        KnifeFaceLowHit = 436,
        BlubeFaceHighHit = 437,
        BlubeFaceLowHit = 438,
        RexFaceHighHit = 439,
        RexFaceLowHit = 440,
        NinaFaceHighHit = 441,
        NinaFaceLowHit = 442,
        HmFaceHighHit = 443,
        HmFaceLowHit = 444,
        HmFluHighHit = 445,
        HmFluLowHit = 446,
        LapisFaceHighHit = 447,
        LapisFaceLowHit = 448,
        FeyFaceHighHit = 449,
        FeyFaceLowHit = 450,
        UbuFaceHighHit = 451,
        UbuFaceLowHit = 452,
        CecilFaceHighHit = 453,
        CecilFaceLowHit = 454,
        KnifeHighHit = 455,
        KnifeLowHit = 456,
        KingFaceHighHit = 457,
        KingFaceLowHit = 458,
        MudHit = 459,
        EliseHit = 460,
        LillianFaceHighHit = 461,
        LillianFaceLowHit = 462,
        SineFaceHighHit = 463,
        SineFaceLowHit = 464
    }

    static class Animations
    {
        public const int CliffLeftRight = 465;
        public const int CliffKnee = 466;
        public const int CliffBlow = 467;
        public const int CliffCharge = 468;
        public const int CliffPunch = 469;
        public const int SLIM_SAM_QUICK_SLASH = 470;
        public const int SLIM_SAM_SECOND_SLASH = 471;
        public const int SLIM_SAM_SURF = 472;
    }

    static class Frames
    {
        // Bernard's actions 212 to 217 use animations 268 to 273, so 205 to 211 use 261 to 267.
        public const int BernardJab = 261;
        public const int BernardCross = 262;
        public const int BernardDandy = 263;
        public const int BernardDash = 264;
        public const int BernardStraight = 265;
        public const int BernardAtlasUpper = 266;
        public const int BernardBodyBlow = 267;
        public const int LeslieDash = 473;
        public const int NinjaTurnSlash = 474;
        public const int NinjaKite = 475;
        public const int BernardUpperCrack = 254; // entry action: LeslieGeyser
        public const int SlimSamQuickSlashStanceStart = 71; // the frame the stance animation starts
    }

    enum ActionFrames
    {
        BernardUpperCrack = 14 // job DoNothing
    }

    static class DogData
    {
        public enum FrameTime
        {
            specialCharge = 170 // FireboltAct jumps to frame 170 on a hit
        }
    }

    #endregion

    #region AI and input

    enum AIList
    {
        None = 0,
        Player1 = 4 // the last player AI: AI above it is an enemy
    }

    static class AiTypes
    {
        public const int PLAYABLE = 5; // raw twin: holdX && AI == 5
    }

    static class Blink
    {
        public const int SLIM_SAM = 0;
    }

    static class Drives
    {
        public const int ATTACK = 0; // AceDrive passes part 0
    }

    enum Directions
    {
        Neutral = 5 // numpad direction, as ResetInput
    }

    static class Arcade
    {
        public const int ARCADE = 1; // gameMode of play
        public const int NEUTRAL = 5; // enemy ai, as SpawnEnemy
    }

    #endregion

    public partial class Game1
    {
        public enum PLAYERNUM
        {
            YUAN = 0,
            TOTOMESO = 1,
            STARTAIL = 2,
            PSI = 7,
            NAIJA = 25,
            IRON = 28,
            HEARNBOURG = 29,
            PAQUET = 34, // the bouncing ball that changes team when hit
            WONDA = 40,
            GARUGA = 49,
            REX = 55,
            VALK = 90
        }

        public enum PROPTYPE
        {
            DART = 14,
            DARTNINJA = 15,
            REX = 55,
            BUS = 107, // free from here
            BUSTLE = 108,
            CYBO = 109,
            HEARNBOURGGHOST = 110,
            LUCKYSTAR = 111,
            PAQUETREASURE = 112,
            STEPAWAY = 113
        }

        public enum PROJECTILE
        {
            CYBO = 41,
            BIGTROUBLE = 114, // free
            PAQUET = 115 // free
        }

        // Type 1 subtypes, by voice set.
        public enum TOTOMESOTYPE
        {
            TOTO = 0,
            MESO = 1,
            DRAIN = 4,
            OMEGA = 5,
            YELLOW = 9,
            CHIKORITTA = 11
        }

        public static class ACTION
        {
            public const int HURT = 3; // GettingHit
            public const int THROW = 345; // free from here
            public const int CRASH = 346;
            public const int CRASHGET = 347;
            public const int TEXTFRAME = 348;
            public const int SPINATTACK = 349;
            public const int POWATTACK2 = 350;
            public const int PAQUET1 = 351;
        }

        public enum SOUND
        {
            NONE,
            WEAKHIT,
            MEDIUMHIT,
            HEAVYHIT,
            WEAKSLASH,
            MEDIUMSLASH,
            HEAVYSLASH,
            PROJECTILE,
            DOGATTACK,
            FIRE
        }

        public enum SPARKTYPE
        {
            CRASH = 2, // StrikeSpark
            SPARK = 8, // an attackSpark value; free
            GUARD = 103, // GuardShard
            WILD = 138, // WildSpark
            BIG = 159, // WildFlare
            FLAME = 172, // Flames
            DCRUSH = 221, // SmashRing
            PROJECTILE = 260 // BulletSpark
        }
    }
}
