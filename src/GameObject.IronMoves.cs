/*
 * Per-frame routines for one fighter's moves, its AI jobs and the orb, flame and bolt objects it
 * spawns, all working on the shared fields of the partial GameObject class. Each attack method
 * switches on curActionFrame. On frame 0 it loads the attack's stats, such as damage, stun,
 * knockback (attackPower) and hit pause, and sets currentAction and currentAnimation. Later frames
 * switch hitActive on and off to open and close the hit window, and a last frame sets
 * curActionFrame and currentAction back to 0 to end the move. The AI job methods switch on
 * jobFrame and press inputs as a controller would, through currentInput, leftStickX/Y and the hold
 * flags, then set currentJob to 0 to hand control back. The spawned-object routines are timed by
 * curActionFrame or skillTimer and remove themselves with Death().
 */
using System;
using System.IO.Ports;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SpriteSheetRuntime;


namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Lunging punch. On frames 4 to 11 the stick adds 1.6 times the normal move acceleration
        /// to velocity.X. With leftStickX at 1 and a moveRate of 2, each of those eight frames adds
        /// 3.2.
        /// </summary>
        public void IronPunch()
        {
            if (curActionFrame > 3 && curActionFrame < 12)
            {
                velocity.X += leftStickX * moveRate * 1.6f;
            }
            // hitConfirm is cleared on frame 0, so only a hit landed by this swing lets the move
            // be cancelled. After that, canCancel is set again on every remaining frame.
            if (hitConfirm)
            {
                canCancel = true;
            }
            switch (curActionFrame)
            {
                case 0:
                    // Both flags are cleared before anything else, so a confirm carried over from
                    // the previous action cannot make this one cancellable.
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 162;
                    currentAnimation = 47;
                    
                    currentFrame = 0;
                    attackStun = 40;
                    attackDamage = 50;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = true;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 15;
                    attackPower.Y = 7;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 15;
                    // The 0.05 dead zone lets a nearly centred stick keep the current facing.
                    // Facing is only read at startup, so the punch cannot turn around mid-swing.
                    if(leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if(leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    break;
                case 3:
                    Audio.PlayCue("ironattack2");
                    break;
                case 7:
                    // Holding dash when the hitbox is about to open changes the knockback from
                    // (15, 7) to (25, -7) and lengthens the hit pause to 21. Negative Y is upward
                    // here, as in the jump impulses elsewhere in this file.
                    if(holdDash)
                    {
                        hitPause = 21;
                        attackPower.X = 25;
                        attackPower.Y = -7;
                    }
                    break;
                case 8:
                    // The hit window covers frames 8 to 11; frame 12 closes it.
                    hitActive = true;
                    break;
                case 12:
                    hitActive = false;
                    break;
                    
                // Frame 25 ends the punch by zeroing both the frame counter and the action.
                case 25:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
                     
            }
        }
        /// <summary>
        /// Dashing spin attack whose travel comes from the stick position recorded on frame 0, not
        /// from live input.
        /// </summary>
        public void IronReverse()
        {
            if (hitConfirm)
            {
                canCancel = true;
            }
            // hitQuantity is forced to 1 on every frame, not just at setup.
            hitQuantity = 1;
            if(curActionFrame > 6 && curActionFrame < 16)
            {
                // Assigning, not adding, makes the dash speed fixed. A stick at 0.5 on frame 0
                // gives 11 per frame for frames 7 to 15, while a centred stick gives no travel at
                // all.
                velocity.X = storedVelocity.X * 22.0f;
            }
            if(curActionFrame > 10 && curActionFrame < 28)
            {
                // Two sparks per frame on frames 11 to 27, which overlaps both the dash and the
                // hit window.
                NewSpark(154);
                NewSpark(154);
            }
            switch (curActionFrame)
            {
                case 0:

                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 158;
                    currentAnimation = 53;
                    
                    currentFrame = 0;
                    attackStun = 50;
                    attackDamage = 15;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 21.0f;
                    attackPower.Y = -15.0f;
                    acting = true;
                    hitPause = 20;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    // The stick X recorded here is what drives the dash speed above.
                    storedVelocity.X = leftStickX;
                    break;

                case 11:
                    // Stepping both counters back one each frame that B is held keeps the move on
                    // frame 11. Frame 11 lies inside the dash and spark ranges, so holding B
                    // extends the dash before the hitbox ever opens at 16.
                    if (holdB)
                    {
                        curActionFrame -= 1;
                        currentFrame -= 1;
                    }
                    break;
                case 16:
                    // Hit window from frame 16 through 23.
                    hitActive = true;
                    break;
                case 24:
                    hitActive = false;
                    break;
 
                // Recovery runs until frame 47, which ends the action.
                case 47:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;


            }
        }
        /// <summary>
        /// Tackle that can be steered on both axes during its first 15 frames.
        /// </summary>
        public void IronTackle()
        { 
            if(hitConfirm)
            {
                canCancel = true;
            }
            if(curActionFrame < 15)
            {
                // The vertical term is negated because stick-up is positive while screen-up is
                // negative Y. It is also scaled by 1.5, so with moveRate 2 and the stick fully up,
                // velocity.Y gains -3 per frame.
                velocity.X += leftStickX * moveRate;
                velocity.Y += leftStickY * -moveRate * 1.5f;
            }
            if(curActionFrame > 20 && curActionFrame < 38)
            {
                // From frame 21 to 37 the animation frame steps back one each tick while the
                // action frame keeps counting. This holds a single pose through most of the
                // recovery before frame 48 ends the move.
                currentFrame -= 1;
            }
            hitQuantity = 1;
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 166;
                    currentAnimation = 51;
                    
                    currentFrame = 0;
                    attackStun = 50;
                    attackDamage = 15;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 15.0f;
                    attackPower.Y = -15.0f;
                    acting = true;
                    hitPause = 20;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    break;

                case 8:
                    // The hit window covers frames 8 to 19, so it starts while the stick can still
                    // steer the tackle.
                    hitActive = true;
                    break;
                
                case 20:
                    hitActive = false;
                    break;


                // Frame 48 returns the fighter to no action.
                case 48:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;


            }

        }
        /// <summary>
        /// Overhead pound that can be charged by holding Y and can spawn an extra object when X is
        /// held at impact.
        /// </summary>
        public void IronPound()
        {
            if(hitConfirm)
            {
                canCancel = true;
            }
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 163;
                    currentAnimation = 48;
                    
                    currentFrame = 0;
                    attackStun = 30;
                    attackDamage = 30;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 4;
                    attackPower.Y = 15;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 8;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    Audio.PlayCue("ironquip2");
                     

                    break;
                case 4:
                    // Holding Y pins the move at frame 4 by stepping both counters back, so the
                    // wind-up lasts as long as the button is held.
                    if (holdY)
                    {
                        currentFrame -= 1;
                        curActionFrame -= 1;
                    }
                   
                    break;
                case 5:
                    Audio.PlayCue("ironattack2");
                    break;
                case 8:
                    // When airborne with stepDown below 1, this break leaves the switch and skips
                    // HeavyLanding. It runs only on the ground or when stepDown is at least 1.
                    if(arial)
                    {
                        if(stepDown < 1)
                        {
                            break;
                        }
                    }
                    HeavyLanding();
                    break;
                case 9:

                    // With X held, object type 35 is spawned 40 units below this fighter on the
                    // same team, with this object's index passed in. The hitbox opens on this
                    // frame either way.
                    if(holdX)
                    {
                        Game1.GetNewObject(35, 0, new Vector2(position.X, position.Y + 40), team, index, 0, 0, 0, -1);
                        Audio.PlayCue("slam");
                        Audio.PlayCue("slam2");
                    }
                    hitActive = true;
                    break;
                case 12:
                    // Hit window is frames 9 to 11.
                    hitActive = false;
                    break;

                // Frame 35 ends the pound.
                case 35:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;


            }
        }  
        /// <summary>
        /// Leaves storedVelocity as the raw, unnormalised offset from this object to the absolute
        /// point attackPosition.
        /// </summary>
        public void SeekPosition()
        {
            storedVelocity = attackPosition - position;
        }
        public void SeekTarget()
        {
            // Unlike SeekPosition, attackPosition is used here as an offset added to the target's
            // position. GetTargetDistance is then refreshed, which IronSideTargetDash depends on.
            storedVelocity = (Game1.GetActorPosition(attackTarget) + attackPosition) - position;
            GetTargetDistance();
        }
        public void TargetVelocity()
        {
            // Raw offset to the target's position. OrbAct calls this before ElectroOrb or
            // OrbGunner1 for subTypes 4 to 12.
            storedVelocity = (Game1.GetActorPosition(attackTarget)) - position;
        }
        /// <summary>
        /// Falling bomb that waits until it is grounded, counts a fuse, explodes once, and removes
        /// itself.
        /// </summary>
        public void PeesplosionAct()
        {
            // Fuse sparks from frame 3 to 37. Because frame 2 holds while airborne, the fuse only
            // starts after landing.
            if (curActionFrame > 2 && curActionFrame < 38)
            {
                SparkTest(178, 9);
            }
            // An extra spark on each frame the hitbox is open.
            if (hitActive == true)
            {
                NewSpark(18);
            } 
            if (curActionFrame == 0)
            {
                // Setup copies the owner's velocity into storedVelocity. It also sets a very large
                // hitQuantity with 200 damage, 80 stun and a straight-up knockback of -30.
                ResetAttributes();
                currentAnimation = 239;
                invincible = true;
                ethereal = false;
                wisp = true;
                ignoreFriction = false;
                ignoreGravity = false;
                velocity *= 0;
                loopAnimation = true;
                storedVelocity = Game1.GetActorVelocity(owner);
                
                powerAttack = true;
                attackBounce = true;
                attackPower.X = 0;
                attackPower.Y = -30;
                attackDamage = 200;
                attackSound = 3;
                attackSpark = 3;
                attackStun = 80;
                hitActive = false;
                hitPause = 0;
                NewRegistry();
                hitQuantity = 1000;
                currentAction = 227;
                projectile = false;
                arial = false;
                stepDown = 0;


            }
            // Written every frame after setup, so the velocity *= 0 at setup only matters for X
            // and the object always falls at 20 per frame.
            velocity.Y = 20;
             
            switch (curActionFrame)
            {
                 
                case 2:
                    // Stepping curActionFrame back keeps the object on frame 2 while airborne with
                    // stepDown below 1. The explosion timing therefore counts from touchdown.
                    if (arial)
                    {
                        if (stepDown < 1)
                        {
                            curActionFrame -= 1;
                            break;
                        }
                    }
                    break;
                // The blast hitbox is live on frames 38 to 41, with one explosion cue and spark
                // when it opens.
                case 38:
                     
                    hitActive = true;
                    Audio.PlayCue("explosion2");
                    NewSpark(177);
                    break;
                case 42:
                    hitActive = false;
                    break;
                // Follow-up explosion cues at frames 45, 48 and 52, and a last one at 57 just
                // before removal.
                case 45:
                    Audio.PlayCue("explosion1");
                    break;
                case 48:
                    Audio.PlayCue("explosion1");
                    break;
                case 52:
                    Audio.PlayCue("explosion1");
                    break;
                case 57:
                    Audio.PlayCue("explosion1");
                    Death();
                    break;
            }
        }

        /// <summary>
        /// Orb behaviour: a launch and wait phase, then homing, then a stationary damage pulse once
        /// skillTimer passes 120.
        /// </summary>
        public void ElectroOrb()
        {
            // subType 13 and above float from the start, and they skip the random launch below.
            if(subType > 12)
            {
                ignoreGravity = true;
            }
            if(curActionFrame == 0 && subType < 13)
            {
                // Launch spread: X is drawn between -13 and 13, and Y between -7 and -5 is then
                // multiplied by 3 to 6. Y therefore ends up roughly between -42 and -15, a strong
                // upward toss.
                velocity = Rand.GetRandomVector2(-13, 13, -7, -5);
                velocity.Y *= Rand.GetRandomFloat(3, 6);
                
            }
            ignoreCamera = true;
            
            // Active phase: the orb holds still, keeps its hitbox live, cannot be dodged and sets
            // armorReduction to 1.
            if (skillTimer > 120)
            {
                ignoreGravity = true;
                attackPower.X  = 10;
                attackPower.Y = -10;
                attackDamage = 20;
                attackSound = 3;
                attackSpark = 2;
                attackStun = 10;
                cantDodge = true;
                hitActive = true;
                boxAdjuster = new Vector2(20, 20);
                rotation = 0;
                velocity.X += leftStickX;
                velocity.Y -= leftStickY;
                velocity *= 0;
                // Every 12 ticks the hit registry and dodgeCounter are reset and hitQuantity is
                // set to 1, so a target standing in it takes a hit about every 12 ticks.
                if(skillTimer % 12 == 0)
                {
                    NewRegistry();
                    dodgeCounter = 0;
                    hitActive = true;
                    hitQuantity = 1;
                    attackSpark = 3;
                    hitPause = 5;
                }
                armorReduction = 1;
                // The two spark types alternate at ticks 0 and 3 of each 6-tick cycle.
                if(skillTimer % 6 == 0)
                {
                    NewSpark(223);
                }
                if(skillTimer % 6 == 3)
                {
                    NewSpark(224);
                }
                
            }
            else
            {
                // Before tick 120 the orb deals no armor reduction, and low subTypes fall under
                // gravity.
                armorReduction = 0;
                if (subType < 13)
                {
                    ignoreGravity = false;
                }
                // After tick 54 the orb closes 5 percent of the gap to attackPosition each frame.
                // At 200 units away it moves 10 that frame, then 9.5, and so on.
                if(skillTimer > 54)
                {
                    velocity = (attackPosition - position) *0.05f;
                    ignoreFriction = false;
                }
            }
                
        }
        public void OrbDartGun()
        {

        }
        /// <summary>
        /// Mobile gunner orb that repositions near the target and fires bursts in a loop that
        /// skillTimer drives between 120 and 270.
        /// </summary>
        public void OrbGunner2()
        {
            if(curActionFrame == 0)
            {
                // Same random upward launch as ElectroOrb, but applied to every subType that
                // reaches this method.
                velocity = Rand.GetRandomVector2(-13, 13, -7, -5);
                velocity.Y *= Rand.GetRandomFloat(3, 6);
                ignoreGravity = false;
            }
            GetFaceTargetRotation();
            ignoreCamera = true;

            if (skillTimer > 120)
            {
                // At tick 180 a new perch is chosen 300 units either side of the target and 50 to
                // 100 above it.
                if (skillTimer == 180)
                {
                    ignoreFriction = false;
                    ignoreGravity = true;
                    attackPosition = Game1.GetActorPosition(attackTarget);
                    attackPosition += Rand.GetRandomVector2(-300, 300, -100, -50);
                    NewSpark(202);
                }
                // Afterimages on even ticks while flying to the perch, ticks 181 to 239.
                if(skillTimer > 180 && skillTimer < 240)
                {
                    if(skillTimer % 2 == 0)
                    {
                        NewImage(5);
                    }
                }
                // Moves 10 percent of the remaining gap per frame, capped at 12. A 400-unit gap
                // gives 40, clamped to 12.
                velocity = (attackPosition - position) * 0.1f;
                CapVelocity(12);
                ignoreGravity = true;
                attackPower.X = 15;
                attackPower.Y = -15;
                attackDamage = 10;
                attackSound = 3;
                attackSpark = 2;
                attackStun = 30;
                cantDodge = true;
                hitActive = false;
                boxAdjuster = new Vector2(20, 20);
                
                ignoreGravity = true;
                // Fires when skillTimer is below 260 and divisible by 5, which means ticks 245,
                // 250 and 255, three shots per lap.
                if (skillTimer > 240)
                {
                    if(skillTimer < 260 && skillTimer % 5 == 0)
                    {
                        // The stick is set to the unit direction to the target, with Y flipped to
                        // stick convention. Adding the difference is the same as assigning. Object
                        // type 27 is then spawned at the orb's position, and it can read that
                        // stick.
                        storedVelocity = (Game1.GetActorPosition(attackTarget) - position) * 0.05f;
                        storedVelocity.Normalize();
                        leftStickX += storedVelocity.X - leftStickX;
                        leftStickY += storedVelocity.Y - leftStickY;
                        leftStickY *= -1;
                        Audio.PlayCue("gun2");
                        NewSpark(122);
                        Game1.GetNewObject(27, 0, position, team, index, 0, 0, 0, -1);

                    }
                    // Resetting to 120 repeats the lap: the orb reaches 180 again, picks a new
                    // perch and fires another burst.
                    if (skillTimer > 270)
                    {
                        skillTimer = 120;
                    }
                }
                armorReduction = 1;

            }
        }
        /// <summary>
        /// Stationary gunner orb. It has the same wait and home phase as ElectroOrb and fires from
        /// a fixed spot in a loop of 120 to 270.
        /// </summary>
        public void OrbGunner1()
        {
            if (subType > 12)
            {
                ignoreGravity = true;
            }
            if (curActionFrame == 0 && subType < 13)
            {
                velocity = Rand.GetRandomVector2(-13, 13, -7, -5);
                velocity.Y *= Rand.GetRandomFloat(3, 6);

            }
            ignoreCamera = true;

            if (skillTimer > 120)
            {
                if(skillTimer == 180)
                {
                    NewSpark(202);
                }
                ignoreGravity = true;
                attackPower.X = 15;
                attackPower.Y = -15;
                attackDamage = 10;
                attackSound = 3;
                attackSpark = 2;
                attackStun = 30;
                cantDodge = true;
                hitActive = false;
                boxAdjuster = new Vector2(20, 20);
                
                // The orb holds still while active and only aims by stick direction.
                velocity *= 0;
                if (skillTimer > 240)
                {
                    // Shots land on every fifth tick from 245 to 270, which is six shots, before
                    // the reset at 271.
                    if(skillTimer % 5 == 0)
                    {
                        storedVelocity = (Game1.GetActorPosition(attackTarget) - position) * 0.05f;
                        storedVelocity.Normalize();
                        leftStickX += storedVelocity.X - leftStickX;
                        leftStickY += storedVelocity.Y - leftStickY;
                        leftStickY *= -1;
                        Audio.PlayCue("gun2");
                        NewSpark(122);
                        Game1.GetNewObject(27, 0, position, team, index, 0, 0, 0, -1);

                    }
                    if(skillTimer > 270)
                    {
                        skillTimer = 120;
                    }
                }
                armorReduction = 1;
            }
            else
            {
                armorReduction = 0;
                if (subType < 13)
                {
                    ignoreGravity = false;
                }
                // subType 13 and above home toward attackPosition right away instead of waiting
                // for tick 54.
                if (skillTimer > 54 || subType > 12)
                {
                    velocity = (attackPosition - position) * 0.05f;
                    ignoreFriction = false;
                }
            }

        }

        /// <summary>
        /// Per-frame driver for orb objects. It sets them up, turns them toward their motion, and
        /// hands off to one behaviour chosen by subType.
        /// </summary>
        public void OrbAct()
        {
            // The attack box is copied from the hit box each frame, so the orb hurts with its
            // whole body.
            attackBox = hitBox;
            if (curActionFrame == 0)
            {
                ResetAttributes();
                currentAnimation = 199;
                invincible = false;
                ethereal = false;
                wisp = true;
                ignoreFriction = true;
                ignoreGravity = true;
                loopAnimation = true;
                powerAttack = false;
                attackBounce = false;
                hitActive = false;
                powerAttack = true;
                highAttack = false;
                attackBounce = true;
                spinAttack = false;
                variaSmash = true;
                // skillTimer starts at 0 here. The behaviour methods compare it against 54, 120,
                // 180, 240 and 270.
                skillTimer = 0;
            }
            // On frame 10, subType 13 and above jump straight to tick 180, which is already the
            // active phase. subType 15 is then set back to 75, so it still waits until 120.
            if(curActionFrame == 10)
            {
                if(subType > 12)
                {
                    skillTimer = 180;
                }
                if(subType == 15)
                {
                    skillTimer = 75;
                }
            }
            FaceTarget();
            // Heading angle from storedVelocity: acos(-y / length) minus 1.57. Moving right (1, 0)
            // gives about 0, straight up (0, -1) gives -1.57 and straight down (0, 1) gives about
            // 1.57. The sign flips when X is negative.
            storeRot = (float)(Math.Acos(-1.0f * storedVelocity.Y / (Math.Sqrt(((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y))))));
                    storeRot -= 1.57f;
                    if (storedVelocity.X < 0)
                    {
                        storeRot *= -1.0f;
                    }

                    // Eases rotation 5 percent of the way toward the heading each frame. This uses
                    // storedVelocity as it stood before this frame's TargetVelocity or gunner
                    // update.
                    rotation += (storeRot - rotation) * 0.05f;
            // subType 4 runs OrbGunner1 and 5 to 12 run ElectroOrb, both after aiming
            // storedVelocity at the target. subType 13 runs ElectroOrb, 14 runs OrbGunner1 and 15
            // runs OrbGunner2. Other subTypes only turn and face.
            if (subType > 3 && subType < 13)
            {
                TargetVelocity();
                

                if (subType == 4)
                {
                    OrbGunner1();
                }
                if (subType > 4)
                {
                    ElectroOrb();
                }
                

            }
            if (subType == 13)
            {
                ElectroOrb();
            }
            if (subType == 14)
            {
                OrbGunner1();
            }
            if(subType == 15)
            {
                OrbGunner2();
            }
        }
        /// <summary>
        /// Short-lived projectile that moves at a fixed velocity and removes itself after about 49
        /// frames.
        /// </summary>
        public void PeeLaserAct()
        {
            if (curActionFrame == 0)
            {
                ResetAttributes();
                currentAnimation = 63;
                invincible = true;
                ethereal = false;
                wisp = true;
                ignoreFriction = true;
                ignoreGravity = false;
                velocity *= 0;
                loopAnimation = true;
                storedVelocity = Game1.GetActorVelocity(owner);
                powerAttack = false;
                attackBounce = false;
                attackPower.X = 0;
                attackPower.Y = -15;
                attackDamage = 30;
                attackSound = 9;
                attackSpark = 2;
                attackStun = 30;
                hitActive = false;
            }
            // Both velocity components are overwritten every frame after setup: 33 left and 20
            // down, whatever the facing or owner motion.
            velocity.Y = 20;
            SparkTest(172, 5);
            velocity.X = -33;

            // Using >= rather than == still ends the object if frame 49 itself is passed over.
            if (curActionFrame >= 49)
            {
                Death();
            }
        }
        /// <summary>
        /// Bolt fired along the owner's stick. It hits repeatedly until it connects, then slows
        /// down and expires.
        /// </summary>
        public void FireboltAct()
        {
            boxAdjuster = new Vector2(20, 20);
            if (curActionFrame == 0)
            {
                ResetAttributes();
                currentAnimation = 209;
                invincible = true;
                ethereal = false;
                wisp = true;
                ignoreFriction = true;
                ignoreGravity = true;
                velocity *= 0;
                loopAnimation = true;
                // Initial velocity is the owner's stick times 20, with Y negated, plus up to 4 of
                // random vertical jitter, and X is then scaled by 0.85. A stick held fully right
                // gives X = 17.
                velocity.X = Game1.GetActorLeftStickX(owner);
                velocity.Y = -Game1.GetActorLeftStickY(owner);
                velocity *= 20;
                velocity.Y += Rand.GetRandomFloat(-4, 4);
                powerAttack = false;
                attackBounce = false;
                attackPower.X = 0;
                attackPower.Y = -15;
                attackDamage = 20;
                attackSound = 9;
                attackSpark = 2;
                attackStun = 30;
                hitBounce = true;
                hitActive = true;
                hitConfirm = false;
                NewRegistry();
                velocity.X *= 0.85f;
                projectile = true;
            }
            
            // The team is forced to 1 on every frame, whatever the spawner passed in.
            team = 1;
            hitQuantity = 1;
            NewSpark(176);
           // Every 6 frames the registry and dodgeCounter are reset, so a target still in contact
           // can be hit again.
           if(curActionFrame % 6 == 0)
            {
                NewRegistry();
                dodgeCounter = 0;
            }
            // A confirmed hit jumps the bolt ahead to frame 170, skipping the rest of its flight.
            if(hitConfirm)
            {
                if(curActionFrame < 170)
                {
                    curActionFrame = 170;
                }
            }
           // Past frame 170 the hitbox is off and speed decays by 10 percent per frame, so 17
           // becomes about 15.3 and then 13.8.
           if(curActionFrame > 170)
            {
                hitActive = false;
                velocity *= 0.9f;
            }
          // Lifetime depends on subType: below 5 the bolt ends at frame 200, otherwise at 300.
          if(curActionFrame >= 200)
            {
                if(subType < 5)
                {
                    Death();
                }
               
            }
          if(curActionFrame >= 300)
            {
                if(subType > 4)
                {
                    Death();
                }
            }
          if(curActionFrame >= 400)
            {
                Death();
            }
        }

        /// <summary>
        /// Lingering flame that hits on a 12-frame cycle and lasts as long as its owner stays
        /// alive.
        /// </summary>
        public void FlameAct()
        {
            // These stats and currentJob are reapplied every frame, so later changes from
            // elsewhere do not persist past one tick.
            hitQuantity = 1;
            invincible = true;
            hitBounce = false;
            attackDamage = 20;
            ignoreHazards = false;
            currentJob = 14;
            if(curActionFrame == 0)
            {
                projectile = true;
                currentAnimation = 259;
                invincible = true;
                ethereal = false;
                wisp = false;
                ignoreFriction = true;
                ignoreGravity = false;
                velocity *= 0;
                loopAnimation = true;
                storedVelocity = Game1.GetActorVelocity(owner);
                powerAttack = false;
                attackBounce = false;
                attackPower.X = 0;
                attackPower.Y = -15;
                attackSound = 9;
                attackSpark = 1;
                attackStun = 20;
                cantDodge = true;
                hitActive = true;
                ignoreHazards = true;
                if(Game1.GetActorType(owner) == 49)
                {
                    hitActive = true;
                    ignoreGravity = true;
                    ignoreGravity = false;
                }
                // subType 1 is scattered in a random direction up to 10 per axis and lets gravity
                // and friction act on it.
                if(subType == 1)
                {
                    velocity = Rand.GetRandomVector2(-10, 10, -10, 10);
                    ignoreGravity = false;
                    ignoreFriction = false;
                }
                // When the owner's type is 41, the frame counter jumps ahead by 1700. Only the
                // modulo checks below read it later.
                if(Game1.GetActorType(owner) == 41)
                {
                    curActionFrame += 1700;
                }
            }
            if(curActionFrame % 3 == 0)
            {
                NewSpark(172);
            }
            // Every 12 frames the flame gets a fresh hit registry, so it can hit the same target
            // about every 12 frames.
            if(curActionFrame % 12 == 0)
            {
                NewRegistry();
                hitQuantity = 1;
            }
           
            // No frame limit ends the flame here; it ends only when the owner's health drops to 0
            // or below.
            if(Game1.GetActorHealth(owner) <= 0)
            {
                Death();
            }
        }    
        public void FaceTarget()
        {
            // When the X positions are equal the else branch runs, so a tie faces left.
            if(Game1.GetActorPosition(attackTarget).X > position.X)
            {
                facingLeft = false;
            }
            else
            {
                facingLeft = true;
            }
        }
        public void FacePosition()
        {
            // Same tie rule as FaceTarget, but measured against the fixed point attackPosition.
            if (attackPosition.X > position.X)
            {
                facingLeft = false;
            }
            else
            {
                facingLeft = true;
            }
        }
        /// <summary>
        /// AI job: a straight dash toward the current facing, followed by a second input and a
        /// random choice to end or repeat.
        /// </summary>
        public void IronSideDashStraight()
        {
            switch (jobFrame)
            {
                case 1:
                    currentInput.X = 7;
                    FaceTarget();
                    break;
                case 18:
                    currentInput.X = 2;
                    currentInput.Y = 6;
                    FaceTarget();
                    break;
                case 40:
                    
                    // Whatever the roll, jobFrame goes back to 0. Any roll other than 0 also
                    // clears currentJob, so only a roll of 0 repeats the dash.
                    if(Rand.GetRandomInt(0, 3) != 0)
                    {
                        currentJob = 0;
                    }
                    jobFrame = 0;
                    break;
                 
            }

            // R is held for the first 17 job frames, covering the input pressed at frame 1.
            if (jobFrame < 18)
            {
                holdR = true;
            }
            // The stick is pushed fully toward the facing every frame. FaceTarget at frames 1 and
            // 18 can flip it.
            if (facingLeft)
            {
                leftStickX = -1;
            }
            else
            {
                leftStickX = 1;
            }
        }
        public bool targetLeft()
        {
            // Strict less-than, so a target at the same X counts as being on the right.
            if (Game1.GetActorPosition(attackTarget).X < position.X)
            {
                return true;
            }
            else
            {

                return false;
            }
        }
        /// <summary>
        /// AI job that records which side the target is on, waits, then presses an attack input,
        /// jumping as well if the target is well above.
        /// </summary>
        public void IronSideGuardCancel()
        {
            // From frame 29 onward StickTarget runs every frame until the job ends at 50.
            if (jobFrame > 28)
            {
                StickTarget();
            }
            switch (jobFrame)
            {
                case 0:
                    // jobFlag holds -1 for a target on the left and 1 for the right. It is
                    // recorded once at the start of the job.
                    if (targetLeft())
                    {
                        jobFlag = -1;
                    }
                    else
                    {
                        jobFlag = 1;
                    }
                    FaceTarget();
                    break;

                case 28:
                    invincible = false;
                    FaceTarget();
                    // Screen Y grows downward, so this checks whether the target is more than 100
                    // units above. In that case the same input is paired with an upward impulse of
                    // -14.
                    if (Game1.GetActorPosition(attackTarget).Y < position.Y - 100)
                    {
                        currentInput.X = 2;
                        currentInput.Y = 3;
                        velocity.Y = -14;
                    }
                    else
                    {
                        currentInput.X = 2;
                        currentInput.Y = 3;
                    }
                    break;
                case 50:
                    currentJob = 0;
                    jobFrame = 0;
                    // Ending the job also sets chargeTime to 500.
                    chargeTime = 500;
                    break;
                case 45:
                    break;
            }
        }
        /// <summary>
        /// AI job: hop and attack, then press a follow-up on hit or after a delay, then pick the
        /// next combo at frame 100.
        /// </summary>
        public void IronSideDemonKick()
        {
            if (jobFrame < 25)
            {
                // An assault image is produced each frame for the first 24 job frames.
                Game1.GetAssaultImage(index, 0);
            }
            switch (jobFrame)
            {
                case 1:
                    canCancel = true;
                    currentInput.X = 4;
                    FaceTarget();
                    
                    break;
                case 4:
                    velocity.Y = -14;
                    break;
                case 25:
                    canCancel = true;
                    currentInput.X = 1;
                    currentInput.Y = 2;
                    FaceTarget();
                    break;
                case 26:
                    break;
                case 100:
                    // The target distance is refreshed before GetIronCombo picks what comes next.
                    GetTargetDistance();
                    currentJob = 0;
                    jobFrame = 0;
                    GetIronCombo();
                    break;
            }
            // The follow-up input is suppressed while currentAction is 175, the value IronBike
            // sets, after frame 74 and for subTypes 0 and 3.
            if(currentAction != 175 && jobFrame < 75 && subType != 0 && subType != 3)
            {
                // The follow-up is pressed on a confirmed hit, or unconditionally from frame 57,
                // and it is re-pressed each frame until frame 74.
                if(hitConfirm || jobFrame > 56)
                {
                    canCancel = true;
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 8;
                }
            }
            if(acting == false)
            {
                FaceTarget();
            }

        }
        /// <summary>
        /// AI job that dashes at a point offset from the target and hands over to queuedJob on
        /// arrival, timeout or stall.
        /// </summary>
        public void IronSideTargetDash()
        {
            // targetDistance here is the value from the previous frame, since SeekTarget refreshes
            // it only further down. The job ends within 20 units or after 80 frames.
            if (targetDistance < 20.0f || jobFrame > 80)
            {
                currentJob = queuedJob;
                jobFrame = 0;
                velocity *= 0;
                
            }
            else
            {
                // After frame 20, a travel distance under 10 counts as stalled and ends the dash
                // early.
                if(GetTravelDistance() < 10 && jobFrame > 20)
                {
                    currentJob = queuedJob;
                    jobFrame = 0;
                    velocity *= 0;
                    
                }
                else
                {
                    SmashDust();
                    Game1.GetAssaultImage(index, 0);
                    SeekTarget();

                    // The direction is normalised and scaled by 1.3, with Y flipped to stick
                    // convention. A target straight to the right gives leftStickX 1.3 and
                    // leftStickY 0.
                    storedVelocity.Normalize();
                    holdDash = true;
                    leftStickX = storedVelocity.X * 1.3f;
                    leftStickY = -storedVelocity.Y * 1.3f;
                }
                
                // This switch sits inside the not-arrived branch, so the frame-1 input is only
                // pressed if the fighter is not already within 20 units.
                switch (jobFrame)
                {
                    case 1:
                        currentInput.X = 5;
                        currentInput.Y = 6;
                        break;
                }
                
            }           
        }
        /// <summary>
        /// AI job: jump toward a spot 85 units in from a random side wall, then hold Y while
        /// pressing inputs to come down with an attack.
        /// </summary>
        public void IronSideJumpShockwave()
        {
            switch (jobFrame)
            {
                case 1:
                    if(Rand.GetRandomInt(0, 2) == 0)
                    {
                        attackPosition.X = ((float)Game1.currentBounds.Left) + 85.0f; 
                    }
                    else
                    {
                        attackPosition.X = ((float)Game1.currentBounds.Right) - 85.0f;
                    }
                    // The first input is pressed at frame 1, and the upward impulse of 7.5 follows
                    // at frame 5.
                    currentInput.X = 4;
                    break;
                case 5:

                    velocity.Y -= 7.5f;
                    break;
                case 65:
                    currentInput.X = 2;
                    currentInput.Y = 2;
                    break;
                case 66:
                    currentInput.X = 0;
                    currentInput.Y = 5;
                    break;
                case 120:
                    jobFrame = 0;
                    currentJob = 0;
                    break;


            }
            // The stick is held fully toward the chosen wall point every frame.
            if(attackPosition.X > position.X)
            {
                leftStickX = 1;
            }
            else
            {
                leftStickX = -1;
            }
            // Y is held from frame 65 to 89. IronPound reads holdY at its frame 4 to extend its
            // wind-up.
            if(jobFrame > 64 && jobFrame < 90)
            {
                holdY = true;
                FaceTarget();
            }


            if (jobFrame > 3 && jobFrame < 65 )
            {
                
                // Closes a fifth of the horizontal gap per frame, clamped to 18 either way. A
                // 300-unit gap gives 60, clamped to 18, while a 50-unit gap gives 10.
                velocity.X = (attackPosition.X - position.X) / 5.0f;
                if (velocity.X > 0 && velocity.X > 18)
                {
                    velocity.X = 18;
                }
                if (velocity.X < 0 && velocity.X < -18)
                {
                    velocity.X = -18;
                }
            }
        }
        /// <summary>
        /// Diving kick that can chain into repeated dives while it stays airborne and keeps
        /// connecting.
        /// </summary>
        public void IronDive()
        {
            // Frames 9 to 22 fix the dive velocity at 17 toward the facing and 15 downward.
            if(curActionFrame > 8 && curActionFrame < 23)
            {
                if(facingLeft)
                {
                    velocity.X = -17;
                }
                else
                {
                    velocity.X = 17;
                }
             
                 velocity.Y = 15;
            }
            hitQuantity = 1;
             // actionCount goes up on every frame that hitConfirm is true, so it counts frames
             // since the hit, not separate hits.
             if (hitConfirm)
            {
                canCancel = true;
                actionCount += 1;
            }
             switch (curActionFrame)
            {
                case 0:
                    actionCount = 0;
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 159;
                    currentAnimation = 88;
                    
                    currentFrame = 0;
                    attackStun = 50;
                    attackDamage = 40;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 2;
                    attackPower.Y = -15;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 5;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    break;
                case 4:
                    Audio.PlayCue("ironattack2");
                    break;
                case 12:
                    hitActive = true;
                    break;
               
                case 23:
                    // While still airborne with stepDown below 1, and fewer than 4 confirmed
                    // frames so far, both counters rewind to 16. The dive and its open hitbox then
                    // repeat from mid-flight.
                    if (arial )
                    {
                        if(stepDown < 1)
                        {
                            if(actionCount < 4)
                            {
                                curActionFrame = 16;
                                currentFrame = 16;
                                break;
                            }
                        }
                        
                    }
                    // Landing, or reaching the actionCount limit, closes the hitbox and lets
                    // recovery run to frame 40.
                    hitActive = false;
                    break;
                case 24:
                    hitActive = false;
                    break;
                case 40:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }
        /// <summary>
        /// Leaping overhead attack whose arc is set on frame 0 and adjusted by the target's motion
        /// on frame 3.
        /// </summary>
        public void IronBike()
        {
            boxAdjuster = new Vector2(10, 20);
            if(hitConfirm)
            {
                canCancel = true;
            }
            
            switch (curActionFrame)
            {
                case 0:
                    ignoreGravity = false;
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 175;
                    currentAnimation = 94;
                    
                    currentFrame = 0;
                    attackStun = 50;
                    attackDamage = 60;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = true;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 2;
                    attackPower.Y = 10;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 5;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    // The leap starts at 15 upward and 16 toward the facing.
                    velocity.Y = -15;
                    if(facingLeft)
                    {
                        velocity.X = -16;
                    }
                    else
                    {
                        velocity.X = 16;
                    }
                    ignoreGravity = false;
                    break;
                case 3:
                    // Adding the target's horizontal velocity at frame 3 shifts the arc toward
                    // where a moving target is heading.
                    velocity.X += Game1.GetActorVelocity(attackTarget).X;
                    break;
                case 20:
                    Audio.PlayCue("ironattack2");
                    // At frame 20 the vertical speed is set to 2 so the fighter starts coming
                    // down, and it turns to face the target.
                    velocity.Y = 2;
                    FaceTarget();
                    break;
                case 28:
                    // Hit window from frame 28 through 33.
                    hitActive = true;
                    break;

                case 34:
                    hitActive = false;
                    break;
                case 48:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }
        /// <summary>
        /// Stepping kick with a lunge on the frame its hitbox opens.
        /// </summary>
        public void IronKick()
        {
            if(hitConfirm)
            {
                canCancel = true;
            }

            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 1;
                    attackSound = 3;
                    NewRegistry();
                    acting = true;
                    currentAction = 164;
                    currentAnimation = 49;
                    
                    currentFrame = 0;
                    attackStun = 45;
                    attackDamage = 50;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 20;
                    attackPower.Y = -7;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 15;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    break;
                case 8:
                    // The lunge is 15 times the stick X, added once. A fully pushed stick adds 15
                    // in that direction.
                    velocity.X += leftStickX * 15;
                    hitActive = true;
                    break;
                // Hit window is frames 8 to 11, and frame 28 ends the kick.
                case 12:
                    hitActive = false;
                    break;

                case 28:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }
        /// <summary>
        /// AI job that jabs while stepping away from the target and then toward it, finishes with a
        /// third input, and loops at random.
        /// </summary>
        public void IronSideJabs()
        {
            // Facing is set toward the target every frame, so the backward step at frame 1 does
            // not turn the fighter around.
            if(Game1.GetActorPosition(attackTarget).X > position.X)
            {
                facingLeft = false;
            }
            else
            {
                facingLeft = true;
            }
            switch (jobFrame)
            {
                case 1:
                    currentInput.X = 7;
                    
                    // The stick points away from the target for the first jab and toward it at
                    // frame 25.
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        leftStickX = -1;
                    }
                    else
                    {
                        leftStickX = 1;
                    }
                    break;
                case 25:
                    currentInput.X = 7;
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        leftStickX = 1;
                    }
                    else
                    {
                        leftStickX = -1;
                    }
                    break;
                case 40:
                    currentInput.X = 1;
                    break;
                case 68:
                     // A roll of 0 ends the job. Otherwise a second roll of 0 goes back to
                     // jobFrame 39, just before the frame-40 input, and any other roll restarts
                     // the job from frame 0 without ending it.
                     if(Rand.GetRandomInt(0, 2) == 0)
                     {
                         jobFrame = 0;
                         currentJob = 0;
                     }
                     else
                     {
                         if(Rand.GetRandomInt(0, 2) == 0)
                         {
                             jobFrame = 39;
                         }
                         else
                         {
                             jobFrame = 0;
                         }
                     }
                     break;
            }   

        }
        public void IronSideStep()
        {


        }
    }
}
