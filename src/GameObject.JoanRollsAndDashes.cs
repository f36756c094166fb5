/*
 * Runs the per-frame logic for a set of character moves, dashes, dodges, a homing missile
 * projectile and smoke-puff effects, all on the shared GameObject state. Each action routine reads
 * a frame counter, curActionFrame or, for the scripted combo, jobFrame. It applies continuous
 * steering first, then uses a switch on exact frame numbers to set up attack fields, open and
 * close hitActive windows, spawn objects through Game1.GetNewObject and finally zero the counters
 * and currentAction. Held buttons such as holdB, holdR, holdX and holdDash rewind the counter to
 * repeat a segment. The dashes call StartHomingDash on their first frame and HomingDash on later
 * frames, and they spend the Wild meter to extend themselves.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.DirectX.DirectInput;   

namespace Aces_Wild_Proto
{
    internal partial class GameObject
    {
        /// <summary>
        /// Drives a projectile that launches from its owner, curves toward attackTarget after frame
        /// 10, and explodes at frame 380 (or as soon as it collides or lands a hit) before removing
        /// itself at 385.
        /// </summary>
        public void JoanMissileAct()
        {
            // determine rotation
            rotation = (float)Math.Acos( -1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
            // Acos gives the angle between the velocity and straight up (negative Y), from 0 to π,
            // and the sign flip makes leftward motion negative. For example, (10,0) gives π/2 and
            // (-10,0) gives -π/2.
            if (velocity.X < 0) { rotation *= -1; }

            // Each frame closes 1/30 of the gap between the current velocity and a length-14
            // velocity aimed at the target. For example, a missile at rest with the target to its
            // right gains about (0.47, 0) on the first step.
            if (curActionFrame > 10) // chase
            { velocity += ((Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position)) * 14 - velocity) / 30; }

            // A collision or confirmed hit before the explosion moves the counter to 379, just
            // before the case 380 block. The check is skipped once the counter is at 379 or
            // higher, so the explosion sequence is not restarted.
            if(curActionFrame < 379)
            { if (collision || hitConfirm) { curActionFrame = 379; } }

            switch (curActionFrame)
            {
                case 0:
                    {
                        loopAnimation = true;
                        currentAnimation = 355;
                        // The launch differs with the owner's action. Action 241 gives a flat
                        // (18,-3) throw whose X is also scaled by a random 1.2 to 1.7 when
                        // GetActorFacing is true. Any other action gives a steep (13,-13) throw
                        // that is only mirrored.
                        if (Game1.GetActorAction(owner) == 241){
                            velocity = new Vector2(18, -3);
                            if (Game1.GetActorFacing(owner)) { velocity.X = velocity.X * -Rand.GetRandomFloat(1.2f, 1.7f); }
                            velocity.Y = velocity.Y * (Rand.GetRandomFloat(0.8f, 1.7f)); }
                        else { velocity = new Vector2(13, -13);
                            if (Game1.GetActorFacing(owner)) { velocity.X = velocity.X * -1; }
                            velocity.Y = velocity.Y * (Rand.GetRandomFloat(0.8f, 1.7f)); }
                        // This is applied after the random Y scale. For example, the steep throw
                        // with a scale of 1.0 ends at (11.7, -11.7).
                        velocity *= 0.9f;
                        ignoreGravity = true;
                        ignoreFriction = true;
                        powerAttack = true;
                        attackBounce = true;
                        attackPower.X = 10;
                        attackPower.Y = -20;
                        attackStun = 60;
                        attackSound = 3;
                        attackDamage = 25;
                        attackSpark = 1;
                        spinAttack = true;
                        projectile = true;
                    } break;

                // Opens the hit window at frame 15 and allows up to 10 hits; frames 0 to 14 launch
                // without hitting.
                case 15:
                    {
                        NewRegistry();
                        hitQuantity = 10;
                        hitActive = true;
                    } break;

                // The missile is hidden and made invincible while LowExplosion plays, with
                // hitActive kept on for the blast. Case 385 then calls Death.
                case 380:
                    {
                        invisible = true;
                        invincible = true;
                        hitActive = true;
                        LowExplosion();
                    } break;

                case 385:
                    {
                        Death();
                    } break;
                


            }

            // Emits spark 42 on every third frame, including frame 0.
            if(curActionFrame % 3 == 0)
            { NewSpark(42); }

            // Every tenth frame after 0, as long as no hit has been confirmed, this calls
            // NewRegistry again and zeroes dodgeCounter.
            if ((curActionFrame % 10 == 0 && !hitConfirm) && curActionFrame > 0)
            {
                NewRegistry(); dodgeCounter = 0;
            }
        }

        /// <summary>
        /// Runs a jumping kick that ends in a volley of ten type-60 objects at frame 39. The hit
        /// window covers frames 39 to 41, and the action ends at frame 60.
        /// </summary>
        public void JoanFlakKick()
        {
            
            // Before frame 38, each call adds an extra half of gravity to velocity.Y.
            if (curActionFrame < 38)
            { velocity.Y += gravity * 0.5f; }

            // Holding R during frames 1 to 19 advances both counters one extra step per call,
            // which shortens the windup. No switch case lies in that range, so no case is skipped.
            if (holdR && curActionFrame > 0 && curActionFrame < 20)
            {
                currentFrame += 1;
                curActionFrame += 1;
            }

            // Stick Y is subtracted, matching the dashes where velocity.Y starts as -leftStickY.
            velocity.X = velocity.X + leftStickX * 0.5f;
            velocity.Y = velocity.Y - leftStickY * 0.3f;

            // Spark 147 is emitted three times per call on frames 0 to 2, and spark 149 once per
            // call until frame 25.
            if (curActionFrame < 3) { NewSpark(147); NewSpark(147); NewSpark(147); }
            if (curActionFrame < 25) { NewSpark(149); }
            switch (curActionFrame)
            {
                case 0:
                    {
                        SparkTest(148, 5);
                        attackSpark = 1;
                        currentAnimation = 338;
                        makeProjectile = false;
                        spinAttack = false;
                        attackBounce = true;
                        attackSound = 3;
                        attackStun = 60;
                        attackPower.X = 9;
                        attackPower.Y = -17;
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 5;
                        attackDamage = 20;
                        attackHoming = false;
                        highAttack = false;
                        powerAttack = true;
                        canCancel = false;
                        // A stick inside the ±0.05 dead zone leaves facingLeft as it was.
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        // The horizontal push goes against the facing: facingLeft gives +20 and
                        // the other side gives -20.
                        if(facingLeft)
                        {velocity.X = 20;} else {velocity.X = -20; }
                        ignoreGravity = false;
                        DampenAscent();
                        // DampenAscent runs first, and then the upward speed is set outright to
                        // -17.
                        velocity.Y = -17;
                    }
                    break;

                // Frame 39 resets the horizontal push to ±15 against the facing, opens the hit and
                // fires the volley.
                case 39:
                    {
                        if (facingLeft) { velocity.X = 15; } else { velocity.X = -15; }
                        hitActive = true;
                        Audio.PlayCue("gun2");
                        Audio.PlayCue("arrowswish");
                        Audio.PlayCue("missileswoosh");
                        NewSpark(31);
                        if (!holdR)
                        {
                            // The ten passes create ten type-60 objects at the current position,
                            // owned by this team and index. Passes 0, 4 and 8 also add spark 198,
                            // for three sparks in all.
                            for (int x = 0; x < 10; x++)
                            {
                                if (x % 4 == 0)
                                { NewSpark(198); }
                                Game1.GetNewObject(60, 0, this.position, team, index, 0, 0, 0, -1);
                            }
                        }
                        else
                        {
                            for (int x = 0; x < 10; x++)
                            {
                                if (x % 4 == 0)
                                { NewSpark(198); }
                                Game1.GetNewObject(60, 0, this.position, team, index, 0, 0, 0, -1);
                            }
                        }
                        ignoreGravity = true;
                    } break;

                // Closing the hit here limits the active window to frames 39 to 41.
                case 42:
                    { 
                        hitActive = false;
                        Audio.PlayCue("slam");
                        Audio.PlayCue("gun2");
                    } break;

                // Ends the action by clearing currentAction and the counter, and sets invincible
                // on the way out.
                case 60:
                    {
                        invincible = true;
                        curActionFrame = 0;
                        currentAction = 0;
                    } break;
            }
        }

        /// <summary>
        /// Runs an upward kick whose hit window covers frames 28 to 39. Holding B at frame 28 also
        /// fires one type-31 object, and the move becomes cancellable from frame 26.
        /// </summary>
        public void JoanJetKick()
        {
            if (curActionFrame < 3)
            { NewSpark(147); NewSpark(147); NewSpark(147); }

            // Until frame 25, the stick steers horizontally while vertical speed decays by 5% per
            // call. For example, -13 becomes -12.35 after one call.
            if (curActionFrame < 25)
            { velocity.X = velocity.X + leftStickX * 1.1f;
                velocity.Y = velocity.Y * 0.95f;
                NewSpark(149); }

            // boxAdjuster is reassigned on every call of this action.
            boxAdjuster = new Vector2(20, 50);

            switch (curActionFrame)
            {
                case 0: 
                    {
                        SparkTest(148, 5);
                        attackSpark = 1;
                        currentAnimation = 354;
                        makeProjectile = false;
                        spinAttack = false;
                        attackBounce = true;
                        attackSound = 3;
                        attackStun = 60;
                        attackPower.X = 9;
                        attackPower.Y = -17;
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 5;
                        attackDamage = 20;
                        attackHoming = false;
                        highAttack = false;
                        powerAttack = true;
                        canCancel = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        ignoreGravity = false;
                        DampenAscent();
                        velocity.Y = -13;
                    }
                    break; ;
                
                case 16: { Audio.PlayCue("joanattack2"); } break;
                // Frame 28 opens the hit and plays the gun cue; a held B adds the missile cues,
                // spark 31 and the type-31 object.
                case 28:
                    {
                        hitActive = true;
                        Audio.PlayCue("gun2");
                        if(holdB)
                        {
                            Audio.PlayCue("arrowswish");
                            Audio.PlayCue("missileswoosh");
                            NewSpark(31);
                            Game1.GetNewObject(31, 0, this.position, team, index, 0, 0, 0, -1);
                        }
                    } break;

                // Frame 26 comes before the hit: gravity is switched off and cancelling is allowed
                // two frames ahead of the strike.
                case 26:
                    {
                        
                        ignoreGravity = true;
                        canCancel = true;
                    } break;

                case 29:
                    {
                        Audio.PlayCue("gun2");
                    } break;

                // Closing the hit at frame 40 gives a window of frames 28 to 39.
                case 40:
                    {
                        hitActive = false;
                    } break;
                // Ends the action at frame 53.
                case 53:
                    {
                        curActionFrame = 0;
                        currentAction = 0;
                    } break;
            }
        }

        /// <summary>
        /// Scales storedVelocity, as left by StickTarget, by targetDistance, so the speed grows in
        /// proportion to the distance to the target.
        /// </summary>
        public void GetApproachVelocity(int _maxSpd, int _minDis)
        {
            StickTarget();
            velocity = storedVelocity * targetDistance;
        }

        /// <summary>
        /// Plays a scripted combo driven by jobFrame rather than curActionFrame. It closes in on
        /// the target, forces held buttons and writes currentInput pairs at set frames, then clears
        /// currentJob at frame 250.
        /// </summary>
        public void JoanRollCombo()
        {
            NewImage(12);

            // Until jobFrame 190, the stick is zeroed so that only the computed approach velocity
            // moves the actor.
            if(jobFrame < 190)
            {
                GetAttackTargetDistance();
                StickTarget();
                leftStickX = 0;
                leftStickY = 0;
                // Beyond 300 units the approach speed is a flat 20 × storedVelocity. Within 300 it
                // is (distance/300) × 28. For example, 150 units gives 14, and a distance just
                // under 300 gives almost 28.
                if (targetDistance > 300) { velocity = 20 * storedVelocity; }
                else { velocity = (targetDistance / 300.0f) * 28 * storedVelocity; }
                // From jobFrame 171 to 189, R is held.
                if(jobFrame > 170)
                {
                    holdR = true;
                }
            }

            // Before jobFrame 140, B is held and the actor turns to the target on every call.
            if(jobFrame < 140)
            {
                holdB = true;
                FaceTarget();
            }

                switch (jobFrame)
                {

                    // jobFrame 0 picks a target, allows cancelling and writes the first input pair
                    // (5,6).
                    case 0: { Game1.GetAttackTarget(); canCancel = true;
                     FaceTarget(); currentInput.X = 5; currentInput.Y = 6; } break;
                    case 30: { FaceTarget(); currentInput.X = 3; currentInput.Y = 5; } break;
                    case 148: { FaceTarget(); canCancel = true; currentInput.X = 2; currentInput.Y = 8; } break;
                    // At jobFrame 168, a confirmed hit writes the (2,8) input pair again. A miss
                    // jumps to jobFrame 179, which skips ahead while still inside the
                    // approach-and-hold-R span.
                    case 168: { if (hitConfirm) { FaceTarget();  canCancel = true; currentInput.X = 2; currentInput.Y = 8; } else { jobFrame = 179; } } break;
                    // Ends the job at jobFrame 250 and also clears chargeTime.
                    case 250: { currentJob = 0; jobFrame = 0; chargeTime = 0; } break;
                }
            
        }

        /// <summary>
        /// Runs a charging lunge that aims with the stick on frame 0, drifts backward during the
        /// windup, then flies at a fixed speed of 30 from frame 19 to 41. Holding B can loop the
        /// flight, and holding X adds flames.
        /// </summary>
        public void JoanSkyEdge()
        {
            // With X held after frame 18, AddFlame runs on every fourth frame (20, 24, 28 and so
            // on).
            if(curActionFrame > 18 && holdX)
            { if(curActionFrame % 4 == 0)
            { AddFlame(); } }

            if (curActionFrame > 18 && curActionFrame < 42)
            {
                SparkTest(203, 1);
                NewImage(12);
                velocity = storedVelocity;
                // storeRot is the angle from horizontal, because subtracting 1.57 from the angle
                // to straight up gives it. For example, (30,0) gives about 0, and (0,-30) gives
                // -1.57, which is clamped to -0.7.
                storeRot = ((float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y))); storeRot = storeRot - 1.57f;
                if (velocity.X < 0) { storeRot *= -1; }
                if (storeRot < -0.7f) { storeRot = -0.7f; }
                if (storeRot > 0.7f) { storeRot = 0.7f; }
                // Rotation eases a fifth of the way toward storeRot on each call. For example,
                // from 0 toward 0.7 it becomes 0.14, then 0.252.
                rotation += ((storeRot - rotation) / 5);
                SparkTest(154, 2);
                SparkTest(112, 2);
            }

            // During frames 1 to 17, the actor creeps backward at 8% of the aimed speed. For
            // example, a stored (30,0) gives (-2.4, 0).
            if(curActionFrame < 18 && curActionFrame > 0)
            {
                velocity = 0.08f * storedVelocity * -1;
            }

            switch (curActionFrame)
            {
                case 0:
                    {
                        currentAnimation = 348;
                        makeProjectile = false;
                        spinAttack = false;
                        attackBounce = true;
                        attackSound = 3;
                        attackStun = 60;
                        // Knockback for this lunge is mostly horizontal (20) with a small lift
                        // (-9).
                        attackPower.X = 20;
                        attackPower.Y = -9;
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 7;
                        attackDamage = 25;
                        attackHoming = false;
                        highAttack = false;
                        powerAttack = true;
                        canCancel = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        ignoreGravity = true;
                        DampenAscent();
                        // A neutral stick normalises a zero vector to NaN; as in the dashes,
                        // the checks below reset it to 0.
                        storedVelocity = Vector2.Normalize(new Vector2(leftStickX, leftStickY)) * 30;
                        if (float.IsNaN(storedVelocity.X)) { storedVelocity.X = 0; }
                        if (float.IsNaN(storedVelocity.Y)) { storedVelocity.Y = 0; }
                        ignoreFriction = true;
                    }
                    break; ;
                
                case 16: { Audio.PlayCue("joanattack3"); } break;
                        
                case 19: { Audio.PlayCue("boost"); 
                    SparkTest(154, 5);
                    SparkTest(112, 5);
                } break;
                        
                case 25: { hitActive = true; } break;
                        
                // Holding B at frame 41 rewinds both counters to 24, so the flight segment repeats
                // and frame 42, which closes the hit, is not reached.
                case 41:
                {
                    if(holdB)
                    {
                        currentFrame = 24;
                        curActionFrame = 24;
                    }
                } break;
                        
                // The hit opened at frame 25 closes here, and cancelling becomes possible.
                case 42: { hitActive = false; canCancel = true; } break;
                case 51:
                    {
                        curActionFrame = 0;
                        currentAction = 0;
                    } break;
            }
        }

        /// <summary>
        /// Runs a steerable rolling attack with two hits, a high hit on frames 8 to 10 and a low
        /// hit on frames 28 to 30. The knockback is recomputed from the current velocity on every
        /// call.
        /// </summary>
        public void JoanRolling()
        {
            // The stick steers on both axes at 1.1 per call, and vertical speed decays by 5% per
            // call.
            velocity.X = velocity.X + leftStickX* 1.1f;
            velocity.Y = velocity.Y - leftStickY * 1.1f;
            velocity.Y = velocity.Y * 0.95f;
            // The values assigned to attackPower here stand only for a zero velocity; otherwise
            // they are overwritten three lines later, as is hitPause's role for this frame.
            attackPower.X = 1 + Math.Abs(velocity.X);
            attackPower.Y = -5;
            hitPause = 2;
            // Knockback follows the roll direction with length 6; X is forced to be positive and Y
            // is raised by 6. A zero velocity keeps the values above.
            if (velocity != Vector2.Zero) { attackPower = 6 * Vector2.Normalize(velocity); }
            // Worked values: velocity (3,4) normalises to (0.6,0.8) × 6 = (3.6,4.8), which becomes
            // (3.6,-1.2). Velocity (-3,4) gives the same result. A zero velocity ends at (1,-11).
            if (attackPower.X < 0) { attackPower.X *= -1; }
            attackPower.Y = attackPower.Y - 6;
            // This per-call value of 20 replaces the 6 set in case 0 from frame 1 onward. Frame 0
            // keeps 6 because case 0 runs after this line.
            attackDamage = 20;

            switch (curActionFrame)
            {
                case 0:
                    {
                        currentAnimation = 346;
                        makeProjectile = false;
                        spinAttack = false;
                        attackBounce = true;
                        attackSound = 3;
                        attackStun = 40;
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 2;
                        attackDamage = 6;
                        attackHoming = false;
                        highAttack = false;
                        powerAttack = true;
                        canCancel = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        ignoreGravity = true;
                        DampenAscent();
                    }
                    break;

                // The first hit is high. NewRegistry runs again and dodgeCounter is zeroed, and a
                // held R also fires a type-31 object.
                case 8: {
                    Audio.PlayCue("joanattack1");
                    NewRegistry();
                    dodgeCounter = 0;
                    highAttack = true; hitActive = true;
                    Audio.PlayCue("gun2");
                    if (holdR)
                    {
                        Audio.PlayCue("arrowswish");
                        Audio.PlayCue("missileswoosh");
                        NewSpark(31);
                        Game1.GetNewObject(31, 0, this.position, team, index, 0, 0, 0, -1);
                    }
                        } break;
                case 11:
                    {
                        hitActive = false;
                    } break;
                        
                // The second hit clears highAttack and repeats the same registry reset and
                // optional type-31 shot.
                case 28: {
                    Audio.PlayCue("joanattack2");
                    NewRegistry();
                    dodgeCounter = 0;
                    hitActive = true;
                    highAttack = false;
                    Audio.PlayCue("gun2");
                    if (holdR)
                    {
                        Audio.PlayCue("arrowswish");
                        Audio.PlayCue("missileswoosh");
                        NewSpark(31);
                        Game1.GetNewObject(31, 0, this.position, team, index, 0, 0, 0, -1);
                    }
                        } break;
                case 31: { hitActive = false; } break;

                // Holding B at the end restarts the roll from frame 0 with the action kept, so
                // case 0 sets everything up again. Otherwise the action is cleared.
                case 39:
                    {
                        if(holdB)
                        {currentFrame = 0; curActionFrame = 0;   } else { currentAction = 0; curActionFrame = 0; }
                    } break;
            }
        }

        /// <summary>
        /// Runs a plain dash that moves at a speed of 14 in the stick direction. Holding the dash
        /// button loops frames 8 to 15, and the dash ends at frame 32.
        /// </summary>
        public void JoanDash()
        {
            SparkTest(204, 1);
            SparkTest(205, 1);
            switch (curActionFrame)
            {
                case 0:
                    {
                        // The stick is normalised, so any tilt gives full speed. For example, a
                        // stick at (0.3,0) gives (14,0), and up (0,1) gives (0,-14).
                        velocity.X = leftStickX;
                        velocity.Y = -leftStickY;
                        velocity.Normalize();
                        velocity.X = velocity.X * 14;
                        velocity.Y = velocity.Y * 14;
                        if (float.IsNaN(velocity.X)){ velocity.X = 0; }
                        if(float.IsNaN(velocity.Y)){ velocity.Y = 0; }
                        hitConfirm = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        currentAnimation = 341;
                        acting = true;
                        // canCancel is set false and then true within this block, so the dash
                        // starts out cancellable.
                        canCancel = false;
                        ignoreGravity = true;
                        loopAnimation = false;
                        canCancel = true;
                    }
                    break; ;
                case 2: { Audio.PlayCue("dash"); } break;
                // Holding the dash button rewinds both counters from 15 to 8, which keeps the dash
                // going with no added cost.
                case 15: { if(holdDash) { curActionFrame = 8; currentFrame = 8; } } break;
                case 32: { curActionFrame = 0;
                    currentAction = 0;
                } break;
            }
        }

        /// <summary>
        /// Runs a burst of eight type-50 shots while the actor drifts under stick control. The hit
        /// window covers frames 24 to 26, and holding X at frame 59 repeats the burst.
        /// </summary>
        public void JoanVulcan()
        {
            // normal movement
            velocity.X = velocity.X + leftStickX * 1.1f;
            // Vertical steering is stronger than horizontal (1.4 against 1.1), and vertical speed
            // keeps 97% per call.
            velocity.Y = velocity.Y - leftStickY * 1.4f;
            velocity.Y = velocity.Y * 0.97f;

            switch (curActionFrame)
            {
                case 0:
                    {
                        currentAnimation = 343;
                        makeProjectile = false;
                        spinAttack = false;
                        attackBounce = true;
                        attackSound = 3;
                        attackStun = 60;
                        attackPower.X = 20;
                        attackPower.Y = -10;
                        NewRegistry();
                        hitConfirm = false;
                        hitPause = 7;
                        attackDamage = 25;
                        attackHoming = false;
                        highAttack = false;
                        powerAttack = true;
                        canCancel = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        ignoreGravity = true;
                        DampenAscent();
                    }
                    break; ;
                case 10: { Audio.PlayCue("joanattack3"); } break;
                        
                        
                // The first shot also opens the short body hit that closes at frame 27.
                case 24:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                        hitActive = true;
                    } break; ;
                        
                case 27: { hitActive = false; } break;
                        
                // Shots fire on frames 24, 28, 33, 37, 42, 46, 51 and 55, which alternates gaps of
                // 4 and 5 frames. The order of the cases in the switch does not affect timing.
                case 33:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                case 28:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                case 37:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                case 42:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                case 46:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                case 51:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                case 55:
                    {
                        NewSpark(122);
                        Audio.PlayCue("gun2");
                        Game1.GetNewObject(50, 0, this.position, this.team, this.index, 0, 0, 0, -1);
                    } break; ;
                // Holding X rewinds to 23, so the next call reaches 24 again, refiring the first
                // shot and reopening the hit.
                case 59: { if (holdX) { curActionFrame = 23; currentFrame = 23; } } break; ;
                case 68:
                    {
                        curActionFrame = 0;
                        currentAction = 0;
                    } break;
            }
        }

        /// <summary>
        /// Runs a short invisible, invincible dodge. It starts with a puff and a 5-speed push in
        /// the stick direction, lets the stick nudge it each frame, calls FinishCrashDodge at frame
        /// 19 and ends at frame 25 with a second puff.
        /// </summary>
        public void NinjaDodge()
        {
            velocity.X = velocity.X + leftStickX* 0.4f;
            velocity.Y = velocity.Y - leftStickY * 0.4f;

            switch (curActionFrame)
            {
                case 0:
                    {
                        // dodges is zeroed when the dodge begins.
                        dodges = 0;
                        
                        velocity.X = leftStickX;
                        velocity.Y = -leftStickY;
                        velocity.Normalize();
                        velocity.X = velocity.X * 5;
                        velocity.Y = velocity.Y * 5;
                        if (float.IsNaN(velocity.X)) { velocity.X = 0; }
                        if (float.IsNaN(velocity.Y)) { velocity.Y = 0; }
                        hitConfirm = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        currentAnimation = 117;
                        acting = true;
                        canCancel = false;
                        ignoreGravity = true;
                        loopAnimation = true;
                        // invincible is cleared before Poof and set again right after, so the flag
                        // is off while Poof runs.
                        invincible = false;
                        dodging = true;
                        Poof();
                        invincible = true;
                        invisible = true;
                        ignoreFriction = true;
                    }
                    break; ;

                case 19:
                    {
                        canCancel = true;
                        FinishCrashDodge();
                    } break;

                // On exit, the actor puffs again, keeps 35% of its vertical speed and returns to
                // no action.
                case 25: { Poof(); velocity.Y *= 0.35f; acting = false; currentAction = 0; curActionFrame = 0; } break;
            }
        }

        /// <summary>
        /// Runs a dash that does no damage. It flies at a stored heading that the stick bends, and
        /// it can home on a target when started with a neutral stick. Held dash can extend it by
        /// spending Wild, and it ends at frame 26.
        /// </summary>
        public void NinjaDash()
        {
            wallDown = 0; currentAnimation = 117;
            // The trail thins as the dash goes on. At frame 0 this gives eight spark 154 (the even
            // frames 0 to 14) and six spark 112 (the odd frames 1 to 11); at frame 15 and later it
            // gives none.
            for (int i = curActionFrame; i < 15; i++)
            {
                if (i % 2 == 0)
                { NewSpark(154); }
            }
            if (curActionFrame < 8)
            {
                for (int i = curActionFrame; i < 13; i++)
                {
                    if (i % 2 == 1)
                    { NewSpark(112); }
                }
            }

            if (curActionFrame  < 5) 
            { NewSpark(137); }

            // forcedInvincible equal to 1 is bumped to 2, so spark 136 shows only once per
            // activation.
            if (forcedInvincible == 1){ forcedInvincible += 1; SparkTest(136, 1); }

            // Each extension costs 0.8 Wild and rewinds two frames. For example, Wild 2.0 allows
            // two extensions (1.2, then 0.4) before the check fails.
            if (curActionFrame == 16 && holdDash && Wild >= 0.8f)
            {
                Wild -= 0.8f; curActionFrame -= 2;
            }
            if (curActionFrame < 17 && curActionFrame > 2)
            {
                // The formula is mirrored for facing. A velocity of (0,-10) gives -0.5 when facing
                // right and +0.5 when facing left after clamping, and level flight (10,0) gives 0.
                if (!facingLeft) { rotation = ((float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y))); }
                else { rotation = ((float)Math.Acos(1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y))); }
                rotation = rotation - 1.5707964f;
                if (rotation < -0.5f) { rotation = -0.5f; }
                if (rotation > 0.5f) { rotation = 0.5f; }
            }
            // These attack fields are cleared on every call, so nothing the dash inherits can hit.
            ignoreFriction = true;
            attackStun = 0;
            attackDamage = 0f;
            attackBounce = false;
            attackSlam = false;
            attackHoming = false;
            highAttack = false;
            powerAttack = false;
            hitActive = false;
            attackPower.X = 0; attackPower.Y = 0;
            hitQuantity = 0;
            acting = true;
            // currentAction is held at 325 while this routine runs.
            currentAction = 325;
            hitActive = false;
            if (curActionFrame > 2)
            {
                // The stick adds a temporary ±5 on top of the stored heading, and it also bends
                // that heading permanently by 0.5 per call. For example, stored (15,0) with the
                // stick fully right gives 20, which is clamped to 15, and the stored X becomes
                // 15.5.
                velocity = storedVelocity;
                velocity.X = velocity.X + leftStickX *5;
                velocity.Y = velocity.Y + -leftStickY * 5;
                storedVelocity.X = storedVelocity.X + leftStickX * 0.5f;
                storedVelocity.Y = storedVelocity.Y + -leftStickY * 0.5f;
                if (velocity.X > 15) { velocity.X = 15; }
                if (velocity.X < -15) { velocity.X = -15; }
                if (velocity.Y > 13) { velocity.Y = 13; }
                if (velocity.Y < -13) { velocity.Y = -13; }
            }
            if (leftStickX > .05f) { facingLeft = false; }
            if (leftStickX < -.05f) { facingLeft = true; }
            // Visibility toggles on even and odd frames, which makes the actor flicker.
            if (curActionFrame % 2 == 0){ invisible = true; } else { invisible = false; }
            // HomingDash runs after the stick velocity, so an active home-in replaces it. It runs
            // before the switch, so it does nothing on frame 0.
            HomingDash();
            switch (curActionFrame)
            {
                // Frame 0 stores the heading at 15 horizontally and 13 vertically and zeroes the
                // live velocity. A neutral stick leaves the stored heading at zero after the NaN
                // resets.
                case 0:
                    {
                        dashes = 0;

                        velocity.X = leftStickX;
                        velocity.Y = -leftStickY;
                        velocity.Normalize();
                        velocity.X = velocity.X * 15;
                        velocity.Y = velocity.Y * 13;
                        if (float.IsNaN(velocity.X)) { velocity.X = 0; }
                        if (float.IsNaN(velocity.Y)) { velocity.Y = 0; }
                        storedVelocity = velocity;
                        velocity *= 0f;// reduce velocity to reduce carryover INCREASES ACCURACY
                        hitConfirm = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        acting = true;
                        canCancel = false;
                        ignoreGravity = true;
                        loopAnimation = true;
                        invincible = false;
                        dodging = false;
                        Audio.PlayCue("dash");
                        invincible = false;
                        // Runs last, with the neutral-stick check, so a stick-less dash arms
                        // homing from frame 1 onward.
                        StartHomingDash();
                    }
                    break; ;

                case 7: { canCancel = true; } break;
                // At frame 24 the actor puffs and gravity returns. Frame 26 then keeps 35% of
                // vertical speed and clears the action.
                case 24: { Poof(); ignoreGravity = false; invincible = false; } break;

                case 26: { velocity.Y *= 0.35f; acting = false; currentAction = 0; curActionFrame = 0; } break;
            }
        }

        /// <summary>
        /// Steers toward attackTarget on every frame after the first while homing holds. Once
        /// homing is turned off, nothing here turns it back on.
        /// </summary>
        public void HomingDash()
        {
            if (curActionFrame > 0)
            {
                // Homing stops if the target is this object itself or fails Game1.ValidTarget.
                if (attackTarget == index) { homing = false; }
                if (!Game1.ValidTarget(attackTarget, team, index)) { homing = false; }
                if (homing)
                {
                    // Velocity is a fifth of the offset to the target, capped at 18 plus a tenth
                    // of Wild. For example, a target 200 units right gives 40, which is capped to
                    // 23 at Wild 50.
                    velocity = (Game1.GetActorPosition(attackTarget) - position) * 0.2f;
                    CapVelocity(18 + Wild * 0.1f);
                    // Facing follows the X sign, and a zero X counts as facing left.
                    if (velocity.X > 0) { facingLeft = false; } else { facingLeft = true; }
                }
            }
        }

        /// <summary>
        /// Arms homing when the stick is inside ±0.05 on both axes or when wildDamage is set.
        /// </summary>
        public void StartHomingDash()
        {
            if ((leftStickX < 0.05f && leftStickX > -0.05f && leftStickY < 0.05f && leftStickY > -0.05f) || wildDamage)
            {
                homing = true;
                // crashCost is spent even when Wild is lower, and the meter is floored at 0.
                Wild -= crashCost;
                if (Wild < 0) { Wild = 0; }
                // The existing target is kept if it is still valid; otherwise
                // Game1.GetHomingTarget supplies one.
                if (!Game1.ValidTarget(attackTarget, team, index))
                { attackTarget = Game1.GetHomingTarget(index); }
            }
        }

        /// <summary>
        /// Sets a horizontal speed of 30 in the direction given by targetLeft, then overrides it
        /// near the stage bounds.
        /// </summary>
        public void RecoveryTech()
        {
            if (targetLeft()) { velocity.X = 30; }
            else { velocity.X = -30; }
            // Within 100 units of either edge, the speed points inward. The right-edge check runs
            // last, so in bounds narrower than 200 units it wins.
            if(position.X - Game1.currentBounds.Left < 100)
            { velocity.X = 30; }
            if (Game1.currentBounds.Right - position.X < 100)
            { velocity.X = -30; }
        }

        /// <summary>
        /// Runs a dash built like NinjaDash but with a 12.5 base speed and a single CapVelocity(18)
        /// instead of per-axis clamps. It has no flicker, a random voice cue at frame 3, and an
        /// extension cost that depends on skillTimer.
        /// </summary>
        public void AceDash()
        {
            wallDown = 0; currentAnimation = 20;
            for (int i = curActionFrame; i < 15; i++)
            {
                if (i % 2 == 0)
                { NewSpark(154); }
            }
            if (curActionFrame < 8)
            {
                for (int i = curActionFrame; i < 13; i++)
                {
                    if (i % 2 == 1)
                    { NewSpark(112); }
                }
            }
            if (forcedInvincible == 1) { forcedInvincible += 1; SparkTest(136, 1); }
            // From frame 7 to 15, currentFrame is decreased by one on each call.
            if (curActionFrame > 6 && curActionFrame < 16) { currentFrame -= 1; }
            // Each extension costs 3.5 / (skillTimer × 0.4) Wild and rewinds one frame. For
            // example, skillTimer 5 costs 1.75 and skillTimer 10 costs 0.875.
            if (curActionFrame == 16 && holdDash && Wild >= 3.5f / (skillTimer * 0.4f))
            { Wild -= 3.5f / (skillTimer * 0.4f); curActionFrame -= 1; currentFrame -= 1; NewSpark(154); }
            if (curActionFrame < 17 && curActionFrame > 2)
            {
                if (!facingLeft) { rotation = ((float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y))); }
                else { rotation = ((float)Math.Acos(1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y))); }
                rotation = rotation - 1.5707964f;
                if (rotation < -0.5f) { rotation = -0.5f; }
                if (rotation > 0.5f) { rotation = 0.5f; }
            }
            ignoreFriction = true;
            attackStun = 0;
            attackDamage = 0f;
            attackBounce = false;
            attackSlam = false;
            attackHoming = false;
            highAttack = false;
            powerAttack = false;
            hitActive = false;
            attackPower.X = 0; attackPower.Y = 0;
            hitQuantity = 0;
            acting = true;
            currentAction = 9;
            hitActive = false;
            // The stick adds up to 6 horizontally and 4 vertically on top of the stored heading,
            // which is not changed, and CapVelocity then limits the result to 18.
            if (curActionFrame > 2)
            {
                velocity = storedVelocity;
                velocity.X = velocity.X + leftStickX * 6;
                velocity.Y = velocity.Y + -leftStickY * 4;
                CapVelocity(18);
            }
            if (leftStickX > .05f) { facingLeft = false; }
            if (leftStickX < -.05f) { facingLeft = true; }
            HomingDash();
            switch (curActionFrame)
            {
                case 0:
                    {
                        dashes = 0;
                        
                        velocity.X = leftStickX;
                        velocity.Y = -leftStickY;
                        velocity.Normalize();
                        velocity.X = velocity.X * 12.5f;
                        velocity.Y = velocity.Y * 12.5f;
                        if (float.IsNaN(velocity.X)) { velocity.X = 0; }
                        if (float.IsNaN(velocity.Y)) { velocity.Y = 0; }
                        storedVelocity = velocity;
                        velocity *= 0f;// reduce velocity to reduce carryover INCREASES ACCURACY
                        hitConfirm = false;
                        if (leftStickX > .05f) { facingLeft = false; }
                        if (leftStickX < -.05f) { facingLeft = true; }
                        // In this routine, homing is armed partway through frame 0's setup.
                        StartHomingDash();
                        acting = true;
                        canCancel = false;
                        ignoreGravity = true;
                        loopAnimation = false;
                        invincible = false;
                        dodging = false;
                    }
                    break;
                case 3:
                    {
                        Audio.PlayCue("dash");
                        // A roll of 0, 1 or 2 picks one of three voice cues; any other value plays
                        // none.
                        switch (Rand.GetRandomInt(0, 3))
                        {
                            case 0: { Audio.PlayCue("acenow"); } break;
                            case 1:{Audio.PlayCue("acehoo2");}break;
                            case 2: { Audio.PlayCue("aceyeah2"); } break;
                        }
                    }
                    break;
                case 14: { canCancel = true; } break;
                case 20: { invincible = false; } break;
                // Frame 24 restores gravity. Frame 26 keeps 35% of vertical speed and clears the
                // action.
                case 24: { ignoreGravity = false; invincible = false; } break;

                case 26: { velocity.Y *= 0.35f; acting = false; currentAction = 0; curActionFrame = 0; } break;
            }
        }

        /// <summary>
        /// Marks actorType as -1 and plays a smoke burst, and adds spark 31 when health is at or
        /// below 0.
        /// </summary>
        public void GhostKO()
        {
                actorType = -1;
                if (actorType == 38)
                { 
                    LowExplosion();
                }
                else
                { for (int i = 0; i < 9; i++)
                { 
                    // Over nine passes, i = 0, 4 and 8 add spark 142, so the burst is three of
                    // those plus nine spark 137.
                    if (i % 4 == 0)
                    {
                        NewSpark(142);
                    }
                    NewSpark(137); } }
                if (health <= 0) { NewSpark(31); }
        }

        /// <summary>
        /// Plays a burst of eighteen spark 137 and three spark 142 (at i = 0, 6 and 12), plus spark
        /// 31, with a positional cue tied to this index.
        /// </summary>
        public void Poof()
        {
            for (int i = 0; i < 18; i++)
            { if (i % 6 == 0) { NewSpark(142); }
                NewSpark(137); }
            NewSpark(31);
            Audio.Play3DCue("poof", this.index, 0);
        }

        /// <summary>
        /// Plays the same burst as Poof but with a non-positional cue. It then returns the actor to
        /// no action, uncommitted and cancellable.
        /// </summary>
        public void EntryPoof()
        {
            for (int i = 0; i < 18; i++)
            {
                if (i % 6 == 0) { NewSpark(142); }
                NewSpark(137);
            }
            NewSpark(31);
            Audio.PlayCue("poof");
            hitConfirm = false;
            canCancel = true;
            acting = false;
            curActionFrame = 0;
            currentAction = 0;
        }

        /// <summary>
        /// Hides the actor, plays Poof and sets actorType to -1.
        /// </summary>
        public void Escape()
        {
            invisible = true;
            Poof();
            actorType = -1;
        }
    }
}
