/*
 * Holds the per-actor state of every fighter, projectile and stage object, and the arithmetic that
 * turns that state into damage, Wild meter, score and health. SetCrashDamage and SetRapidDamage
 * overwrite attackDamage from Wild and POW, and the bonus and enemy methods then multiply onto
 * whatever value is already there. CrashCost and RapidWildBuild move the Wild and POW meters,
 * while the BuildScore methods feed Game1's score totals. Static loaders fill the shared texture,
 * sprite-sheet and health-frame fields from a ContentManager. The constructor and GetObject set
 * starting health and flags by actor or object type.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SpriteSheetRuntime;

namespace Aces_Wild_Proto
{
    internal partial class GameObject
    {
        public bool hurt;
        public int objectTimer;
        public int battleStage = 0;
        public int attackPattern = 0;
        public bool ghost;
        public bool pinata;
        public int pinataCount;
        public bool ignorePinata;
        public Color flash;
        public Vector4 flashRate;
        public Color color;
        public Vector4 colorRate;
        public float zLayer;
        public int colorPal = 0;
        public int spawnInvincibility;
        public int stage = 0;
        public bool dodging;
        public float percentHealth;
        public float oldPercentHealth;
        public Vector2 scale = new Vector2(1f, 1f);
        public float damage;
        public bool ignoreScore;
        public bool ignoreCamera;
        public bool ignoreBounds;
        public int driveStep;
        public Rectangle trueBox;
        public int forcedInvincible;
        public float dodgeDecay;
        public Vector2 director = Vector2.Zero;
        public bool hazard;
        public bool pit;
        public bool hydra;
        public int jobStep;
        public bool wildDamage;
        public int reversalCooldown;
        public bool reversaled;
        public bool reversals;
        public int jobFlag;
        public int dodgeCounter;
        public Rectangle dodgeBox;
        public bool whiffed;
        public Vector2 pushBack;
        public float chargeTime;
        /// <summary>
        /// Starts at -1 rather than 0.
        /// </summary>
        public int koTrigger = -1;
        public bool independent;
        public float scoreHelper;
        public bool firmObject;
        public bool invisible;
        public bool cantDodge;
        public bool loopAnimation;
        public bool dormant = true;
        public Vector2 boxPusher = new Vector2(0f, 0f);
        public float prevHealth;
        public float oldHealth;
        public bool walking;
        public bool wisp;
        public float speed = 7f;
        public float strength = 1f;
        public float weight = 1f;
        public float approachDistance = 300f;
        public float walkBuffer = 300f;
        public bool approachLeft;
        public float targetDistance;
        public float frontBuffer;
        public float rearDistance = 1000f;
        public float rearBuffer;
        public bool rapidAttack;
        public int sparkCounter;
        public int countMax;
        public bool counterDodge;
        public Vector2 strikeSpot;
        public int comboString;
        public int comboStage;
        public int comboHits;
        public int attackerAttack;
        public float armorStun = -500f;
        public float distance;
        public bool dodged;
        public int wallDown;
        public bool armored;
        public bool armorOn;
        public float armorRegen;
        public float armorRestore;
        public float armorHealth;
        public float armorHealthMax;
        public float armorReduction;
        public float armorKnockback;
        public int dodgeTimer;
        public int projectileTimer;
        public int skillTimer;
        public bool ignoreHazards;
        public int collideSide;
        public Vector2 boxAdjuster;
        public int queuedJob;
        public bool ethereal;
        public int forcedEthereal;
        public Rectangle prevHitBox;
        public float spinPower;
        public int subType;
        public bool cancelled;
        public byte healthFade;
        public int healthFadeTimer;
        public int palette;
        public int crashed;
        public float tPx;
        public float tPy;
        public bool skillFlag;
        public bool smashed;
        public bool spinSmashed;
        public bool spinAttack;
        public Vector2 attackPosition;
        public Vector2 currentInput;
        public Vector2 hitOffset;
        public Vector2 shake;
        public int objectType;
        public int player;
        public bool boss;
        public bool variaSmash;
        public bool ignoreTerminal;
        public bool fullProjectile;
        public float maxHealth;
        public bool angry;
        public float angryTimer;
        /// <summary>
        /// Wild meter: RapidWildBuild caps it at 100, and CrashCost floors it at 0 after spending.
        /// </summary>
        public float Wild;
        public float startingChargeWild;
        /// <summary>
        /// Grows by 1.5 times whatever Wild CrashCost actually removes, and is added to Wild in
        /// every damage and bonus formula here.
        /// </summary>
        public float POW;
        public int crashDodgeFrame;
        public bool homingCrash;
        public int hitCount;
        public int throwOwner;
        public int attackTimer;
        public float storeRot;
        public Vector2 chaos;
        public bool makeProjectile;
        public int owner;
        public Vector2 storedVelocity;
        public bool collision;
        public bool impact;
        public bool projectile;
        public bool ignoreFriction;
        public bool prevArial;
        public int attackDelay;
        public int timeStop;
        public bool slammed;
        public bool invincible;
        public bool projectiled;
        public bool[] attackRegistry;
        public int AI;
        public int currentJob;
        public int jobFrame;
        public int waitTime;
        public bool hitConfirm;
        public int index;
        public bool hitActive;
        public int team;
        public bool prevFacingLeft;
        public int attackSpark;
        public double stickAngle;
        public int hitPause;
        public bool holdDash;
        public bool holdB;
        public bool holdX;
        public bool holdY;
        public bool holdR;
        public bool holdJump;
        public float leftStickX;
        public float leftStickY;
        public float rightStickX;
        public float rightStickY;
        public int crashDodge = -1;
        public int stepDown = 20;
        public int attackSound = 1;
        public int wallPadding = 40;
        /// <summary>
        /// Starts full, and SetDodgeSuccess refills it to the same static maximum.
        /// </summary>
        public float dodges = GameObject.dodgeMax;
        public int dodgeDelay = 60;
        public int projectileDelay = 4;
        public int jumps = 1;
        public int eventOrigin = -1;
        /// <summary>
        /// One slot per frame of the static bufferWindow length, allocated once per object.
        /// </summary>
        public Vector2[] inputBuffer = new Vector2[GameObject.bufferWindow];
        /// <summary>
        /// A snapshot of the first controller's state, taken once when the object is built.
        /// </summary>
        public GamePadState nullPad = GamePad.GetState(PlayerIndex.One);
        public int currentAction;
        public int actorType;
        public bool homing;
        public KeyboardState prevKeyState;
        public int attackTarget;
        public Vector2 attackPower;
        public int attackStun;
        public float attackDamage;
        public bool attackBounce;
        public bool attackSlam;
        public bool attackHoming;
        public bool powerAttack;
        public bool highAttack;
        public int hitStun;
        public bool hitBounce;
        public bool hitSlam;
        public bool hitHoming;
        public int hitQuantity;
        public Rectangle attackBox;
        public Rectangle hitBox;
        public int previousAction;
        public string name = "Nobody";
        public int texture;
        public Vector2 position;
        public Vector2 prevPosition;
        public float rotation;
        public Vector2 center;
        public int actionCount;
        public int curActionFrame;
        public int currentFrame;
        public Rectangle sourceRect;
        public int currentAnimation;
        public Vector2 velocity;
        /// <summary>
        /// Static, so the constructor's reset of this value applies to every object at once, not
        /// just the new one.
        /// </summary>
        public static Vector2 friction;
        public bool facingLeft;
        public bool jumping;
        public bool dashing;
        public bool neutral;
        public bool arial;
        public bool independentMovement;
        public float health;
        public int dashes;
        public Vector2 movement;
        public float moveRate;
        public bool canCancel;
        public bool acting;
        public bool ignoreGravity;
        public int healthStage;
        public static Texture2D healthFrame;

        /// <summary>
        /// LoadSpriteSheets assigns each of these; the numbering skips 8.
        /// </summary>
        public static SpriteSheet spriteSheet0;
        public static SpriteSheet spriteSheet1;
        public static SpriteSheet spriteSheet2;
        public static SpriteSheet spriteSheet3;
        public static SpriteSheet spriteSheet4;
        public static SpriteSheet spriteSheet5;
        public static SpriteSheet spriteSheet6;
        public static SpriteSheet spriteSheet7;
        public static SpriteSheet spriteSheet9;
        public static SpriteSheet spriteSheet10;
        public static SpriteSheet spriteSheet11;
        public static SpriteSheet spriteSheet12;
        public static SpriteSheet spriteSheet13;
        public static SpriteSheet spriteSheet14;
        public static SpriteSheet spriteSheet15;
        
        public int prevJob;
        public bool bounds = false;

        /// <summary>
        /// Restores 30 health scaled by difficulty, clamped so it never passes maxHealth. For
        /// example, with maxHealth 500, health 480 and a multiplier of 1, health goes to 510 and is
        /// then clamped to 500.
        /// </summary>
        public void KOHealth()
        {
            this.health += 30f * GameObject.DifficultyDriveHealth;
            if (this.health > this.maxHealth)
            {
                this.health = this.maxHealth;
            }
        }
        /// <summary>
        /// Spends Wild on a crash and converts what was actually spent into POW. With crashCost 20
        /// and Wild 10, Wild drops to -10 and is clamped to 0, so POW gains (10 - 0) * 1.5 = 15
        /// rather than 30.
        /// </summary>
        public void CrashCost()
        {
            // The Wild before spending, kept so the POW gain below measures the real drop.
            float num = this.Wild;
            if (!this.wildDamage)
            {
                this.Wild -= GameObject.crashCost;
            }
            else
            {
                // With wildDamage set, a crash costs only 70% of the normal price.
                this.Wild -= GameObject.crashCost * 0.7f;
            }
            switch (this.actorType)
            {
            // The switch has only a default branch, so the clamp and the POW gain run for every
            // actor type.
            default:
                if (this.Wild < 0f)
                {
                    this.Wild = 0f;
                }
                this.POW += (num - this.Wild) * 1.5f;
                break;
            }
        }
        /// <summary>
        /// Overwrites attackDamage for a crash attack. The base grows as (CrashDamage * (1 + Wild +
        /// POW))^1.4 * 0.0033 plus a flat CrashDamage, and each prior crash adds 15%. With
        /// CrashDamage 10 and Wild + POW 0, the base is 25.1 * 0.0033 + 10, about 10.08. With
        /// _crashed 2 it becomes about 13.1, and for action 0 the 0.88 step brings it to about
        /// 11.5.
        /// </summary>
        public void SetCrashDamage(bool _boss, int _crashed)
        {
            this.attackDamage = (float)Math.Pow((GameObject.CrashDamage * (1f + this.Wild + this.POW)), 1.3999999761581421) * 0.33f * 0.01f;
            this.attackDamage += GameObject.CrashDamage;
            this.attackDamage *= 1f + (float)_crashed * 0.15f;
            // Each test compares currentAction with one value, so at most one of these equality
            // scalings applies.
            if (this.currentAction == 48)
            {
                this.attackDamage *= 0.35f;
            }
            if (this.currentAction == 25)
            {
                this.attackDamage *= 0.35f;
            }
            if (this.currentAction == 33)
            {
                this.attackDamage *= 0.35f;
            }
            if (this.currentAction == 15)
            {
                this.attackDamage *= 0.3f;
            }
            if (this.currentAction == 39)
            {
                this.attackDamage *= 0.85f;
            }
            if (this.currentAction == 18)
            {
                this.attackDamage *= 0.75f;
            }
            if (this.currentAction == 50)
            {
                this.attackDamage *= 0.91f;
            }
            if (this.currentAction == 29)
            {
                this.attackDamage *= 0.85f;
            }
            if (this.currentAction == 14)
            {
                this.attackDamage *= 0.8f;
            }
            if (this.currentAction == 26)
            {
                this.attackDamage *= 0.9f;
            }
            if (this.currentAction == 53)
            {
                this.attackDamage *= 0.35f;
            }
            if (this.currentAction == 21)
            {
                this.attackDamage *= 0.35f;
            }
            if (this.currentAction == 37)
            {
                this.attackDamage *= 0.45f;
            }
            if (this.currentAction == 88)
            {
                this.attackDamage *= 1.01f;
            }
            if (this.currentAction == 79)
            {
                this.attackDamage *= 0.51f;
            }
            if (this.currentAction == 78)
            {
                this.attackDamage *= 0.3f;
            }
            if (this.currentAction == 75)
            {
                // Scales with skillTimer: 12 gives 0.6 and 20 gives 0.88, and values below 12 drop
                // under 0.6.
                this.attackDamage *= 0.6f + (float)(this.skillTimer - 12) * 0.035f;
            }
            // An inequality test, not an equality one, so it stacks on every action except 82.
            // Action 48, for example, ends up at 0.35 * 0.88.
            if (this.currentAction != 82)
            {
                this.attackDamage *= 0.88f;
            }
            if (this.currentAction == 63)
            {
                this.attackDamage *= 0.85f;
            }
            if (this.currentAction == 340)
            {
                this.attackDamage *= 0.7f;
            }
            if (this.currentAction == 329)
            {
                this.attackDamage *= 0.35f;
            }
            // Only bosses fought with more than one active player get the co-op reduction.
            if (_boss && Game1.GetPlayersActive() > 1)
            {
                this.attackDamage *= GameObject.DifficultyCoopBossReduction;
            }
            this.attackDamage *= GameObject.crashBalance;
        }
        /// <summary>
        /// Multiplies the existing attackDamage, so it must follow SetCrashDamage or SetRapidDamage
        /// in the same hit, or it scales a stale value.
        /// </summary>
        public void SetDodgeDamageBonus()
        {
            this.attackDamage *= Player.DodgeDamageBonus;
        }
        /// <summary>
        /// Rewards a successful dodge by refilling jumps, dashes and dodges to their maximums,
        /// allowing a cancel, and starting the 20-step forced invincibility.
        /// </summary>
        public void SetDodgeSuccess()
        {
            this.canCancel = true;
            this.jumps = GameObject.jumpMax;
            this.dashes = GameObject.dashMax;
            this.dodged = true;
            this.dodges = GameObject.dodgeMax;
            this.ForceInvincible();
        }
        /// <summary>
        /// Bookkeeping on the attacker whose hit was dodged: it counts the dodge, sets the angry
        /// flag and whiffed, and restarts dodgeTimer from missileDodgeDelay.
        /// </summary>
        public void AttackDodged()
        {
            this.dodgeCounter++;
            this.angry = true;
            this.dodgeTimer = GameObject.missileDodgeDelay;
            this.whiffed = true;
        }
        /// <summary>
        /// Like the dodge bonus, this only multiplies the current attackDamage and relies on it
        /// having been set first.
        /// </summary>
        public void SetKOChainDamageBonus()
        {
            this.attackDamage *= Game1.GetPlayerKODamageBonus(this.player);
        }
        /// <summary>
        /// Adds Wild for a rapid hit. Each branch's gain is divided by hitCount, which shares the
        /// gain across the hits of one attack. The term 1 / (Wild * 0.008 + 0.5) is 2 at Wild 0 and
        /// about 0.77 at Wild 100, so the meter fills more slowly as it rises. With actorType 0,
        /// zero combo, crashes and velocity, a balancer of 1, hitCount 1 and Wild 0, the gain is
        /// 0.75 * 2 * 2 = 3.
        /// </summary>
        public void RapidWildBuild(int _crashed)
        {
            float num = 0f;
            // When hitCount is 0 the formulas are skipped entirely, which also avoids dividing by
            // zero; only the KO bonus below still applies.
            if (this.hitCount > 0)
            {
                if (this.actorType == 2)
                {
                    num += 0.75f * (2f + (float)_crashed * 1.5f + (float)this.comboString * 0.05f) * GameObject.RapidBuildBalancer * (1f + GameObject.RapidVelocityBuild * this.velocity.Length() * 0.75f) / (float)this.hitCount * (1f / (this.Wild * 0.008f + 0.5f));
                    if (this.currentAction == 77)
                    {
                        // A flat bonus for action 77, added after the division, so hitCount does
                        // not split it.
                        num += 0.5f;
                    }
                }
                else if (this.actorType == 1)
                {
                    num += 0.7f * (2f + (float)_crashed * 1.5f + (float)this.comboString * 0.05f) * GameObject.RapidBuildBalancer * (1f + GameObject.RapidVelocityBuild * this.velocity.Length() * 0.75f) / (float)this.hitCount * (1f / (this.Wild * 0.008f + 0.5f));
                }
                else if (this.currentAction == 53)
                {
                    num += 0.9f * (2f + (float)_crashed * 1.5f + 1f) * GameObject.RapidBuildBalancer * (1f + GameObject.RapidVelocityBuild * this.velocity.Length() * 0.75f) / (float)this.hitCount * (1f / (this.Wild * 0.008f + 0.5f));
                }
                else
                {
                    num += 0.75f * (2f + (float)_crashed * 1.5f + (float)this.comboString * 0.05f) * GameObject.RapidBuildBalancer * (1f + GameObject.RapidVelocityBuild * this.velocity.Length() * 0.75f) / (float)this.hitCount * (1f / (this.Wild * 0.008f + 0.5f));
                }
            }
            // The KO damage bonus is a multiplier, so subtracting 1 turns it into extra Wild; a
            // multiplier of exactly 1 adds nothing.
            num += Game1.GetPlayerKODamageBonus(this.player) - 1f;
            float num2 = 3f;
            float num3 = 4f;
            // Boosts the gain by 1 + 3 * (bonus / BonusMax)^4. A player at BonusMax gets 4 times
            // the gain, and one at half of it gets 1.1875 times.
            num *= 1f + (float)(Math.Pow(Game1.GetPlayerBonus(this.player), num3) * (num2 / Math.Pow(Game1.BonusMax, num3)));
            this.Wild += num;
            if (this.Wild > 100f)
            {
                this.Wild = 100f;
            }
        }
        /// <summary>
        /// Scales an already-set enemy attackDamage against the targeted player's Wild and bonus,
        /// then by co-op, difficulty, zone and hazard factors, in that order.
        /// </summary>
        public void SetEnemyDamage(float _playerWild, int _player)
        {
            // Pits skip both the Wild-based increase and the actor's strength multiplier, but
            // still get every scaling after this block.
            if (!this.pit)
            {
                this.attackDamage *= 1f + (float)Math.Pow((_playerWild * GameObject.DifficultyWildDamagePenalty + Game1.GetBonusAssaultCurve(Game1.GetPlayerBonus(_player)) * GameObject.DifficultyBonusDamagePenalty), 1.1100000143051147) * 0.025f;
                this.attackDamage *= this.strength;
            }
            if (Game1.GetPlayerCount() > 1)
            {
                this.attackDamage *= GameObject.DifficultyCoopPenalty;
            }
            this.attackDamage *= GameObject.difficultyDamage;
            // Each zone adds DifficultyStageDamage to the multiplier; zone 0 leaves the damage
            // unchanged.
            this.attackDamage *= 1f + (float)Game1.currentZone * GameObject.DifficultyStageDamage;
            if (this.hazard)
            {
                this.attackDamage *= 1.5f;
            }
        }
        /// <summary>
        /// Overwrites attackDamage for a rapid attack. The base is RapidDamage plus (Wild +
        /// POW)^1.25 * 0.14 * WildBalancer. For example, Wild + POW of 16 gives 32 * 0.14 = 4.48 on
        /// top of RapidDamage, before the WildBalancer factor.
        /// </summary>
        public void SetRapidDamage(bool _boss)
        {
            this.attackDamage = GameObject.RapidDamage + (float)Math.Pow((this.Wild + this.POW), 1.25) * 0.14f * GameObject.WildBalancer;
            if (this.currentAction == 53)
            {
                this.attackDamage *= GameObject.WildPunchMod;
                // For action 53, damage keeps rising by 0.075 for each frame the action has run.
                this.attackDamage += (float)this.curActionFrame * 0.075f;
            }
            if (this.currentAction == 77)
            {
                // Scales by skillTimer: 0.1 at 0, reaching 1.0 at 90.
                this.attackDamage *= 0.1f + (float)this.skillTimer * 0.01f;
            }
            if (this.currentAction == 80 || this.currentAction == 78)
            {
                this.attackDamage *= 0.6f;
            }
            // The combo factor is 0.4 on a fresh combo and reaches 1.0 at comboString 24; there is
            // no cap, so longer combos exceed full damage.
            this.attackDamage *= 0.4f + (float)this.comboString * 0.025f;
            if (this.actorType == 2)
            {
                this.attackDamage *= 0.945f;
            }
            if (this.actorType == 1)
            {
                this.attackDamage *= 0.99f;
            }
            if (this.currentAction == 334)
            {
                this.attackDamage *= 1.1f;
            }
            if (_boss && Game1.GetPlayersActive() > 1)
            {
                this.attackDamage *= GameObject.DifficultyCoopBossReduction;
            }
            this.attackDamage *= GameObject.rapidBalance;
        }
        /// <summary>
        /// Unlike KOHealth, this adds without clamping to maxHealth.
        /// </summary>
        public void BuildHealth()
        {
            this.health += GameObject.HealthBuildRate * GameObject.DifficultyHealthBuildMod;
        }
        /// <summary>
        /// Awards score to player _player based on damage dealt; -1 means no player, and nothing is
        /// scored.
        /// </summary>
        public void BuildScore(int _player)
        {
            if (this.ignoreScore)
            {
                return;
            }
            if (_player == -1)
            {
                return;
            }
            // Multiplier rules: the base is 2, independent actors get 3 and bosses 6. Later checks
            // override earlier ones, so an independent boss gets 6, and actor 38 subtype 15 gets
            // 0.075 whatever its other flags.
            float num = 2f;
            if (this.independent)
            {
                num = 3f;
            }
            if (this.boss)
            {
                num = 6f;
            }
            if (this.actorType == 38 && this.subType == 15)
            {
                num = 0.075f;
            }
            // Caps the damage basis at maxHealth, so overkill earns no more score.
            float num2 = this.scoreHelper;
            if (num2 > this.maxHealth)
            {
                num2 = this.maxHealth;
            }
            // Score is basis^1.03 times (1 + 0.1 per zone) times the multiplier, truncated to int.
            // A basis of 100 in zone 0 with multiplier 2 gives about 114.8 * 2 = 229.6, which
            // truncates to 229.
            int scoreAmount = (int)(Math.Pow(num2, 1.03) * (1f + (float)Game1.currentZone * 0.1f) * num);
            Game1.ScoreUp(scoreAmount, _player);
        }
        /// <summary>
        /// Adds this actor's remaining health, weighted by the same multiplier rules as BuildScore,
        /// to the shared Game1.ScoreBase. Unscored actors, actor type 26, projectiles, AI values
        /// below 5, pits and hazards are skipped.
        /// </summary>
        public void BuildScoreBase()
        {
            if (this.ignoreScore)
            {
                return;
            }
            if (this.actorType == 26)
            {
                return;
            }
            if (this.projectile)
            {
                return;
            }
            if (this.AI < 5)
            {
                return;
            }
            if (this.pit)
            {
                return;
            }
            if (this.hazard)
            {
                return;
            }
            float num = 2f;
            if (this.independent)
            {
                num = 3f;
            }
            if (this.boss)
            {
                num = 6f;
            }
            if (this.actorType == 38 && this.subType == 15)
            {
                num = 0.075f;
            }
            float num2 = num * this.health * (1f + (float)Game1.currentZone * 0.1f);
            Game1.ScoreBase += num2;
        }
        /// <summary>
        /// Adds the coefficient times _damage to Game1.ScoreBase; the direction of the change
        /// follows the coefficient's sign.
        /// </summary>
        public void BuildScoreBasePenalty(float _damage)
        {
            Game1.ScoreBase += (float)GameObject.BuildScoreBasePenaltyCoefficient * _damage;
        }
        /// <summary>
        /// Wild-damage hits build bonus at four times the normal rate on both terms. With Wild +
        /// POW of 100, they return 0.6 against 0.15.
        /// </summary>
        public float HitBonusBuild()
        {
            if (this.wildDamage)
            {
                return 0.3f + this.WildPlusPOW() * 0.003f;
            }
            return 0.075f + this.WildPlusPOW() * 0.00075f;
        }
        /// <summary>
        /// Ghosts gain a fifth as much per point of Wild + POW as other actors.
        /// </summary>
        public float KOBonusBuild()
        {
            if (this.ghost)
            {
                return GameObject.KOBonus + this.WildPlusPOW() * 0.01f;
            }
            return GameObject.KOBonus + this.WildPlusPOW() * 0.05f;
        }
        public float WildPlusPOW()
        {
            return this.Wild + this.POW;
        }
        /// <summary>
        /// Replaces every slot of the shared animations array with a new default Animation,
        /// discarding any previous contents.
        /// </summary>
        internal static void InitializeAnimations()
        {
            for (int i = 0; i < GameObject.animations.Length; i++)
            {
                GameObject.animations[i] = new Aces_Wild_Proto.Character.Animation();
            }
        }
        /// <summary>
        /// Sets the invincibility counter to 20; this overwrites any remaining count rather than
        /// adding to it.
        /// </summary>
        public void ForceInvincible()
        {
            this.forcedInvincible = 20;
        }
        /// <summary>
        /// Fills palettes[character, palette, sprite] from assets named
        /// "Characters/{i}/pal{j}/{k}". It checks for the compiled .xnb under Content/ first,
        /// because ContentManager.Load throws when an asset is missing. Absent combinations are
        /// stored as null, so readers of palettes must expect null slots.
        /// </summary>
        public static void LoadTextures(ContentManager content)
        {
            for (int i = 0; i < GameObject.charaSize; i++)
            {
                for (int j = 0; j < GameObject.paletteSize; j++)
                {
                    for (int k = 0; k < GameObject.spriteList; k++)
                    {
                        string loadThis = string.Concat(new object[]
                        {
                            "Characters/",
                                i,
                                "/pal",
                                j,
                                "/",
                                k
                        });
                        // The path is relative to the process's working directory, not the content
                        // manager's root.
                        if (System.IO.File.Exists(System.IO.Path.Combine(new string[]
                        {
                            "Content/",
                                loadThis + ".xnb"
                        })))
                        {
                            GameObject.palettes[i, j, k] = content.Load<Texture2D>(loadThis);
                        }
                        else
                        {
                            GameObject.palettes[i, j, k] = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike LoadTextures, there is no existence check, so a missing sheet makes Load throw
        /// and stops the loading.
        /// </summary>
        internal static void LoadSpriteSheets(ContentManager content)
        {
            spriteSheet0 = content.Load<SpriteSheet>("Characters\\SpriteSheet0");
            spriteSheet1 = content.Load<SpriteSheet>("Characters\\SpriteSheet1");
            spriteSheet2 = content.Load<SpriteSheet>("Characters\\SpriteSheet2");
            spriteSheet3 = content.Load<SpriteSheet>("Characters\\SpriteSheet3");
            spriteSheet4 = content.Load<SpriteSheet>("Characters\\SpriteSheet4");
            spriteSheet5 = content.Load<SpriteSheet>("Characters\\SpriteSheet5");
            spriteSheet6 = content.Load<SpriteSheet>("Characters\\SpriteSheet6");
            spriteSheet7 = content.Load<SpriteSheet>("Characters\\SpriteSheet7");
            spriteSheet9 = content.Load<SpriteSheet>("Characters\\SpriteSheet9");
            spriteSheet10 = content.Load<SpriteSheet>("Characters\\SpriteSheet10");
            spriteSheet11 = content.Load<SpriteSheet>("Characters\\SpriteSheet11");
            spriteSheet12 = content.Load<SpriteSheet>("Characters\\SpriteSheet12");
            spriteSheet13 = content.Load<SpriteSheet>("Characters\\SpriteSheet13");
            spriteSheet14 = content.Load<SpriteSheet>("Characters\\SpriteSheet14");
            spriteSheet15 = content.Load<SpriteSheet>("Characters\\SpriteSheet15");
        }
        internal static void LoadHealthBar(ContentManager content)
        {
            healthFrame = content.Load<Texture2D>("Sprites\\Menu\\enemyhealthframe2");
        }
        /// <summary>
        /// Resets any NaN component of the motion and hitbox vectors, and of the rotation, to 0. A
        /// single NaN would otherwise carry into every later position computed from it. Infinity is
        /// not checked.
        /// </summary>
        public void CheckNaN()
        {
            if (float.IsNaN(this.position.X))
            {
                this.position.X = 0f;
            }
            if (float.IsNaN(this.position.Y))
            {
                this.position.Y = 0f;
            }
            if (float.IsNaN(this.velocity.X))
            {
                this.velocity.X = 0f;
            }
            if (float.IsNaN(this.velocity.Y))
            {
                this.velocity.Y = 0f;
            }
            if (float.IsNaN(this.boxAdjuster.X))
            {
                this.boxAdjuster.X = 0f;
            }
            if (float.IsNaN(this.boxAdjuster.Y))
            {
                this.boxAdjuster.Y = 0f;
            }
            if (float.IsNaN(this.boxPusher.X))
            {
                this.boxPusher.X = 0f;
            }
            if (float.IsNaN(this.boxPusher.Y))
            {
                this.boxPusher.Y = 0f;
            }
            if (float.IsNaN(this.rotation))
            {
                this.rotation = 0f;
            }
            if (float.IsNaN(this.storedVelocity.X))
            {
                this.storedVelocity.X = 0f;
            }
            if (float.IsNaN(this.storedVelocity.Y))
            {
                this.storedVelocity.Y = 0f;
            }
            if (float.IsNaN(this.pushBack.X))
            {
                this.pushBack.X = 0f;
            }
            if (float.IsNaN(this.pushBack.Y))
            {
                this.pushBack.Y = 0f;
            }
            if (float.IsNaN(this.attackPower.X))
            {
                this.attackPower.X = 0f;
            }
            if (float.IsNaN(this.attackPower.Y))
            {
                this.attackPower.Y = 0f;
            }
        }
        /// <summary>
        /// While Y is held, remembers the current action so FinishCrashDodge can return to it; -1
        /// means nothing is stored.
        /// </summary>
        public void CheckCrashDodge()
        {
            if (!this.holdY)
            {
                return;
            }
            this.crashDodge = this.currentAction;
        }
        /// <summary>
        /// Releasing Y discards the stored action. Holding Y restores it at crashDodgeFrame.
        /// </summary>
        public void FinishCrashDodge()
        {
            if (!this.holdY)
            {
                this.crashDodge = -1;
                return;
            }
            if (this.crashDodge != -1)
            {
                this.currentAction = this.crashDodge;
                // The frame is zeroed before UpdateAction runs and is only set to crashDodgeFrame
                // afterwards, so UpdateAction sees the action from frame 0.
                this.curActionFrame = 0;
                this.UpdateAction();
                // Cleared here so the same stored action cannot be restored twice.
                this.crashDodge = -1;
                this.curActionFrame = this.crashDodgeFrame;
                this.currentFrame = this.crashDodgeFrame;
            }
        }
        /// <summary>
        /// Builds an actor of the given type. ResetInput runs first, then the switch sets per-type
        /// health, hit spark and move rate. Types 3, 4, 5, 15 and 16 set only the spark, and types
        /// missing from the switch set nothing, so both keep field defaults such as zero health.
        /// </summary>
        public GameObject(int type)
        {
            this.ResetInput();
            this.actorType = type;
            switch (type)
            {
            case -1:
                this.health = 10000f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 0:
                this.health = 500f;
                this.attackSpark = 1;
                this.moveRate = 1.3f;
                break;
            case 1:
                this.health = 100f;
                this.attackSpark = 58;
                this.moveRate = 1.6f;
                break;
            case 2:
                this.health = 1000f;
                this.attackSpark = 13;
                this.moveRate = 1.2f;
                break;
            case 3:
                this.attackSpark = 13;
                break;
            case 4:
                this.attackSpark = 13;
                break;
            case 5:
                this.attackSpark = 13;
                break;
            case 6:
                this.health = 500f;
                this.attackSpark = 13;
                this.moveRate = 1.8f;
                break;
            case 7:
                this.health = 200f;
                this.attackSpark = 13;
                this.moveRate = 1.8f;
                break;
            case 8:
                this.health = 300f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 9:
                this.health = 500f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 10:
                this.health = 500f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 11:
                this.health = 600f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 12:
                this.health = 100f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 13:
                this.health = 100f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 14:
                this.health = 100f;
                this.attackSpark = 13;
                this.moveRate = 1.6f;
                break;
            case 15:
                this.attackSpark = 13;
                break;
            case 16:
                this.attackSpark = 13;
                break;
            case 17:
                this.health = 500f;
                this.attackSpark = 1;
                this.moveRate = 1.4f;
                break;
            case 25:
                this.health = 500f;
                this.attackSpark = 13;
                this.moveRate = 1.8f;
                break;
            }
            // Copied after the switch, so maxHealth always equals the type's starting health,
            // including 0 for types that set none.
            this.maxHealth = this.health;
            this.attackTarget = this.index;
            this.powerAttack = false;
            this.highAttack = false;
            this.currentAction = 0;
            this.hitQuantity = 0;
            this.attackPower.X = 0f;
            this.attackPower.Y = 0f;
            this.attackBox = new Rectangle(0, 0, 0, 0);
            // Rewrites the shared static friction on every construction.
            GameObject.friction.X = 0.9f;
            GameObject.friction.Y = 0.965f;
            this.hitStun = 0;
            this.currentAnimation = 0;
            this.rotation = 0f;
            this.position = Vector2.Zero;
            this.velocity = Vector2.Zero;
            this.facingLeft = true;
            this.jumping = false;
            this.dashing = false;
            this.independentMovement = false;
            this.neutral = true;
            this.canCancel = true;
            this.ignoreGravity = false;
            this.hitSlam = false;
            this.hitBounce = false;
            this.attackSlam = false;
            this.attackBounce = false;
            this.hitPause = 2;
        }
        /// <summary>
        /// Sets health and the firmObject flag from objectType. firmObject is cleared first, so
        /// only types 2, 6, 7, 8 and 10 end up firm. The default case, types 0, 1, 9 and 11, and
        /// type 10 leave health unchanged. Type 10 also becomes invincible and ethereal.
        /// </summary>
        public void GetObject()
        {
            this.firmObject = false;
            switch (this.objectType)
            {
            default:
                return;
            case 2:
                this.firmObject = true;
                this.health = 30f;
                return;
            case 3:
                this.firmObject = false;
                this.health = 200f;
                return;
            case 4:
                this.health = 5f;
                return;
            case 5:
                this.health = 10f;
                return;
            case 6:
                this.firmObject = true;
                this.health = 1f;
                return;
            case 7:
                this.firmObject = true;
                this.health = 1f;
                return;
            case 8:
                this.firmObject = true;
                this.health = 1f;
                return;
            case 10:
                this.firmObject = true;
                this.invincible = true;
                this.ethereal = true;
                break;
            case 0:
            case 1:
            case 9:
            case 11:
                break;
            }
        }
        /// <summary>
        /// Maps an actor type and subtype to another value, returning -1 when no mapping exists.
        /// Unknown subtypes of actor 1 or 28 break out of the inner switch and also reach -1.
        /// </summary>
        public static int GetHydraSpawn(int _actorType, int _subType)
        {
            switch (_actorType)
            {
            case 1:
                switch (_subType)
                {
                case 0:
                    return 11;
                case 1:
                    return 0;
                }
                break;
            case 28:
                switch (_subType)
                {
                case 0:
                    return 1;
                case 1:
                    return 0;
                }
                break;
            }
            return -1;
        }
    }
}
