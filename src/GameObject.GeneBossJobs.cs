/*
 * Frame-scripted movement and attack routines for boss and enemy actors, plus idle, wall-slide,
 * coin and animation-step logic shared by every actor. Each job method uses jobFrame as its clock
 * and acts on set frames: it steers velocity toward attackTarget or attackPosition, fills the
 * virtual stick and hold flags, and writes the currentInput pair to trigger a move. A job finishes
 * by setting currentJob and jobFrame, sometimes with a chargeTime or a jump to another job (153,
 * 150 or queuedJob). storedVelocity, storeRot and attackPosition are scratch fields that several
 * routines overwrite for their own purposes. NeutralAction and IdleAction choose per-type
 * behaviour from actorType.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;


namespace Aces_Wild_Proto
{
    internal partial class GameObject
    {
        /// <summary>
        /// Repeating rush that lasts 134 frames. Frames 0–119 run with gravity off and a strike
        /// cycle of storeRot frames. Frames 120–133 restore gravity until frame 134 ends the job.
        /// </summary>
        public void GeneRush()
        {
            if (jobFrame < 120)
            {
                ignoreGravity = true;
                StickTarget();
                // currentInput.X is cleared on every frame so that the attack input is only
                // present on the frame where the cycle below sets it.
                currentInput.X = 0;

                // canCancel is forced off here and only turned back on for the frame that issues
                // the attack.
                canCancel = false;

                GetTargetDistance();
                // While farther than 200 units, the actor gains 2 units of speed per frame toward
                // the target, and vertical speed is cut by 25% so the approach stays mostly level.
                if (targetDistance > 200)
                {
                    velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 2;
                    velocity.Y *= 0.75f;
                }

                // With storeRot at 22, attacks are issued on jobFrame 22, 44, 66, 88 and 110, and
                // are skipped while currentAction is 75.
                if (jobFrame % storeRot == 0 && currentAction != 75)
                {
                    canCancel = true;
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 6;
                }

                // Three frames after each attack input, a 6-unit burst toward the target is added,
                // and sparks appear on offsets 3, 4 and 5. The actor faces the target again at
                // offset 7.
                if (jobFrame % storeRot == 3)
                {
                    velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 6;
                    velocity.Y *= 0.75f;
                    NewSpark(154);
                }
                if (jobFrame % storeRot == 4)
                {
                   NewSpark(154);
                }
                if (jobFrame % storeRot == 5)
                {
                    NewSpark(154);
                }

                if (jobFrame % storeRot == 7)
                    FaceTarget();
            }
            else
            {
                ignoreGravity = false;
            }

            // Runs every frame, including during the recovery phase.
            StayInBounds();

            switch (jobFrame)
            {
                // storeRot is set on frame 1, and the value that remains is 22. From then on it is
                // the period of the strike cycle above.
                case 1:
                    storeRot = (int)(26f - (Game1.GetActorWildPlusPOW(attackTarget) * 0.05f + Game1.GetPlayerBonus(Game1.GetActorPlayer(attackTarget)) * 0.05f));
                    storeRot = 22;
                    break;
                // Frame 134 returns the actor to job 0.
                case 134:
                    jobFrame = -1;
                    currentJob = 0;
                    break;
            }
        }
        /// <summary>
        /// Short wind-up. The actor tracks the target and emits a spark each frame from frame 1.
        /// Once jobFrame passes 30, it chains into job 153.
        /// </summary>
        public void GeneWait()
        {
            FaceTarget();

            if (jobFrame > 0)
                NewSpark(154);

            if (jobFrame > 30)
            {
                jobFrame = -1;
                currentJob = 153;
            }
        }
        /// <summary>
        /// Instant dash at the target. It also restarts itself in stage 3 until battleStage reaches
        /// 2.
        /// </summary>
        public void GeneInstaUSSk()
        {
            // Frames 0–6 add a shrinking pull toward the target: 24 on frame 0, 21 on frame 1,
            // down to 6 on frame 6. X is boosted by 1% and Y damped by 10% each frame.
            if (jobFrame < 7)
            {
                StickTarget();
                velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * (24 - jobFrame * 3);
                velocity.X *= 1.01f;
                velocity.Y *= 0.9f;
            }
            // Frames 25–33 brake by 20% per frame. Bounds are enforced from frame 31.
            if (jobFrame > 24 && jobFrame < 34)
                velocity *= 0.8f;
            if (jobFrame > 30)
                StayInBounds();
            
            if (jobFrame < 8)
                velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position);


            // Frame 0 plays two cues, faces the target and sends input (2, 6).
            if (jobFrame == 0)
            {
                FaceTarget();
                Audio.PlayCue("boost");

                canCancel = true;
                Audio.PlayCue("jump");
                currentInput.X = 2;
                currentInput.Y = 6;
            }
            // On frame 1 this assignment replaces all speed added earlier that frame, so the dash
            // leaves at exactly 20 units toward the target. The pulls on frames 2–7 then add to
            // it.
            if (jobFrame == 1)
            {
                FaceTarget();
                velocity = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 20;
            }

            // In stage 3 each pass increments battleStage and restarts the job, so from a
            // battleStage of 0 the dash runs three times before frame 60 is reached.
            if (jobFrame == 49 && stage == 3 && battleStage < 2)
            {
                jobFrame = -1;
                battleStage++;
            }

            if (jobFrame == 60)
            {
                currentJob = 0;
                jobFrame = 0;
            }
        }
        /// <summary>
        /// Pops the actor upward at 10 units on frame 0. On frame 10 it faces the target and chains
        /// into job 150.
        /// </summary>
        public void GeneReversalChop()
        {
            if (jobFrame == 0)
                velocity.Y = -10;

            if (jobFrame == 10)
            {
                FaceTarget();

                currentJob = 150;
                jobFrame = -1;
            }
        }
        /// <summary>
        /// Intro for the surf move, driven only by the virtual stick and holdB. The stick is aimed
        /// at the target each frame and then Y is negated to stick convention.
        /// </summary>
        public void GeneSurfIntro()
        {
            leftStickX = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position).X;
            leftStickY = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - new Vector2(0,0) - position).Y;


            // After frame 34, jobFrame × 0.01 is taken off Y before the negation, so the final
            // stick Y rises over time. At frame 50, for example, it is 0.5 higher than the aim
            // alone. Horizontal stick input is dropped.
            if (jobFrame > 34)
            {
                leftStickY -= jobFrame * .01f;
                leftStickX = 0;
            }

            holdB = true;

            leftStickY *= -1;

            // Speed grows by 20% every frame. Frame 0 zeroes it first, so growth starts from
            // whatever movement the move itself adds.
            velocity *= 1.2f;

            NewSpark(154);

            ethereal = false;

            // Frame 0 clears velocity, storedVelocity and the stick that was just computed, then
            // sends input (3, 2).
            if (jobFrame == 0)
            {
                FaceTarget();
                velocity *= 0;
                storedVelocity *= 0;

                leftStickX *= 0;
                leftStickY *= 0;

                currentInput.X = 3;
                currentInput.Y = 2;
            }

            // Frame 90 ends the job with chargeTime 2000 and rotation reset.
            if (jobFrame == 90)
            {
                jobFrame = -1;
                currentJob = 0;
                chargeTime = 2000;
                rotation = 0;
                canCancel = true;
            }
        }
        /// <summary>
        /// Backward launch that keeps matching the target's height, followed by a second input on
        /// frame 10.
        /// </summary>
        public void GeneReversalHorizon()
        {
            StayInBounds();
            StayInBounds();

            // For the first 30 frames the stick aims at the target with X negated, so horizontal
            // stick input points away from it.
            if (jobFrame < 30)
            {
                StickTarget();
                leftStickX *= -1;
            }

            FaceTarget();

            // Up to frame 24 the actor moves 2 units per frame toward the target's height if the
            // gap is more than 20 units, otherwise vertical speed decays by 20%. Frames 25–39 only
            // decay.
            if (jobFrame < 25)
            {
                NewSpark(154);
                
                if (Game1.GetActorPosition(attackTarget).Y > position.Y + 20f)
                    velocity.Y += 2f;
                else if (Game1.GetActorPosition(attackTarget).Y < position.Y - 20f)
                    velocity.Y -= 2f;
                else
                    velocity.Y *= 0.8f;
            }
            else if (jobFrame < 40)
                velocity.Y *= 0.8f;

            // Frame 0 sends input (7, 6) and sets a horizontal speed of 20, positive when
            // targetLeft() is true and negative otherwise.
            if (jobFrame == 0)
            {
                currentInput.X = 7;
                currentInput.Y = 6;
                FaceTarget();
                StickTarget();
                leftStickX *= -1;

                if (targetLeft() == true)
                    velocity.X = 20f;
                else
                                velocity.X = -20f;
            }

            if (jobFrame == 10)
            {
                currentInput.X = 2;
                currentInput.Y = 3;
            }

            // chargeTime scales with stage: stage 2 gives 1000, and stage 0 gives 0.
            if (jobFrame == 60)
            {
                jobFrame = 0;
                currentJob = 0;

                chargeTime = stage * 500;
            }
        }
        /// <summary>
        /// Repositions for 48 frames, then lunges along the stick at the target.
        /// </summary>
        public void GeneLeapInsta()
        {
            // Frames 49–57 keep steering along the stick, adding 8 × X and 6 × Y per frame.
            if (jobFrame > 48 && jobFrame < 58)
            {
                StickTarget();
                velocity.X += leftStickX * 8;
                velocity.Y += leftStickY * 6;
            }

            if (jobFrame < 48)
                StickPosition();

            // Frame 0 picks a random X inside the current bounds, 50 units in from each edge. It
            // also sends currentInput.X 4 without changing currentInput.Y.
            if (jobFrame == 0)
            {
                Audio.PlayCue("geneattack1");

                attackPosition.X = Rand.GetRandomFloat(Game1.currentBounds.Left + 50, Game1.currentBounds.Right - 50);
                canCancel = true;

                FaceTarget();

                currentInput.X = 4;
            }

            // On frame 1, any horizontal drift larger than 0.05 is replaced with a flat 10 in that
            // direction.
            if (jobFrame == 1)
            {
                if (velocity.X > 0.05f)
                    velocity.X = 10;
                if (velocity.X < -0.05f)
                    velocity.X = -10;
            }

            // Frame 48 aims the stick at the target and sends input (2, 6).
            if (jobFrame == 48)
            {
                FaceTarget();
                StickTarget();
                currentInput.X = 2;
                currentInput.Y = 6;
            }

            // Frame 49 sets horizontal speed to 30 × stick X, so a stick X of 0.8 gives 24.
            // Vertical speed keeps 40%.
            if (jobFrame == 49)
            {
                velocity.Y *= 0.4f;
                velocity.X = leftStickX * 30;
            }

            if (jobFrame == 58)
            {
                velocity.Y *= 0.5f;
            }

            if (jobFrame == 60)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }
        /// <summary>
        /// Leap attack with a random side and a loop. In stage 0 there is a longer tail from frame
        /// 101 to 162.
        /// </summary>
        public void GeneLeapDoubleWave()
        {
            // Sparks: three of type 147 on each of frames 0–2, and one of type 149 on each of
            // frames 0–24.
            if (jobFrame < 3)
            {
                NewSpark(147);
                NewSpark(147);
                NewSpark(147);
            }

            if (jobFrame < 25)
            {
                NewSpark(149);
            }

            ignoreGravity = false;

            holdDash = true;

            FaceTarget();

            // Until frame 38 the stick follows the target and friction is off. The stick Y is
            // negated every frame.
            if (jobFrame < 39)
                StickTarget();

            leftStickY *= -1;

            if (jobFrame < 39)
                ignoreFriction = true;

            holdX = true;

            canCancel = true;

            if (jobFrame > 20)
                StayInBounds();

            // Frame 0 sends input (5, 6) and adds 17 to horizontal speed, in a direction that
            // depends on the random roll.
            if (jobFrame == 0)
            {
                FaceTarget();

                currentInput.X = 5;
                currentInput.Y = 6;
                if (Rand.GetRandomInt(0, 2) > 0)
                    velocity.X += 17f;
                else
                    velocity.X -= 17f;
            }

            // Frame 1 sets an upward speed of 18. If the target is higher, 0.025 is added per unit
            // of height gap: a target 400 units above gives -28.
            if (jobFrame == 1)
            {
                velocity.Y = -18;
                if (Game1.GetActorPosition(attackTarget).Y < position.Y)
                    velocity.Y -= (position.Y - Game1.GetActorPosition(attackTarget).Y) * 0.025f;
            }

            // Frame 40 clears currentAction before sending input (1, 5). Frame 70 sends the same
            // input again.
            if (jobFrame == 40)
            {
                currentAction = 0;
                currentInput.X = 1;
                currentInput.Y = 5;
            }

            if (jobFrame == 70)
            {
                currentInput.X = 1;
                currentInput.Y = 5;
            }

            // Frame 99 sets jobFrame back to 39 and clears the combo state, so the section from 40
            // to 99 can run again.
            if (jobFrame == 99)
            {
                jobFrame = 39;

                comboString = 0;
                comboStage = 0;
            }

            // At frame 100, stage 0 moves on to the tail at 101. Every other stage ends the job
            // with chargeTime 500.
            if (jobFrame == 100)
            {
                if (stage == 0)
                    jobFrame = 101;
                else
                {
                    currentJob = 0;
                    chargeTime = 500;
                    jobFrame = 0;
                }
            }

            if (jobFrame == 103)
            {
                currentInput.X = 1;
                currentInput.Y = 5;
            }

            if (jobFrame == 128)
            {
                currentInput.X = 1;
                currentInput.Y = 5;
            }

            if (jobFrame == 162)
            {
                currentJob = 0;
                chargeTime = 500;
                jobFrame = 0;
            }
        }
        /// <summary>
        /// Two-part chase. For 94 frames the actor is steered toward a point 100 units to its own
        /// side of the target, and frame 57 adds a 60-unit lunge.
        /// </summary>
        public void GeneLeapGorilla()
        {
            StayInBounds();

            if (jobFrame < 94)
            {
                attackPosition = Game1.GetActorPosition(attackTarget);

                if (jobFrame < 54)
                {
                    if (LeftOfTarget() == true)
                        attackPosition.X -= 100;
                    else
                        attackPosition.X += 100;
                }
                else
                {
                    if (LeftOfTarget() == true)
                        attackPosition.X -= 100;
                    else
                        attackPosition.X += 100;
                }


                // Acceleration is 0.006 per unit of gap, so a gap of 500 adds 3 per frame.
                // Horizontal speed is then clamped to ±20.
                velocity.X += (attackPosition.X - position.X) * 0.006f;

                if (velocity.X > 20)
                    velocity.X = 20;
                else if (velocity.X < -20)
                    velocity.X = -20;
            }

            // Frame 0 enables cancelling, faces the target, computes the offset point and sends
            // input (2, 9).
            if (jobFrame == 0)
            {
                canCancel = true;
                FaceTarget();

                attackPosition = Game1.GetActorPosition(attackTarget);

                if (LeftOfTarget() == true)
                    attackPosition.X -= 100;
                else
                    attackPosition.X += 100;

                currentInput.X = 2;
                currentInput.Y = 9;

            }
            if (jobFrame == 28)
                FaceTarget();
            // From stage 1 upward, frame 56 ends the job early with chargeTime 1000 when
            // GetRandomInt(0, 4) returns 0.
            if (jobFrame == 56)
            {
                if (stage > 0 && Rand.GetRandomInt(0, 4) == 0)
                {
                    jobFrame = -1;
                    currentJob = 0;
                    chargeTime = 1000;
                }
            }
            // Frame 57 sends input (2, 9) again and adds 60 to horizontal speed in the facing
            // direction. The clamp above brings it back to 20 on the next frame if jobFrame is
            // below 94.
            if (jobFrame == 57)
            {
                canCancel = true;
                currentInput.X = 2;
                currentInput.Y = 9;

                FaceTarget();

                if (facingLeft == true)
                    velocity.X -= 60;
                else
                    velocity.X += 60;
            }
            if (jobFrame == 82)
                FaceTarget();
            // Normal end with chargeTime stage × 450, so stage 2 gives 900.
            if (jobFrame == 120)
            {
                jobFrame = 0;
                currentJob = 0;

                chargeTime = stage * 450;
            }

        }
        /// <summary>
        /// Idle for actorType 6. It clears the attack and hit flags and holds animation 55 at frame
        /// 0, with the actor invisible and invincible.
        /// </summary>
        public void FoxIdle()
        {
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            ignoreFriction = false;
            canCancel = true;

            currentAnimation = 55;

            currentFrame = 0;

            invisible = true;
            invincible = true;
        }
        /// <summary>
        /// Idle hop for actorType 40 on animation 260. Frames wrap after 40.
        /// </summary>
        public void BernardIdle()
        {
            rotation = 0;

            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = false;
            ignoreFriction = false;
            canCancel = true;

            currentAnimation = 260;

            // On the ground, frames 10 and 30 each give a hop of 2 units upward. Frame 10 moves
            // 1.5 units against the facing direction and frame 30 moves 1.5 units with it, so the
            // two horizontal moves cancel out.
            if (arial == false)
            {
                if (currentFrame == 30)
                {
                    velocity.Y = -2f;

                    if (facingLeft == false)
                        velocity.X = 1.5f;
                    else
                        velocity.X = -1.5f;
                }
                if (currentFrame == 10)
                {
                    velocity.Y = -2f;

                    if (facingLeft == false)
                        velocity.X = -1.5f;
                    else
                        velocity.X = 1.5f;
                }
            }

            if (currentFrame > 40)
                currentFrame = 0;
        }
        /// <summary>
        /// Sets speed 24 toward a random point in an 800×550 box above the target.
        /// </summary>
        public void MechStandby()
        {
            // The box spans X from target − 400 to target + 400 and Y from 750 to 200 units above
            // the target.
            Rectangle box = new Rectangle((int)Game1.GetActorPosition(attackTarget).X - 400, (int)Game1.GetActorPosition(attackTarget).Y - 750, 800, 550);
            storedVelocity = new Vector2(Rand.GetRandomInt(box.X, box.Right), Rand.GetRandomInt(box.Top, box.Bottom)) - position;
            storedVelocity.Normalize();
            velocity = storedVelocity * 24;
        }
        /// <summary>
        /// Idle for actorType 7. Attributes are set once on action frame 0: invincible, hit bounce,
        /// and no friction or gravity. Every frame it loops animation 154 and turns toward the
        /// target.
        /// </summary>
        public void MechIdle()
        {
            if (curActionFrame == 0)
            {
                ResetAttributes();

                invincible = true;
                ethereal = false;

                wisp = false;
                hitBounce = true;

                ignoreFriction = true;
                ignoreGravity = true;
            }

            currentAnimation = 154;
            loopAnimation = true;

            FaceTarget();
            GetFaceTargetRotation();
        }
        public void MechIdleOLD()
        {
            hitConfirm = false;
            attackBounce = false;
            attackSlam = false;
            hitBounce = false;
            hitSlam = false;
            powerAttack = false;
            ignoreGravity = true;
            ignoreFriction = false;
            canCancel = true;

            currentAnimation = 154;

            velocity.Y *= friction.Y;

            loopAnimation = true;

            FaceTarget();
            // storeRot becomes the angle of the target vector from straight up, minus 1.57, which
            // gives its tilt from horizontal. For a target straight right that is about 0. For a
            // target 45° below-right it is acos(-0.707) − 1.57 ≈ 0.79, which is clamped to 0.5.
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            storeRot = (float)Math.Acos(-1f * storedVelocity.Y / Math.Sqrt(storedVelocity.X * storedVelocity.X + storedVelocity.Y * storedVelocity.Y));
            storeRot -= 1.57f;
            if ( storeRot < -0.5f )
                storeRot = -0.5f;

            if (storeRot > 0.5f)
                storeRot = 0.5f;

            // The tilt is mirrored when the target is to the left. Rotation then closes 1/80 of
            // the remaining gap each frame.
            if (storedVelocity.X < 0)
                storeRot *= -1;

            rotation += (storeRot - rotation) / 80f;
        }
        /// <summary>
        /// Wall cling for the sides numbered 3 and 9. It does nothing while bounds is true.
        /// </summary>
        public void WallSlide()
        {
            if (bounds == true)
            {
                return;
            }
            // While touching a side-3 wall, wallDown is held at 10, and a positive stick X also
            // adds 2 to horizontal speed. Once contact ends, both wallDown and collideSide are
            // cleared. Side 9 mirrors this with a negative stick.
            if (collideSide == 3)
            {
                if (collision == true)
                {
                    if (leftStickX <= 0)
                        wallDown = 10;
                    else if (leftStickX > 0)
                    {
                        wallDown = 10;

                        velocity.X += 2;
                    }
                }
                else
                {
                    wallDown = 0;
                    collideSide = 0;
                }
            }
            if (collideSide == 9)
            {
                if (collision == true)
                {
                    if (leftStickX >= 0)
                        wallDown = 10;
                    else if (leftStickX < 0)
                    {
                        wallDown = 10;

                        velocity.X -= 2; 
                    }
                }
                else
                {
                    wallDown = 0;
                    collideSide = 0;
                }
            }

            // The slide visuals need a non-zero stick X, so a neutral stick gives no slide
            // animation. Actor types 1 and 75 add extra vertical damping of 5% and 40%. Downward
            // speed is cut by a further 8% each frame.
            if (wallDown > 0 && leftStickX > 0 && collideSide != 0)
            {
                NewSpark(150);
                currentAnimation = 9;

                if (actorType == 1)
                {
                    currentAnimation = 418;
                    velocity.Y *= 0.95f;
                }
                if (actorType == 2)
                    currentAnimation = 415;
                if (actorType == 75 )
                {
                    currentAnimation = 242;
                    velocity.Y *= 0.6f;
                }

                loopAnimation = true;
                if (velocity.Y > 0)
                    velocity.Y *= 0.92f;
            }
            if (wallDown > 0 && leftStickX < 0 && collideSide != 0)
            {
                NewSpark(150);
                currentAnimation = 9;

                if (actorType == 1)
                {
                    currentAnimation = 418;
                    velocity.Y *= 0.95f;
                }
                if (actorType == 2)
                    currentAnimation = 415;
                if (actorType == 75)
                {
                    currentAnimation = 242;
                    velocity.Y *= 0.6f;
                }


                loopAnimation = true;
                if (velocity.Y > 0)
                    velocity.Y *= 0.92f;
            }

            // Jumps are refilled every frame that wallDown is positive. This method only sets
            // wallDown to 10 or 0 and never counts it down.
            if (wallDown > 0)
            {
                jumps = jumpMax;
            }
        }
        /// <summary>
        /// Default controllable idle. It handles run, idle and fall animation, stick-driven facing
        /// and movement, and wall slides.
        /// </summary>
        public void IdleAction()
        {
            acting = false;

            canCancel = true;
            ResetCombo();

            // Action frame 1 performs the full reset of attributes and flags.
            if (curActionFrame == 1)
            {
                ResetAttributes();

                currentFrame = 0;
                rotation = 0;
                hitConfirm = false;
                attackBounce = false;
                attackSlam = false;
                hitBounce = false;
                hitSlam = false;
                powerAttack = false;


                ignoreGravity = false;
                ignoreFriction = false;
                canCancel = true;
            }

            // Gravity and friction are forced back on every frame. Actor type 49 switches gravity
            // off again below.
            ignoreGravity = false;
            ignoreFriction = false;

            // A dead zone of ±0.05 keeps small stick noise from flipping the facing direction.
            if (leftStickX > 0.05f)
                facingLeft = false;
            if (leftStickX < -0.05f)
                facingLeft = true;

            velocity.X += leftStickX * moveRate;

            // Wall sliding is checked only in the air, when the actor is not rising faster than 7
            // units and is of type 0, 2 or 75, or of type 1 with AI below 5.
            if (arial == true && stepDown < 1)
            {
                GetFallAnimation();
                if (velocity.Y > -7 && (actorType == 0 || ( actorType == 1 && AI < 5 ) || actorType == 2 || actorType == 75) )
                    WallSlide();
            }
            else
            {
                if (leftStickX < -0.05f || leftStickX > 0.05f)
                    GetRunAnimation();
                else
                    GetIdleAnimation();
            }

            if (actorType == 7)
                currentAnimation = 154;

            // Actor type 49 flies: the stick moves it vertically at 55% of moveRate, and velocity
            // decays by 5% per frame.
            if (actorType == 49)
            {
                ignoreGravity = true;
                velocity.Y += leftStickY * -moveRate * 0.55f;
                velocity *= 0.95f;
                currentAnimation = 340;
                loopAnimation = true;
            }
            // Actor type 38 leaves idle at once by switching currentAction to 229.
            if ( actorType == 38 )
            {
                currentAnimation = 199;
                currentAction = 229;

            }
        }
        /// <summary>
        /// Coin pickup. It bursts out with a random animation, settles, and after frame 60 homes in
        /// on player 0.
        /// </summary>
        public void CoinAct()
        {
            if (curActionFrame == 0)
            {
                ResetAttributes();

                switch (Rand.GetRandomInt(0, 3))
                {
                    case 0:
                        currentAnimation = 282;
                        palette = 0;
                        break;
                    case 1:
                        currentAnimation = 283;
                        palette = 1;
                        break;
                    case 2:
                        currentAnimation = 284;
                        palette = 1;
                        break;
                }

                palette = 0;

                invincible = true;
                ethereal = false;

                wisp = true;
                hitBounce = true;

                ignoreFriction = true;
                ignoreGravity = false;

                // The direction is random within X −2..2 and Y −2..0.5, normalised and scaled by
                // GetRandomInt(3, 12). An extra 10 units of upward speed is added.
                velocity = Rand.GetRandomVector2(-2, 2, -2, 0.5f);
                velocity.Normalize();
                velocity *= Rand.GetRandomInt(3, 12);
                velocity.Y -= 10;
                loopAnimation = true;

                spinPower = Rand.GetRandomFloat(-0.01f, 0.01f);

                NewSpark(169);
            }

            velocity *= 0.99f;

            // Once vertical speed is below 0.06 it is snapped to 0 and rotation decays by 40% per
            // frame. Otherwise the coin keeps spinning at spinPower.
            if (Math.Abs(velocity.Y) < 0.06f)
            {
                velocity.Y = 0;
                rotation *= 0.6f;
            }
            else
            {
                rotation += spinPower;
            }
            if (Math.Abs(velocity.X) < 0.001f)
                velocity.X = 0;

            // After frame 60 the coin passes through everything and flies at player 0 with a speed
            // of curActionFrame − 59: 2 at frame 61 and 41 at frame 100.
            if (curActionFrame > 60)
            {
                ethereal = true;
                storedVelocity = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0)) - position;
                storedVelocity.Normalize();
                storedVelocity *= curActionFrame - 59;
                velocity = storedVelocity;
            }
        }
        public void CharacterSwap(int _up)
        {
        }
        /// <summary>
        /// Pull toward the target scaled by distance and skillTimer. A 500-unit gap with skillTimer
        /// 10 adds 10 per frame.
        /// </summary>
        public void CrashHoming()
        {
            velocity += (Game1.GetActorPosition(attackTarget) - position) * 0.002f * (float)skillTimer;
        }
        /// <summary>
        /// Sends each actorType to its idle routine. Actor type 1 with subType 2 seeks instead. The
        /// listed no-op types, and any type not listed, get nothing beyond acting being cleared.
        /// </summary>
        public void NeutralAction()
        {
            acting = false;

            switch (actorType)
            {
                case 0:
                    AceIdle();
                    break;
                case 1:
                    if (subType == 2)
                        NinjaSeek();
                    else
                        NinjaIdle();
                    break;
                case 2:
                    SamsIdle();
                    break;
                case 3:
                case 4:
                case 5:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 26:
                case 27:
                    break;
                case 6:
                    FoxIdle();
                    break;
                case 7:
                    MechIdle();
                    break;
                case 8:
                    NinjaIdle();
                    break;
                case 9:
                    NinjaIdle();
                    break;
                case 10:
                    NinjaIdle();
                    break;
                case 11:
                    NinjaIdle();
                    break;
                case 12:
                    NinjaIdle();
                    break;
                case 13:
                    NinjaIdle();
                    break;
                case 14:
                    NinjaIdle();
                    break;
                case 15:
                    NinjaIdle();
                    break;
                case 16:
                    NinjaIdle();
                    break;
                case 17:
                    LeslieIdle();
                    break;
                case 25:
                    DogIdle();
                    break;
                case 28:
                    IronIdle();
                    break;
                case 29:
                    DeadIdle();
                    break;
                case 30:
                    FiddlerIdle();
                    break;
                case 40:
                    BernardIdle();
                    break;
            }
        }
        public void KnockDownAction()
        {
        }
        /// <summary>
        /// Advances one animation frame unless the actor is in hitstun. Actor type 7 always loops.
        /// </summary>
        public void LoopAnimation()
        {
            if (hitStun <= 0)
                currentFrame++;

            if (actorType == 7)
                loopAnimation = true;

            if (loopAnimation==true&&currentFrame >=  animations[currentAnimation].maxFrames)
                currentFrame = 0;

            // A frame index of −1 marks a frame that is not played, so the counter steps back and
            // the previous frame is held.
            if (animations[currentAnimation].frames[currentFrame].index == -1)
                currentFrame--;
        }
        /// <summary>
        /// Strafing sweep. The actor glides to a side point for 65 frames, fires, and sweeps its
        /// aim until frame 160. The job ends at 185.
        /// </summary>
        public void MechSweepFire()
        {
            // For frames 0–64 the actor accelerates 0.005 per unit toward attackPosition, with
            // speed capped at 20.
            if (jobFrame < 65)
            {
                Game1.GetAssaultImage(index, 0);
                velocity += (attackPosition - position) * 0.005f;
                CapVelocity(20);
                GetFaceTargetRotationAlt();
                FaceTarget();
            }
            else if (jobFrame < 160)
            {
                if (jobFrame < 65)
                    velocity.Y *= 0.2f;
                // Frames 66–129 hold X and drift 0.5 per frame against the facing direction.
                if (jobFrame > 65 && jobFrame < 130)
                {
                    holdX = true;
                    if (facingLeft == true)
                        velocity.X += 0.5f;
                    else
                        velocity.X -= 0.5f;
                }
                // The sweep moves the stick from (0.3, −0.5) at frame 65 to (0.8, 0) at frame 130
                // and about (1.02, 0.22) at frame 159. X is mirrored when facing left.
                leftStickY = -1f + (jobFrame / 130f);
                leftStickX = (jobFrame / 130f) - 0.2f;
                velocity.Y *= 0.8f;

                if (facingLeft == true)
                    leftStickX *= -1;
            }

            // Frame 1 picks a point GetRandomInt(3, 7) × 100 to one side of the target and 50–200
            // above it. If that point is within 60 units of either bound, the X offset is
            // re-rolled on the opposite side.
            if (jobFrame == 1)
            {
                Game1.SparkTarget(attackTarget, 199);
                attackPosition.X = Rand.GetRandomInt(3, 7) * 100;
                if (Rand.GetRandomInt(0, 2) == 1)
                    attackPosition.X *= -1;
                attackPosition.Y = Rand.GetRandomFloat(-200, -50);
                attackPosition += Game1.GetActorPosition(attackTarget);

                if (attackPosition.X < Game1.currentBounds.Left + 60)
                {
                    attackPosition.X = Rand.GetRandomInt(3, 7) * 100;
                    attackPosition.X += Game1.GetActorPosition(attackTarget).X;
                }
                if (attackPosition.X > Game1.currentBounds.Right - 60)
                {
                    attackPosition.X = Rand.GetRandomInt(3, 7) * -100;
                    attackPosition.X += Game1.GetActorPosition(attackTarget).X;
                }

                FaceTarget();

                NewSpark(206);
            }
            if (jobFrame == 65)
            {
                FaceTarget();
                currentInput.X = 1;
                currentInput.Y = 6;
            }

            if (jobFrame == 185)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }
        /// <summary>
        /// Darts to a point near player 0 with the same 0.005 gain and a ±20 per-axis clamp, and 5%
        /// damping. At frame 80 it hands over to queuedJob.
        /// </summary>
        public void MechDart()
        {
            velocity += (attackPosition - position) * 0.005f;
            if (velocity.X > 20)
                velocity.X = 20;
            else if (velocity.X < -20)
                velocity.X = -20;
            if (velocity.Y > 20)
                velocity.Y = 20;
            else if (velocity.Y < -20)
                velocity.Y = -20;
            GetFaceTargetRotationAlt();
            FaceTarget();
            velocity *= 0.95f;

            // Frame 1 offsets X by a random multiple of 60 and Y by a random amount from the range
            // 100 to −200.
            if (jobFrame == 1)
            {
                NewSpark(202);
                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
                attackPosition.X += Rand.GetRandomInt(-5, 5) * 60;
                attackPosition.Y += Rand.GetRandomFloat(100, -200);
            }

            if (jobFrame == 80)
            {
                currentJob = queuedJob;
                jobFrame = 0;
            }
        }
        public void MechDartShoot()
        {
            // While firing, the aim drifts 5% per frame toward the target. Y is kept flipped to
            // stick convention between frames.
            if (jobFrame > 80 && jobFrame < 112)
            {
                holdX = true;
                storedVelocity = Game1.GetActorPosition(attackTarget) - position;
                storedVelocity.Normalize();
                leftStickX += storedVelocity.X * 0.05f;
                // Frame 81 skips the first negation, so it uses the stick value that StickTarget
                // left on frame 80 as it is.
                if (jobFrame > 81)
                    leftStickY *= -1;
                leftStickY += storedVelocity.Y * 0.05f;
                leftStickY *= -1;
            }
            else
            {
                velocity += (attackPosition - position) * 0.005f;
                if (velocity.X > 20)
                    velocity.X = 20;
                else if (velocity.X < -20)
                    velocity.X = -20;
                if (velocity.Y > 20)
                    velocity.Y = 20;
                else if (velocity.Y < -20)
                    velocity.Y = -20;
                GetFaceTargetRotationAlt();
                FaceTarget();
            }

            // Frame 1 picks the dart point as in MechDart, with the vertical range extended to
            // −230. Frame 80 aims and fires with input (1, 6). Frame 160 ends the job.
            if (jobFrame == 1)
            {
                NewSpark(202);
                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
                attackPosition.X += Rand.GetRandomInt(-5, 5) * 60;
                attackPosition.Y += Rand.GetRandomFloat(100, -230);
            }

            if (jobFrame == 80)
            {
                StickTarget();
                currentInput.X = 1;
                currentInput.Y = 6;
            }

            if (jobFrame == 160)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }
        /// <summary>
        /// Three repeats of reposition and fire. New random points are picked on frames 1, 120 and
        /// 300, within ±300 horizontally and 100–200 above player 0. Shots fire with input (1, 6)
        /// on frames 30, 210 and 390. The job ends at 600.
        /// </summary>
        public void MechDartShootOLD()
        {
            if (jobFrame < 30)
                StickPosition();
            // holdX is held only in the windows after each shot: 31–79, 211–259 and 391–439.
            if (jobFrame > 30 && jobFrame < 80)
            {
                StickPosition();
                holdX = true;
            }

            if (jobFrame > 120 && jobFrame < 170)
            {
                StickPosition();
            }
            if (jobFrame > 210 && jobFrame < 260)
            {
                StickPosition();
                holdX = true;
            }

            if (jobFrame > 300 && jobFrame < 350)
            {
                StickPosition();
            }
            if (jobFrame > 390 && jobFrame < 440)
            {
                StickPosition();
                holdX = true;
            }

            // The stick Y is negated on every frame, including frames outside the StickPosition
            // windows.
            leftStickY *= -1;

            if (jobFrame == 1)
            {
                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
                attackPosition += Rand.GetRandomVector2(-300, 300, (float)-200, (float)-100);
            }
            if (jobFrame == 30)
            {
                FaceTarget();
                canCancel = true;
                currentInput.X = 1;
                currentInput.Y = 6;

                // After each shot, attackPosition is set to player 0's exact position for the
                // following window.
                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
            }

            if (jobFrame == 120)
            {
                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
                attackPosition += Rand.GetRandomVector2(-300, 300, (float)-200, (float)-100);
            }
            if (jobFrame == 210)
            {
                FaceTarget();
                canCancel = true;
                currentInput.X = 1;
                currentInput.Y = 6;

                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
            }

            if (jobFrame == 300)
            {
                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
                attackPosition += Rand.GetRandomVector2(-300, 300, (float)-200, (float)-100);
            }
            if (jobFrame == 390)
            {
                FaceTarget();
                canCancel = true;
                currentInput.X = 1;
                currentInput.Y = 6;

                attackPosition = Game1.GetActorPosition(Game1.GetPlayerActorIndex(0));
            }

            if (jobFrame == 600)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }
    }
}
