/*
 * Per-frame scripts for several special attacks, plus the routines that spawn, reset and clear
 * game objects. Each attack method runs once per call for the frame in curActionFrame. Frame 0
 * loads the attack fields and calls NewRegistry, later frames switch hitActive on and off, and the
 * last frame sets currentAction and curActionFrame back to 0. Where a script decrements
 * curActionFrame and currentFrame, it stays on that frame for as long as the condition holds,
 * because the counters are advanced between calls. The spawn routines set identity fields, call
 * ResetAttributes and Rebirth, and usually run UpdateAction once before copying hitBox into
 * prevHitBox.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Aces_Wild_Proto.map;
using Microsoft.Xna.Framework.Input;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Directional dash attack. Frame 0 stores the left-stick direction scaled to length 22.
        /// Each call before frame 20 rebuilds velocity from that stored vector and tilts the sprite
        /// toward the motion. After frame 20 the tilt eases back.
        /// </summary>
        public void AceDrive()
        {
            HitCancel(18);
            acting = true;

            Game1.GetDriveImage(index, 0);

            if(curActionFrame < 20)
            {
                // Velocity is overwritten here on every call before frame 20, so the pushes added
                // in the switch below last only for the velocity this call leaves behind. On frame
                // 0 this still reads the vector stored by the previous use, because the new one is
                // stored later in case 0.
                velocity = storedVelocity;
                // Ramps speed in over the first five frames: the factor is 0.2 on frame 0, 0.4 on
                // frame 2 (22 becomes 8.8) and 0.6 on frame 4. From frame 5 on, the full stored
                // speed is used.
                if(curActionFrame < 5){velocity *= 0.2f + (curActionFrame * 0.1f);}

                if (curActionFrame > 0 && curActionFrame < 13)
                {
                    if (facingLeft == false)
                    {
                        // Acos of the negated Y over the length gives the angle between the motion
                        // and straight up. Subtracting π/2 below turns it into a tilt from
                        // horizontal. For example, velocity (22, 0) gives π/2 − π/2 = 0. A 45°
                        // climb gives π/4 − π/2 ≈ −0.785, which the clamp cuts to −0.6. When
                        // facing left, the Y sign flips to mirror the tilt.
                        rotation = (float)(Math.Acos((-1 * velocity.Y) / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                    }
                    else { rotation = (float)(Math.Acos((1 * velocity.Y) / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y))); }

                    rotation -= (float)(Math.PI / 2);

                    // The tilt is kept within ±0.6 radians. A zero velocity gives 0/0 in the acos
                    // argument, which produces NaN, so the NaN check then resets rotation to 0.
                    if (rotation < -0.6f) { rotation = -0.6f; }
                    if (rotation > 0.6f) { rotation = 0.6f; }
                    if (float.IsNaN(rotation)) { rotation = 0; }
                }
            }
            else {rotation *= 0.95f;}

            if (curActionFrame > 0)
            {
                // The loop runs from the current frame up to 5. Frame 1 emits five sparks of each
                // kind and frame 5 emits one. From frame 6 on, neither loop runs.
                if(curActionFrame < 10){for(int i = curActionFrame; i < 6; i++){NewSpark(154);}}
                if(curActionFrame < 8){for(int i = curActionFrame; i < 6; i++){NewSpark(112);}}
            }
            
            // A neutral stick normalizes to NaN on frame 0, and that NaN would carry into
            // velocity. These checks zero it.
            if (float.IsNaN(velocity.X)) { velocity.X = 0; }
            if (float.IsNaN(velocity.Y)) { velocity.Y = 0; }
            

            switch (curActionFrame)
            {
                case 0:
                    // driveStep cycles 0 to 4, so successive uses step through five consecutive
                    // animations before wrapping.
                    currentAnimation = 28 + driveStep; driveStep++;
                    if (driveStep > 4) { driveStep = 0; }

                    // The stick's Y is negated so that stick-up becomes negative screen Y, the
                    // same sense the tilt formula uses.
                    storedVelocity.X = leftStickX;
                    storedVelocity.Y = -leftStickY;
                    storedVelocity.Normalize();
                    storedVelocity *= 22;

                    makeProjectile = true;
                    wildDamage = false;
                    skillFlag = true;

                    makeProjectile = false;
                    spinAttack = true;
                    attackBounce = true;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 4;
                    attackDamage = 10;
                    attackHoming = false;

                    // Flips highAttack on every use, so consecutive drives alternate between the
                    // two settings.
                    if(highAttack){highAttack = false;}else{highAttack = true;}

                    powerAttack = true;
                    canCancel = false;
                    // A stick within ±0.05 of centre leaves the current facing unchanged. The same
                    // dead zone appears in every script here.
                    if(leftStickX > 0.05f){facingLeft = false;}
                    if(leftStickX < -0.05f){facingLeft = true;}

                    ignoreGravity = false;
                    DampenAscent();

                    velocity.Y -= 2;

                    invincible = true;

                    break;
                case 1:
                    // Refills dashes and dodges to their maximums once the drive is under way.
                    dashes = dashMax; dodges = dodgeMax;

                    velocity.Y -= 20;
                    break;
                case 2:
                    Audio.PlayCue("swingMid");
                    break;
                case 5:
                    // Cases 0 and 1 each play one voice line. Any other result plays nothing.
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("acehua"); break;
                        case 1: Audio.PlayCue("aceooya"); break;
                    }  
                    break;
                case 7:
                    // The hitbox is live from frame 7 until frame 13 switches it off.
                    hitQuantity = 1;
                    attackStun = 40;
                    attackPower.X = -1.5f;
                    // The vertical knockback follows the current motion. With the stick straight
                    // up, the stored velocity is (0, −22), so the value is −9 − 4.4 = −13.4.
                    // Straight down gives −9 + 4.4 = −4.6.
                    attackPower.Y = -9 + (velocity.Y * 0.2f);
                    hitActive = true;
                    break;
                case 12:
                    invincible = false;
                    // Invincibility ends here. The script then holds on frame 12 unconditionally
                    // while skillTimer is below 20, and for values from 20 to 35 only while B is
                    // held. Once skillTimer reaches 36 it moves on.
                    if (skillTimer < 20) { curActionFrame--; currentFrame--; }
                    else if (skillTimer < 36)
                    {
                        if(holdB){curActionFrame--;currentFrame--;}
                    }
                    break;
                case 13:
                    hitActive = false;
                    break;
                case 14: invincible = false;
                    break;
                case 22:
                    hitConfirm = false;
                    acting = false;

                    // Frame 22 ends the drive and hands control back to action 0.
                    currentAction = 0;curActionFrame = 0;

                    break;

            }
        }
        /// <summary>
        /// Overhead slam. The character rises on frame 5, is forced downward at speed 9 on frame
        /// 15, hits on frames 18 and 19, and recovers until frame 47.
        /// </summary>
        public void AceAxeHandle()
        {
            HitCancel(22);
            acting = true;

            if (hitConfirm)
            {
                // skillFlag is set on frame 0 and cleared here, so a confirmed hit sets the upward
                // bounce of −9 only once per use, not on every later call while hitConfirm stays
                // true.
                if (skillFlag)
                {
                    velocity.Y = -9;
                    skillFlag = false;
                }
            }

            boxAdjuster = new Vector2(5, 35);

            // During frames 16 to 20, only a positive leftStickY is added to vertical speed, for
            // example 0.8 per call.
            if(curActionFrame > 15 && curActionFrame < 21 && leftStickY > 0)
            {
                velocity.Y += leftStickY;
            }

            switch (curActionFrame)
            {
                case 0:
                    makeProjectile = true;
                    wildDamage = true;
                    skillFlag = true;

                    spinAttack = false;
                    attackBounce = true;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 6;
                    attackDamage = 10;
                    attackHoming = false;

                    highAttack = false;

                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = false;
                    DampenAscent();

                    currentAnimation = 226;

                    attackSlam = true;
                    wildDamage = true;
                    break;
                case 5:
                    velocity.Y -= 8;
                    break;
                case 12:
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0: Audio.PlayCue("acehua"); break;
                        case 1: Audio.PlayCue("aceooya"); break;
                    }
                    break;
                case 13:
                    Audio.PlayCue("swingMid");
                    break;
                case 15:
                    SparkTest(187, 20);
                    velocity.Y = 9;
                    break;
                case 18:
                    highAttack = true;
                    hitQuantity = 1;
                    attackStun = 90;
                    attackPower.X = 0;
                    // Knockback is purely vertical with strength 30, and attackStun is 90, the
                    // largest stun set anywhere in this file.
                    attackPower.Y = 30;
                    hitActive = true;
                    break;
                case 20:
                    hitActive = false;
                    break;
                case 21:
                    // On a miss, vertical speed is cut to a third at frame 21, so the forced 9
                    // from frame 15 becomes 3 if nothing else changed it.
                    if (!hitConfirm)
                    {
                        velocity.Y *= 0.33f;
                    }
                    break;
                case 47:
                    hitConfirm = false;
                    acting = false;

                    currentAction = 0; curActionFrame = 0;

                    break;
            }
        }
        /// <summary>
        /// Script for a short-lived clone. It reasserts action 251 and animation 24 on each call
        /// and is pushed forward at a fixed speed. It strikes on frames 16 to 19, vanishes on frame
        /// 38 and frees itself on frame 39.
        /// </summary>
        public void AceCloneActPlatinum()
        {
            HitCancel(20);

            currentAnimation = 24;
            acting = true;
            currentAction = 251;

            // The computed homing direction is always overwritten just below by a fixed X speed of
            // 15 and a Y of -5. The X value follows the facing.
            velocity = Game1.GetActorPosition(attackTarget) + attackPosition - position;
            velocity.Normalize();

            velocity *= 15;

            velocity.X = facingLeft ? -15 : 15;
            velocity.Y = -5;

            switch (curActionFrame)
            {
                case 0:
                    makeProjectile = true;
                    spinAttack = true;
                    attackSpark = 1;
                    wildDamage = true;

                    attackBounce = true;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 15;
                    attackDamage = 25;
                    attackHoming = false;

                    highAttack = false;

                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = true;
                    DampenAscent();
                    Poof();
                    // These replace the zero set a few lines above, so the clone's hit knocks back
                    // with (25, −4).
                    attackPower.X = 25;
                    attackPower.Y = -4;
                    break;
                case 6:
                    // Because velocity is rebuilt at the top of every call, this extra 5 raises
                    // only this one call's horizontal speed, from 15 to 20. The same applies to
                    // the 7 on frame 12, which gives 22.
                    if(facingLeft){velocity.X -= 5;}else{velocity.X += 5;}
                    break; 
                case 12: Audio.PlayCue("swingMid");
                    if(facingLeft)
                    {
                        velocity.X -= 7;
                    }
                    else {velocity.X += 7;}

                    // Gravity is off from frame 0 until here, so for frames 0 to 11 the clone
                    // moves with the fixed −5 vertical speed alone.
                    ignoreGravity = false;
                    break;
                case 14:
                    SparkTest(186, 2);
                    SparkTest(185, 20);
                    break;
                case 16:
                    hitQuantity = 1;
                    attackStun = 25;
                    hitActive = true;
                    break;
                case 20:
                    hitActive = false;
                    break;
                case 38: Poof();
                    invisible = true;
                    break;

                case 39:
                    // actorType −1 is the value Clear, Reset and PoofClear also assign, so the
                    // clone ends in the same state as a cleared object.
                    actorType = -1;
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;

                    currentAction = 0; curActionFrame = 0;

                    break;

            }
        }
        /// <summary>
        /// Converts the Wild meter into health. The meter is reduced by 40% of how far the player's
        /// wild threshold sits above Player.PanicDefault, raised to the power 1.15, scaled by 0.65
        /// and offset by 35. For example, Wild 100 with a threshold 50 above the default gives
        /// 80^1.15 ≈ 154.3, then × 0.65 ≈ 100.3, then + 35 = 135.3. That is multiplied by
        /// DifficultyPanicHealth. The spent meter is kept in POW and Wild is emptied. Health is
        /// clamped to 0 through maxHealth, and panicCount rises by one per use up to 2.
        /// </summary>
        public void BomberHealth()
        {
            health += (((float)Math.Pow(Wild - ((Game1.GetWildThreshold(player) - Player.PanicDefault) * 0.4f), 1.15f) * 0.65f) + 35) * DifficultyPanicHealth;
            POW = Wild;
            
            Wild = 0;

            if (health > maxHealth) { health = maxHealth; }
            if (health < 0) { health = 0; }
            
            if(panicCount < 2){panicCount++;}
        }
        /// <summary>
        /// Wild-meter burst. Each call emits sparks, keeps action 252, makes the attack box the hit
        /// box and lets the stick steer. Frame 0 spends the meter, frame 10 detonates and frame 15
        /// returns to action 0.
        /// </summary>
        public void AceWildBomber()
        {
            SparkTest(210, 1);
            if (curActionFrame < 1) { SparkTest(209, 30); }

            acting = true;

            currentAction = 252;

            attackBox = hitBox;
            // The box grows by a quarter of Wild, so Wild 200 gives 150 on each axis. Frame 0
            // computes this before BomberHealth empties the meter. Later calls give 100 for as
            // long as Wild stays at zero.
            boxAdjuster.X = 100 + Wild * 0.25f;
            boxAdjuster.Y = 100 + Wild * 0.25f;

            // The stick is added to velocity on every call, so holding a direction keeps
            // accelerating the burst that way. Y is subtracted to match the negated-stick
            // convention used elsewhere here.
            velocity.X += leftStickX;
            velocity.Y -= leftStickY;
            
            switch (curActionFrame)
            {
                case 0:
                    Game1.PenalizePlayerThreshold(player);

                    currentAnimation = 157;
                    // The animation depends on actorType: 1 and 2 get their own, and every other
                    // type keeps the default set just above.
                    if(actorType == 1){currentAnimation = 120;}
                    if(actorType == 2){currentAnimation = 77;}

                    makeProjectile = false;
                    spinAttack = true;
                    wildDamage = true;

                    attackBounce = true;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 0;
                    attackDamage = 25;
                    attackHoming = false;

                    highAttack = false;

                    powerAttack = true;
                    canCancel = false;
                    variaSmash = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = true;
                    DampenAscent();
                    Audio.PlayCue("boost");

                    invincible = true;
                    velocity *= 0.2f;

                    // This runs before BomberHealth, so it still sees the full meter. For example,
                    // Wild 200 gives 1 + 100 = 101.
                    forcedInvincible = 1 + (int)(Wild * 0.5f);
                    canCancel = false;
                    wildDamage = false;
                    rapidAttack = false;

                    // This must stay last in frame 0, because the box size and forcedInvincible
                    // above read Wild before this call sets it to zero.
                    BomberHealth();
                    break;
                case 9:
                    switch (actorType)
                    {
                        case 0:
                            switch (Rand.GetRandomInt(0, 2))
                            {
                                case 0: Audio.PlayCue("aceyeah1"); break;
                                case 1: Audio.PlayCue("acewoo1"); break;
                            }  
                            break;
                        case 1: break;
                        case 2: Audio.PlayCue("geneattack3"); break;
                    }
                    break;
                case 10:
                    // Wild has already been emptied at frame 0 by BomberHealth, so this product
                    // uses the spent meter kept in POW.
                    attackDamage = POW * 3;
                    Explosion();
                    // hitQuantity is 1000 here, against 1 in the other scripts of this file.
                    hitQuantity = 1000;
                    attackStun = 35;
                    // This adds to the 0 set on frame 0, so the knockback is (25, −4) unless
                    // attackPower.X was changed in between.
                    attackPower.X += 25;
                    attackPower.Y = -4;
                    hitActive = true;
                    break;

                case 14:
                    hitActive = false;
                    break;

                case 15: currentAction = 0; curActionFrame = 0;

                    break;

            }
        }

        /// <summary>
        /// Launcher variant that keeps action 264 and animation 362. On frame 42 it fires a volley
        /// of eight objects, plays servo cues on frames 0 and 58, and ends on frame 100.
        /// </summary>
        public void CyboPod2()
        {
            currentAnimation = 362;

            acting = true;
            currentAction = 264;

            switch (curActionFrame)
            {
                case 0:
                    
                    makeProjectile = false;
                    spinAttack = false;
                    wildDamage = false;

                    attackBounce = false;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 15;
                    attackDamage = 25;
                    attackHoming = false;

                    highAttack = false;

                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = true;
                    DampenAscent();

                    Audio.PlayCue("cyboservo");
                    break;
                case 42: Audio.PlayCue("grenadelauncher");
                    // Spawns eight objects of kind 38 with second arguments 5 through 12. They
                    // appear 85 units to the side opposite the facing: to the right when facing
                    // left, and to the left otherwise.
                    for (int i = 0; i < 8; i++)
                    {
                        if(facingLeft)
                        {
                            Game1.GetNewObject(38, 5 + i, new Vector2(position.X + 85, position.Y), team, index, 229, 14, 5);
                        }
                        else
                        {
                            Game1.GetNewObject(38, 5 + i, new Vector2(position.X - 85, position.Y), team, index, 229, 14, 5);
                        }
                    }
                    break;
                case 58: Audio.PlayCue("cyboservo2");
                    break;

                case 100:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;

                    currentAction = 0; curActionFrame = 0;
                    break;

            }
        }
        /// <summary>
        /// Sets up a player-controlled object. AI doubles as the player slot, so AI 1 becomes
        /// player 0. ResetAttributes runs before team, type and position are assigned. An owner of
        /// −1 makes the object its own owner, and its attack target is taken from that owner. A
        /// nonzero entry action starts at frame −1, the same pre-start value used by Clear and
        /// KOEnemy. After Rebirth and one UpdateAction, prevHitBox is synced to hitBox and velocity
        /// is zeroed, so any motion from that first update is discarded. Spawn invincibility is
        /// refilled.
        /// </summary>
        public void SetPlayerType(int _sub, int _type, int _ai, Vector2 _pos, int _team, int _owner, int _index, int _job, int _entry)
        {
            subType = _sub;
            index = _index;
            eventOrigin = -1;
            AI = _ai;
            player = AI - 1;
            ResetAttributes();
            team = _team;
            actorType = _type;
            position = _pos;
            if (_owner == -1) { owner = _index; }
            else { owner = _owner; }
            attackTarget = Game1.GetOwnerTarget(owner);
            currentJob = _job;
            waitTime = 0;
            jobFrame = 0;
            if (_entry != 0)
            {
                currentAction = _entry;
                curActionFrame = -1;
            }
            palette = 0;

            Rebirth();

            UpdateAction();
            prevHitBox = hitBox;
            zLayer = 1;
            velocity *= 0;
            spawnInvincibility = spawnInvincibilityMax;

            if (Game1.gameMode > 0)
            {
                NewSpark(145);
                SparkTest(139, 5);
            }
        }
        public void SetPlayerColor()
        {
            // Fills colorPal from the player slot, which Clear leaves at −1.
            colorPal = Game1.GetPlayerColor(player);
        }
        /// <summary>
        /// Lighter wipe than Clear. It frees the slot by setting actorType, player and index to −1,
        /// stops the current action at frame 0 and empties Wild, velocity and the flash.
        /// </summary>
        public void Reset()
        {
            scale = new Vector2(1, 1);
            hazard = false;
            pit = false;
            actorType = -1;
            player = -1;

            currentAction = 0; curActionFrame = 0; hitStun = 0;

            Wild = 0;
            AI = 0;
            velocity *= 0;
            index = -1;
            flash = new Color(0, 0, 0, 0);
            flashRate = new Vector4(0, 0, 0, 0);
        }
        /// <summary>
        /// Full return of an object to a blank state. It zeros motion, jobs, flags, armor, timers,
        /// meters and input, and refills jumps, dashes and spawn invincibility. It also sets health
        /// to 10000, animation 63 and colorPal −1. Unlike Reset, it leaves curActionFrame at −1.
        /// </summary>
        public void Clear()
        {
            velocity *= 0;
            scale = new Vector2(1, 1);
            hazard = false;
            pit = false;
            currentJob = 0;
            jobFrame = 0;
            jobStep = 0;
            queuedJob = 0;

            actorType = -1;
            if(actorType != 26){texture = 0;}
            rotation = 0;
            ignorePinata = false;
            pinataCount = 0;
            battleStage = 0;
            objectTimer = 0;

            flash = new Color(0, 0, 0, 0);
            ghost = false;
            pinata = false;
            
            spawnInvincibility = spawnInvincibilityMax;
            skillFlag = false;
            dodging = false;
            hitBounce = false;
            attackBounce = false;
            dodgeDecay = 0;
            ignoreCamera = false;
            hitConfirm = false;
            curActionFrame = -1;
            stage = 0;
            weight = 1;
            cantDodge = false;
            currentFrame = 0;

            angryTimer = 0;
            angry = false;
            hazard = false;
            boss = false;
            jobStep = 0;
            wildDamage = false;
            invisible = false;
            reversaled = false;
            jobFlag = 0;
            dodgeCounter = 0;
            independent = false;
            strength = 1;
            chargeTime = 0;
            POW = 0;
            Wild = 0;
            hitCount = 0;
            walking = false;
            facingLeft = false;
            rapidAttack = false;
            wisp = false;

            firmObject = false;
            ethereal = false;
            armored = false;
            armorOn = false;

            armorRegen = 0;
            armorRestore = 0;
            armorReduction = 1;
            armorKnockback = 0;

            palette = 0;

            jumps = jumpMax;
            dashes = dashMax;
            ignoreHazards = false;
            healthFade = 0;
            healthFadeTimer = 0;
            shake = new Vector2(0, 0);
            boxAdjuster = new Vector2(0, 0);

            currentAction = 0;
            ResetInput();

            objectType = 0;
            ResetAttributes();
            projectile = false;
            collision = false;
            health = 10000;
            color = Color.White;
            skillTimer = 0;
            projectiled = false;
            hitStun = 0;
            currentAnimation = 63;

            colorPal = -1;
        }
        /// <summary>
        /// Cancels any AI job and switches to action 99 from frame −1, so the knockout script
        /// starts at its first frame.
        /// </summary>
        public void KOEnemy()
        {
            canCancel = false;
            currentJob = 0;
            jobFrame = 0;
            jobStep = 0;
            queuedJob = 0;
            currentAction = 99;
            curActionFrame = -1;
        }
        /// <summary>
        /// Plays the poof effect and marks the object free with actorType −1.
        /// </summary>
        public void PoofClear()
        {
            
            Poof();
            actorType = -1;
        }
        /// <summary>
        /// Sets up an enemy or projectile. Owner defaults to the object's own index as in
        /// SetPlayerType. A non-projectile, non-ghost child with a valid owner index copies the
        /// owner's hydra value. Type 7 always enters action 157 and type 6 never gets an entry
        /// action. Projectiles target their owner's target, other objects use the game's attack
        /// target. Two global one-shot requests are consumed here, so only the next enemy spawned
        /// picks each of them up.
        /// </summary>
        public void SetEnemyType(int _sub, int _type, int _ai, int _event, Vector2 _pos, int _index, int _owner, int _job, int _entry, int _team)
        {
            velocity *= 0;
            subType = _sub;
            AI = _ai;
            eventOrigin = _event;
            ResetAttributes();
            team = _team;

            actorType = _type;
            position = _pos;
            index = _index;
            if (_owner == -1) { owner = _index; }
            else {owner = _owner;}

            Rebirth();

            // projectile and ghost are read after Rebirth, so this test sees whatever Rebirth
            // leaves in those flags.
            if (!projectile && !ghost && owner != index && owner < Game1.GetActorsLength())
            {
                hydra = Game1.GetActorHydra(owner);
            }

            currentJob = _job;
            waitTime = 0;
            jobFrame = 0;
            if (_type == 7) { _entry = 157; }
            if (_type == 6) { _entry = 0; }

            if (_entry != 0)
            {
                currentAction = _entry;
                curActionFrame = -1;
            }
            if (projectile)
            {
                attackTarget = Game1.GetOwnerTarget(owner);
            }
            else
            {
                attackTarget = Game1.GetAttackTarget();
            }
            
            UpdateAction();
            prevHitBox = hitBox;
            // The draw layer is derived from the index, and type 38 is fixed at 0.60.
            zLayer = (float)(0.5 + index / 1000);

            if (actorType == 38) { zLayer = 0.60f; }

            //pinata check///////////////////////////
            if (Game1.makePinata > -1)
            {
                // The request is reset as soon as it is used, so exactly one enemy becomes a
                // pinata per request.
                Game1.makePinata = -1;
                pinata = true;
            }

            ////summon check////////////////////
            if (map.Map.nextSummon != -1)
            {
                // The pending summon becomes this enemy's koTrigger and is cleared, so later
                // spawns do not inherit it.
                koTrigger = map.Map.nextSummon;
                map.Map.nextSummon = -1;
            }
        }
        /// <summary>
        /// Turns the object into a static map piece. _entry and _job are used as the row and column
        /// into map.Map.mapSeg, and texture, source rectangle, hit box and facing are all read from
        /// that segment. prevPosition is set equal to position so that no motion is implied on the
        /// first frame.
        /// </summary>
        public void SetMapType(int _sub, int _team, int _type, Vector2 _pos, int _entry, int _job, int _index)
        {
            subType = _sub;
            eventOrigin = -1;
            team = _team;
            actorType = _type;

            Rebirth();

            prevPosition = _pos;
            position = _pos;

            texture = map.Map.mapSeg[_entry, _job].GetTileSet();
            sourceRect = map.Map.mapSeg[_entry, _job].GetSource();

            // hitOffset keeps the segment hit box's own X and Y, and hitBox is the same rectangle.
            hitOffset = new Vector2((float)map.Map.mapSeg[_entry, _job].GetHitBox().X, (float)map.Map.mapSeg[_entry, _job].GetHitBox().Y);
            hitBox = map.Map.mapSeg[_entry, _job].GetHitBox();

            // The segment's facing flag is inverted into facingLeft.
            facingLeft = !(map.Map.mapSeg[_entry, _job].GetFacing());

            // The centre is half the source size; for example, a 64×32 tile gives (32, 16).
            center = new Vector2(sourceRect.Width / 2, sourceRect.Height / 2);
            AI = 6;//inactive AI
            zLayer = 2;
            index = _index;

            velocity *= 0;
        }
        /// <summary>
        /// Makes the object an invincible, ethereal area whose hit box and attack box are both the
        /// given rectangle. Position moves to the rectangle's centre, so (100, 200, 50, 20) puts it
        /// at (125, 210). Team 11 additionally marks it as a pit.
        /// </summary>
        public void SetHazardBox(Rectangle _hitBox)
        {
            invincible = true;
            ethereal = true;
            wisp = true;
            hitBox = _hitBox;
            attackBox = _hitBox;

            position.X = attackBox.Center.X; position.Y = attackBox.Center.Y;

            if(team == 11){pit = true;}
        }
        /// <summary>
        /// Spawns one object of kind 38 with second argument 15, placed 85 units on the side
        /// opposite the facing, the same offset the CyboPod2 volley uses.
        /// </summary>
        public void SpawnGunner()
        {
            if (facingLeft)
            {
                Game1.GetNewObject(38, 15, new Vector2(position.X + 85, position.Y), team, index, 229, 14, 5);
            }
            else
            {
                Game1.GetNewObject(38, 15, new Vector2(position.X - 85, position.Y), team, index, 229, 14, 5);
            }
        }

        /// <summary>
        /// Single-shot version of CyboPod2. It keeps action 262 and fires one object through
        /// SpawnGunner on frame 42 instead of eight, with the same timing and end frame.
        /// </summary>
        public void CyboPod()
        {
            currentAnimation = 362;

            acting = true;
            currentAction = 262;

            switch (curActionFrame)
            {
                case 0:

                    makeProjectile = false;
                    spinAttack = false;
                    wildDamage = false;

                    attackBounce = false;
                    attackSound = 3;
                    attackPower.X = 0;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 15;
                    attackDamage = 25;
                    attackHoming = false;

                    highAttack = false;

                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = true;
                    DampenAscent();

                    Audio.PlayCue("cyboservo");
                    break;
                case 42:
                    Audio.PlayCue("grenadelauncher");

                    SpawnGunner();
                    break;
                case 58:
                    Audio.PlayCue("cyboservo2");
                    break;

                case 100:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;

                    currentAction = 0; curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// AI job driven by jobFrame. Each call aims at the target position shifted 100 units to
        /// one side, chosen by LeftOfTarget. From jobFrame 18 to 69, horizontal speed moves toward
        /// that point by 0.6% of the gap per call, so a 600-unit gap adds 3.6, and CapVelocity(30)
        /// then applies. holdJump is asserted until jobFrame 90, which is the condition CyboLeap
        /// holds its frame 25 on.
        /// </summary>
        public void CyboLeaping()
        {
            attackPosition = Game1.GetActorPosition(attackTarget);
            if (jobFrame > 17 && jobFrame < 70)
            {
                if(jobFrame < 54)
                {
                    if (LeftOfTarget()) { attackPosition.X -= 100; }
                    else { attackPosition.X += 100; } 
                }
                else
                {
                    if (LeftOfTarget()) { attackPosition.X -= 100; }
                    else { attackPosition.X += 100; } 
                }

                velocity.X += (attackPosition.X - position.X) * 0.006f;

                CapVelocity(30);
            }

            if (jobFrame < 90) { holdJump = true; }
            
            switch (jobFrame)
            {
                case 0:
                    canCancel = true;
                    currentInput.X = 4;
                    FaceTarget();
                    // After FaceTarget, the starting horizontal speed of 15 points away from the
                    // facing: positive when facing left.
                    if (facingLeft) { velocity.X = 15; }
                    else { velocity.X = -15;}
                    break;
                case 100:
                    currentJob = 0;
                    jobFrame = 0;

                    // Ends the job and sets chargeTime from the target's Wild plus POW and from
                    // stage. For example, a value of 20 at stage 1 gives 500 + 200 + 300 = 1000.
                    chargeTime = 500 + Game1.GetActorWildPlusPOW(attackTarget) * 10 + stage * 300;
                    break;
            }
        }
        /// <summary>
        /// AI job that drives CyboPaw. holdDash is asserted on every call, and holdY for jobFrame
        /// below 40; these are the flags CyboPaw checks on frames 44 and 15. During jobFrame 1 to
        /// 19, the object closes 5% of the gap to the position stored on jobFrame 0 per call,
        /// capped at 30. A 400-unit gap adds 20 per call.
        /// </summary>
        public void CyboPawing()
        {
            holdDash = true;
            if (jobFrame < 40) { holdY = true; }

            if (jobFrame < 20 && jobFrame > 0)
            { 
                velocity.X += (attackPosition.X - position.X) * 0.05f;
                CapVelocity(30);
                FaceTarget();
                SparkTest(220, 5);
            }
            
            // Only when the action sits on frame 19, which CyboPaw's loop back to frame 18 passes
            // through, and jobFrame is 40 to 79, it lunges by half the gap to the target's current
            // position, capped at 15.
            if(curActionFrame == 19 && jobFrame > 39 && jobFrame < 80)
            { 
                velocity.X += (Game1.GetActorPosition(attackTarget).X - position.X) * 0.5f;
                CapVelocity(15);
                FaceTarget();
            }

            switch (jobFrame)
            {
                case 0:
                    FaceTarget();
                    attackPosition = Game1.GetActorPosition(attackTarget);
                    canCancel = true;
                    currentInput.X = 5;

                    Audio.PlayCue("cyboquip");
                    break;
                case 110:
                    currentJob = 0;
                    jobFrame = 0;

                    // Same recharge formula as the leaping job, with a base of 100 and 100 per
                    // stage; for example, 20 at stage 1 gives 100 + 200 + 100 = 400.
                    chargeTime = 100 + Game1.GetActorWildPlusPOW(attackTarget) * 10 + stage * 100;
                    break;
            }
        }
        /// <summary>
        /// Swipe attack that keeps action 266 and widens the box by 40. It holds on frame 15 while
        /// holdY is set, lands three one-frame hits on frames 29, 31 and 33, and may loop back from
        /// frame 44 to frame 18 while holdDash is set. It ends on frame 60.
        /// </summary>
        public void CyboPaw()
        {
            currentAnimation = 366;

            acting = true;
            currentAction = 266;
            boxAdjuster.X = 40;

            switch (curActionFrame)
            {
                case 0:

                    makeProjectile = false;
                    spinAttack = false;
                    wildDamage = false;

                    attackBounce = false;
                    attackSound = 3;
                    attackPower.X = 9;
                    attackPower.Y = -3;
                    spinAttack = true;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 1;
                    attackDamage = 10;
                    attackStun = 20;
                    attackHoming = false;

                    highAttack = true;

                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = false;
                    DampenAscent();

                    attackSound = 6;
                    attackSpark = 6;
                    break;

                case 8:
                    Audio.PlayCue("cyboservo2");
                    break;

                case 15:
                    if (holdY)
                    {
                        curActionFrame--; currentFrame--;
                        
                    }
                    break;
                case 19:
                    Audio.PlayCue("cyboservo");
                    break;

                // Calling NewRegistry before each of the three hits sets up each one separately,
                // and each does 15 instead of the 10 set on frame 0.
                case 29: NewRegistry();
                    hitActive = true;
                    attackDamage = 15;
                    break;
                case 30: hitActive = false; 
                    break;
                case 31: NewRegistry();
                    hitActive = true;
                    attackDamage = 15;
                    break;
                case 32: hitActive = false;
                    break;
                case 33: NewRegistry();
                    hitActive = true;
                    attackDamage = 15;
                    break;
                case 34: hitActive = false;
                    break;
                
                case 44:
                    // Setting both counters to 18 replays the swipe sequence, including all three
                    // hits, for as long as holdDash stays set.
                    if (holdDash) { curActionFrame = 18; currentFrame = 18; }
                    else
                    {
                        break;
                    }
                    break;
                case 45: Audio.PlayCue("cyboservo2");
                    break;
                case 60:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;

                    currentAction = 0; curActionFrame = 0;
                    break;

            }
        }
        /// <summary>
        /// Leaping slam that keeps action 265. It launches upward on frame 16, tilts while airborne
        /// on frames 21 to 27 and can hover on frame 25. It lands with HeavyLanding on frame 33 and
        /// ends on frame 81.
        /// </summary>
        public void CyboLeap()
        {
            NewImage(5);

            currentAnimation = 365;

            if(curActionFrame > 20 && curActionFrame < 28)
            {
                // The tilt grows by 0.013 per call, so seven calls give about 0.091. Holding on
                // frame 25 keeps it growing. Outside this window rotation snaps back to 0.
                if (facingLeft) { rotation -= 0.013f; }
                else { rotation += 0.013f; }

                // Once arial is false inside the window, the script skips straight to the landing
                // frame 33.
                if (arial == false) { curActionFrame = 33; currentFrame = 33;}
            }
            else { rotation = 0; }
            
            
            acting = true;
            currentAction = 265;
            boxAdjuster = new Vector2(50, -5);
            boxPusher = new Vector2(0, -20);

            switch (curActionFrame)
            {
                case 0:

                    makeProjectile = false;
                    spinAttack = false;
                    wildDamage = false;

                    attackBounce = false;
                    attackSound = 3;
                    attackPower.X = 5;
                    attackPower.Y = 20;
                    NewRegistry();

                    hitConfirm = false;
                    hitPause = 5;
                    // Damage is 150, far above the 10 to 25 used by the other attacks here.
                    attackDamage = 150;
                    attackHoming = false;

                    highAttack = false;

                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }

                    ignoreGravity = false;
                    DampenAscent();

                    attackStun = 60;

                    spinAttack = true; attackBounce = true;
                    Audio.PlayCue("cyboquip");
                    break;
                case 6:
                    Audio.PlayCue("cyboservo");
                    break;
                case 16: velocity.Y = -30;
                    Audio.PlayCue("cyboservo2");
                    break;

                case 25:
                    // While holdJump is set, the script stays on frame 25. Once skillTimer passes
                    // 50, each held call also adds 8 to downward speed.
                    if(holdJump)
                    {
                        curActionFrame--; currentFrame--;
                        if(skillTimer > 50){velocity.Y += 8;}
                    }
                    // The hitbox turns on only when falling faster than 10. Frame 34 turns it off
                    // again.
                    if(velocity.Y > 10){hitActive = true;}
                    break;
                case 33: HeavyLanding();
                    SparkTest(220, 40);
                    break;
                case 34: hitActive = false;
                    break;
                case 46: Audio.PlayCue("cyboservo2");
                    break;

                case 81:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;

                    currentAction = 0; curActionFrame = 0;
                    break;

            }
        }
    }
}
