/*
 * Holds the static tuning values shared by every GameObject (physics, meters, difficulty
 * multipliers, AI limits, and the animation and palette tables), plus Update, which advances one
 * object by one step. Update handles special actor types first, counts down timers, records the
 * previous state, advances the action and the animation, resets NaN values, runs physics and bonus
 * logic, and then rebuilds the dodge and attack boxes from the current animation frame. Every
 * value declared static here is shared, so changing one changes the behaviour of all objects. The
 * previous-state fields are recorded before UpdateAction so that later code can compare the start
 * of the step with its end.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Aces_Wild_Proto.Character;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        public static int whiffBuffer = 1;
        #region Physics
        public static float gravity = 0.5f;
        public static float terminalVelocity = 30f;
        public static float wallRepel = 0f;
        #endregion

        #region ObjectFlags
        public static int PinataThreshold = 100;

        #endregion
        
        /// <summary>
        /// Third dimension of the palettes table below.
        /// </summary>
        public static int spriteList = 256;
        public static int spawnInvincibilityMax = 16;
       
        public static float PinataRank = 0f;

    #region HitBox Specifics
        public static float kunaiSpeed = 0.65f;
        public static float bulletSpeed = 0.65f;
        public static float sentryRate = 1f;
        public static float difficultyBossArmor = 1f;

        public static int dodgeCount = 0;
        public static int counterCount = 0;
        public static int panicCount = 0;
    #endregion
        #region Reversal Life Variables
        public static float reversalTimerMax = 600f;
        public static float reversalTimer = 0f;

        #endregion

        #region Danger Juice
        public static int flameLife = 1750;
        #endregion

        #region New 2.20 Scoring variables
        public static float difficultyPlayerStrength = 1f;
        public static int difficultyHitStunMod = 0;
        public static float difficultySpeedMod = 1f;
        public static int guardCrushLength = 32;
        public static float healthGain = 25f;
        #endregion

        #region Physics
        public static int boxFixer = 10;
        #endregion

        #region Bonus
        public static float chargeMax = 1000f;
        #endregion
        #region ObjectFlags and meters
        public static float HealthBuildRate = 1.15f;
        public static float HealthRegenRate = 0.14f;
        public static float DifficultyHealthBuildMod = 1f;
        public static float difficultyScoreMod = 1f;

        #endregion

        #region A.I.
        public static int dodgeMax = 50;
        public static int missileDodgeDelay = 10;

        public static int dashMax = 52;

        public static int jumpMax = 52;

        public static bool getAngry = false;
        #endregion

        public static int dodgeBuffer = 5;
        public static int dodgeBoxBuffer = 38;
        private static int bufferWindow = 10;

        public static float crashCost = 4f;
        public static float difficultyDamage = 2f;

        #region Rapid Variables
        public static float rapidBalance = 0.4f;
        #endregion


        public static int BuildScoreBasePenaltyCoefficient = 25;
        public static float SamsWildUse = 1.1f;
        public static float KOBonus = 0.5f;
        public static float DifficultyCrashMod = 1;
        public static float DifficultyRapidMod = 1;
        public static float DifficultyDriveMod = 1;

        public static float DifficultyDriveHealth = 2f;
        public static float DifficultyEnemyHealth = 1;
        public static float DifficultyWildDamagePenalty = 1;
        public static float DifficultyWildLossPenalty = 0.025f;
        public static float DifficultyBonusDamagePenalty = 3;
        public static float DifficultyBossSpeed = 1;
        public static float DifficultyStageDamage = 0.01f;

        public static float DifficultyPanicHealth = 1.5f;
        public static float DifficultyArmorRestore = 1;
        public static float DifficultyCoopPenalty = 1.5f;
        public static float DifficultyCoopBossReduction = 0.68f;

        public static float WildKnockPow = 0.0035f;
        public static float WildDecay = 1f;

        public static float WildCrash = 3.5f;
        
        public static float WildDrop = 0f;
        public static float WildPenalty = 0.84f;
        public static float WildLoss = 1.01f;
        public static float crashBalance = 0.6f;
        public static float RapidBuildBalancer = 0.52f;
        public static float RapidVelocityBuild = 0.1f;
        public static float WildBuildBalancer = 0.01f;
        public static float WildKOGain = 2f;
        public static float WildKOLoss = 7f;
        public static float WildBalancer = 0.33f;
        public static float RapidDamage = 11;
        public static float RapidModifier = 0.3f;
        public static float CrashDamage = 17;
        public static float CrashModifier = 0.185f;
        public static float WildPunchMod = 0.5f;
        public static float WildPunchCost = 3f;
        public static float wildPunchBuild = 30f;
        public static float DriveModifier = 0.4f;
        public static float DriveCost = 12f;
        public static float projectiledDamage = 0.4f;
        #region Animations
        /// <summary>
        /// charaSize and paletteSize must stay declared above palettes, because static initializers
        /// run in the order they appear in the text and would otherwise still be 0 when the array
        /// is allocated.
        /// </summary>
        public static int charaSize = 16;
        public static int paletteSize = 1;
        /// <summary>
        /// Indexed by currentAnimation when Update builds attackBox, so every animation index in
        /// use must fall below 512.
        /// </summary>
        public static Character.Animation[] animations = new Character.Animation[512];
        /// <summary>
        /// With the values shown, this holds 16 × 1 × 256 = 4096 texture slots.
        /// </summary>
        public static Texture2D[, ,] palettes = new Texture2D[charaSize, paletteSize, spriteList];

        #endregion

        public static float ChargePOW = 4.2f;
        public static float ChargeLength = 30f;
        public static float ChargeRate = 3f;

        #region Menu Attributes
        public static Vector2 tutorialTextPosition = new Vector2(60,100);
        #endregion

        public void Update()
        {
            // The tutorial actor (type 1, subtype 15) is refilled to full health on every step
            // while stage is below 3, so it cannot be defeated there.
            if (actorType == 1 && subType == 15 && stage < 3)
            {
                health = maxHealth;
                UpdateTutorial();
            }
            // A strike spot at exactly (0,0) counts as unset and is replaced by the current
            // position.
            if (strikeSpot.X == 0 && strikeSpot.Y == 0)
            {
                strikeSpot = position;
            }
            // objectTimer counts from 0 to 999: on reaching 1000 it is reset to 0. The 500 and 400
            // timeouts below are therefore reached before the wrap, and stay true from 501 (or
            // 401) to 999.
            objectTimer += 1;
            if (objectTimer > 999)
            {
                objectTimer = 0;
            }
            #region preLimit updates
            // After-image objects (type 78) only run their own update and return early, so they
            // skip everything below, including the NaN reset and physics.
            if (actorType == 78)
            {
                UpdateAfterImage();
                return;
            }
            else
            {
                UpdateForcedEthereal();
            }
            // Only actors with AI above 4 that are not in hit stun and are not projectiles are
            // held inside the bounds.
            if (AI > 4 && hitStun < 1 && projectile == false)
            {
                StayInBounds2(1.1f);
            }
            if (actorType != 26 && AI > 4)
            {
                GetValidTarget();
            }
            #endregion
            // objectTimer % 3 == 0 emits one spark every third step (timer values 0, 3, 6, …).
            if (pinata && objectTimer % 3 == 0)
            {
                NewSpark(247);
            } 
            // Ghost, type 7/3 and type 1/13 objects remove themselves once the timer passes their
            // limit, but only while idle (currentJob == 0).
            if (ghost == true && objectTimer > 500 && currentJob == 0)
            {
                GhostKO();
            }

            if (actorType == 7 && subType == 3 && objectTimer > 500 && currentJob == 0)
            {
                GhostKO();
            }
            if (actorType == 1 && subType == 13 && objectTimer > 400 && currentJob == 0)
            {
                GhostKO();
            }

            if (spawnInvincibility > 0)
            {
                spawnInvincibility -= 1;
            }
            CheckHealthThreshold();
            if (objectType == 10)
            {
                FlameUpdate();
            }
            // Type 43 becomes type -1 and stops here. The health check and flame update have
            // already run for this step, but action, physics and boxes have not.
            if (actorType == 43)
            {
                actorType = -1;
                return;
            }
            // hitQuantity is reset to 1 on every step, before action logic can change it.
            hitQuantity = 1;
            UpdateArmor();
                if (forcedInvincible > 0)
                {
                    forcedInvincible -= 1;
                }
                if (dodgeTimer > 0)
                {
                    dodgeTimer -= 1;
                }
                if (impact == true)
                {
                    fullProjectile = false;
                }
                // A fresh random jitter on every step, with each axis in the range -1 to 1.
                chaos = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                // healthFade is held while healthFadeTimer counts down, and only after that drains
                // by 5 per step.
                if (healthFadeTimer > 0)
                {
                    healthFadeTimer -= 1;
                }
                else if (healthFade > 0)
                {
                    healthFade -= 5;
                }
                // These snapshots must be taken before UpdateAction and LoopAnimation, so that the
                // prev* fields hold the values from the start of this step.
                prevHitBox = hitBox;
                prevFacingLeft = facingLeft;
                previousAction = currentAction;
                prevPosition = position;
                prevArial = arial;
                UpdateAction();
                LoopAnimation();
            // NaN components are reset to 0 here, before physics and before the int casts that
            // build attackBox, so that one bad value cannot spread into position or the boxes.
            if (float.IsNaN(position.X))
            {
                position.X = 0;
            }
            if (float.IsNaN(position.Y))
            {
                position.Y = 0;
            }
            if (float.IsNaN(velocity.X))
            {
                velocity.X = 0;
            }
            if (float.IsNaN(velocity.Y))
            {
                velocity.Y = 0;
            }
            if (float.IsNaN(boxAdjuster.X))
            {
                boxAdjuster.X = 0;
            }
            if (float.IsNaN(boxAdjuster.Y))
            {
                boxAdjuster.Y = 0;
            }
            if (float.IsNaN(boxPusher.X))
            {
                boxPusher.X = 0;
            }
            if (float.IsNaN(boxPusher.Y))
            {
                boxPusher.Y = 0;
            }
            if (float.IsNaN(rotation))
            {
                rotation = 0;
            }
            if (float.IsNaN(storedVelocity.X))
            {
                storedVelocity.X = 0;
            }
            if (float.IsNaN(storedVelocity.Y))
            {
                storedVelocity.Y = 0;
            }
            if (float.IsNaN(pushBack.X))
            {
                pushBack.X = 0;
            }
            if (float.IsNaN(pushBack.Y))
            {
                pushBack.Y = 0;
            }
            if (float.IsNaN(attackPower.X))
            {
                attackPower.X = 0;
            }
            if (float.IsNaN(attackPower.Y))
            {
                attackPower.Y = 0;
            }
            // Firm objects and hazards skip physics entirely and are marked to ignore hazards
            // instead.
            if (firmObject || hazard)
            {
                ignoreHazards = true;
            }
            else
            {
                UpdatePhysics();

            }
            UpdateBonus();
            // dodgeBox is the hit box grown by dodgeBoxBuffer on every side; with 38, a 20×40 box
            // becomes 96×116.
            dodgeBox = hitBox;
            dodgeBox.Inflate(dodgeBoxBuffer, dodgeBoxBuffer);
            // attackBox is rebuilt on every step from hit box slot 1 of the current animation
            // frame, scaled by scale.
            if (actorType != 26 && projectiled == false && hazard == false)
            {
                // Facing left, the box starts at position.X + offset. Otherwise it is mirrored to
                // end at position.X - offset. Example with offset 10, width 20, scale.X 2 and
                // position.X 100: facing left gives X = 120 (spanning 120–160), otherwise X = 100
                // - (20 + 40) = 40 (spanning 40–80).
                if (facingLeft == true)
                {
                    attackBox.X = (int)position.X + (int)(animations[currentAnimation].frames[currentFrame].hitBoxes[1].hitBox.X * scale.X);
                }
                else
                {
                    attackBox.X = (int)position.X - ((int)(animations[currentAnimation].frames[currentFrame].hitBoxes[1].hitBox.X * scale.X) + (int)(animations[currentAnimation].frames[currentFrame].hitBoxes[1].hitBox.Width * scale.X));
                }
                attackBox.Y = (int)position.Y + (int)(animations[currentAnimation].frames[currentFrame].hitBoxes[1].hitBox.Y * scale.Y);
                attackBox.Width = (int)(animations[currentAnimation].frames[currentFrame].hitBoxes[1].hitBox.Width * scale.X);
                attackBox.Height = (int)(animations[currentAnimation].frames[currentFrame].hitBoxes[1].hitBox.Height * scale.Y);
                // Non-projectile objects on team 0 get 20 extra pixels on every side.
                if (team == 0 && !projectile)
                {
                    attackBox.X -= 20;
                    attackBox.Y -= 20;
                    attackBox.Width += 40;
                    attackBox.Height += 40;
                }
                // Action 329 uses the hit box as the attack box, which discards the frame box and
                // team padding above. The inflates and offsets below still apply.
                if (currentAction == 329)
                {
                   
                    attackBox = hitBox;
                }
                attackBox.Inflate((int)(boxAdjuster.X * scale.X), (int)(boxAdjuster.Y * scale.Y));
                // Objects with AI below 5 of types 0, 1 and 2 grow by 10, 15 or 20 plus boxFixer;
                // with boxFixer at 10 that is 20, 25 or 30 pixels per side.
                if (AI < 5)
                {
                    switch (actorType)
                    {
                        case 0:
                            attackBox.Inflate(10 + boxFixer, 10 + boxFixer);
                            break;
                        case 1:
                            attackBox.Inflate(15 + boxFixer, 15 + boxFixer);
                            break;
                        case 2:
                            attackBox.Inflate(20 + boxFixer, 20 + boxFixer);
                            break;
                    }
                }
                // This grows hitBox itself, not attackBox, and boxAdjuster is not scaled here.
                if (currentAction == 16)
                {
                    hitBox.Inflate((int)boxAdjuster.X, (int)boxAdjuster.Y);
                }
                // boxPusher shifts the finished box after all the inflates, scaled like the other
                // offsets.
                attackBox.X += (int)(boxPusher.X * scale.X);
                attackBox.Y += (int)(boxPusher.Y * scale.Y);
                // The box grows by 5% of POW on each side; for example, POW 200 adds 10 pixels.
                attackBox.Inflate((int)(POW * 0.05f), (int)(POW * 0.05f));
                
            }
            // A type 42 object that is still alive is held in action 221, which overrides whatever
            // UpdateAction chose earlier in this step.
            if (actorType == 42 && health > 0)
            {
                currentAction = 221;
            }
            if (jobFrame > 1200)
            {
                jobFrame = 0;
            }
            // Health is clamped to the range 0 to maxHealth. Reaching 0 makes the object
            // invincible, and oldHealth records the clamped value.
            if (health > maxHealth)
            {
                health = maxHealth;
            }
            if (health <= 0)
            {
                health = 0;
                invincible = true;
            }
            oldHealth = health;

            #region Incidental Effects

            // Player-controlled actors (player index 0 or 1) that are visible and have Wild above
            // 10 leave an after-image, whose id depends on actorType (0→8, 1→16, 2→17).
            if (invisible == false && Wild > 10)
            {
                if (Game1.GetPlayerActorIndex(0) == index || Game1.GetPlayerActorIndex(1) == index)
                {
                    switch (actorType)
                    {
                        case (0):
                            NewImage(8);
                            break;
                        case (1):
                            NewImage(16);
                            break;
                        case (2):
                            NewImage(17);
                            break;
                    }
                }

            }
            #endregion
            // Setting crashDodge to -1 while a hit is active.
            if (hitActive == true)
            {
                crashDodge = -1;
            }
            if (projectile == true)
            {
                ProjectileFlash();
            }
        }
    }
}
