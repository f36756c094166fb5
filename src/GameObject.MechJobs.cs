/*
 * Per-tick behaviour routines for a partial GameObject class, split into AI jobs (stepped by
 * jobFrame) and attack actions (stepped by curActionFrame). None of them loops: each one reads its
 * counter and acts at fixed frames, so the counter must advance between calls for the schedule to
 * run. The routines act by setting stick values (leftStickX/leftStickY), writing simulated button
 * codes into currentInput, spawning objects through Game1.GetNewObject and playing audio cues.
 * Jobs end by setting currentJob to 0 and resetting jobFrame, while actions end by setting
 * currentAction to 0. The fields storedVelocity, storeRot, attackPosition and targetDistance are
 * shared scratch state, reused from one routine and call to the next.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.DirectX.DirectInput;
using SpriteSheetRuntime;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Tilts the body toward attackPosition, which is treated here as an absolute point. The
        /// direction vector must be non-zero for the angle to be finite.
        /// </summary>
        public void GetFacePositionRotation()
        {
            Vector2 tempVec = attackPosition - position;
            // Math.Acos of -Y/length measures the angle from screen-up (negative Y) in 0..pi.
            // Subtracting about a quarter turn gives 0 for horizontal, -1.57 for straight up and
            // +1.57 for straight down. For example, (3, -4) has length 5, so acos(0.8) = 0.64 and
            // 0.64 - 1.57 = -0.93.
            storeRot = (float)(Math.Acos(-1 * tempVec.Y / Math.Sqrt(tempVec.X * tempVec.X + tempVec.Y * tempVec.Y)));
            storeRot -= 1.57f;
            // For targets to the left the sign is flipped, so the tilt mirrors with facing. (-10,
            // 5) gives acos(-0.447) - 1.57 = 0.46, which becomes -0.46.
            if (tempVec.X < 0)
            {
                storeRot = storeRot * -1;
            }
            // Clamps the tilt to ±0.5 rad, so the -0.93 from the example above becomes -0.5.
            if (storeRot < -0.5f)
            {
                storeRot = -0.5f;
            }
            if (storeRot > 0.5f)
            {
                storeRot = 0.5f;
            }
            // Eases toward the target tilt by 1/80 of the remaining gap each call. From 0 toward
            // 0.5, the first call adds 0.00625, and the gap shrinks by a factor of 79/80 per call.
            rotation += (storeRot - rotation) / 80;
        }

        /// <summary>
        /// Same tilt as GetFacePositionRotation, but it aims at the target's position plus
        /// attackPosition, so attackPosition acts as an offset from the target. The result is left
        /// in storedVelocity.
        /// </summary>
        public void GetFaceTargetRotation()
        {
            storedVelocity = (Game1.GetActorPosition(attackTarget) + attackPosition) - position;
            storeRot = (float)(Math.Acos(-1 * storedVelocity.Y / Math.Sqrt(storedVelocity.X * storedVelocity.X + storedVelocity.Y * storedVelocity.Y)));
            storeRot -= 1.57f;
            if (storedVelocity.X < 0)
            {
                storeRot = storeRot * -1;
            }
            if (storeRot < -0.5f)
            {
                storeRot = -0.5f;
            }
            if (storeRot > 0.5f)
            {
                storeRot = 0.5f;
            }
            rotation += (storeRot - rotation) / 80;
        }

        /// <summary>
        /// Aims straight at the target with no offset. Unlike the other two, it snaps the rotation
        /// when facing has just flipped.
        /// </summary>
        public void GetFaceTargetRotationAlt()
        {
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            storeRot = (float)(Math.Acos(-1 * storedVelocity.Y / Math.Sqrt(storedVelocity.X * storedVelocity.X + storedVelocity.Y * storedVelocity.Y)));
            storeRot -= 1.57f;
            if (storedVelocity.X < 0)
            {
                storeRot = storeRot * -1;
            }
            if (storeRot < -0.5f)
            {
                storeRot = -0.5f;
            }
            if (storeRot > 0.5f)
            {
                storeRot = 0.5f;
            }
            // When prevFacingLeft differs from facingLeft, the rotation jumps to the new tilt so
            // it does not ease across the mirror. The easing step that follows then adds nothing,
            // because the gap is zero.
            if (prevFacingLeft != facingLeft)
            {
                rotation = storeRot;
            }
            rotation += (storeRot - rotation) / 80;
        }

        /// <summary>
        /// Sets the rotation directly from the velocity direction, with no clamp or easing, so the
        /// full range of about ±1.57 is possible. The velocity must be non-zero.
        /// </summary>
        public void VelocityRotation()
        {
            storeRot = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
            storeRot -= 1.57f;
            if (velocity.X < 0)
            {
                storeRot = storeRot * -1;
            }
            rotation = storeRot;
        }

        /// <summary>
        /// Velocity-based tilt like VelocityRotation, but clamped to ±0.5 rad and applied at once
        /// rather than eased.
        /// </summary>
        public void VelocityRotationYAxis()
        {
            storeRot = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
            storeRot -= 1.57f;
            if (velocity.X < 0)
            {
                storeRot = storeRot * -1;
            }
            if (storeRot < -0.5f)
            {
                storeRot = -0.5f;
            }
            if (storeRot > 0.5f)
            {
                storeRot = 0.5f;
            }
            rotation = storeRot;
        }

        public void MinorChase()
        {
            // Ends the chase job by clearing the stick, the wait and the job when the horizontal
            // gap to the target passes this test.
            if (Math.Abs(Game1.GetActorPosition(attackTarget).X - position.X) > 200 &&
                Math.Abs(Game1.GetActorPosition(attackTarget).X - position.X) < 100)
            {
                leftStickX = 0;
                waitTime = 0;
                jobFrame = 0;
                currentJob = 0;
            }
        }

        /// <summary>
        /// One-shot job: it writes button code 4 into currentInput.X and ends itself in the same
        /// call.
        /// </summary>
        public void MechBombDrop()
        {
            currentInput.X = 4;
            currentJob = 0;
            jobFrame = -1;
        }

        /// <summary>
        /// Strafing fire job. It floats with gravity off, pushes the stick right, climbs until it
        /// is about 50 units above the target, and fires on a fixed rhythm.
        /// </summary>
        public void MechCarpetFire()
        {
            ignoreGravity = true;
            leftStickX = 1;
            if (jobFrame == 1)
            {
                FaceTarget();
            }
            // Screen Y grows downward, so while the body is lower than 50 units above the target,
            // velocity.Y is decreased each call to lift it.
            if (position.Y > Game1.GetActorPosition(attackTarget).Y - 50)
            {
                velocity.Y -= 1;
            }
            // Fires on multiples of 6 below 90, which is at most 15 presses (frames 0, 6, ...,
            // 84). The job then idles until frame 111 before ending.
            if (jobFrame % 6 == 0 && jobFrame < 90)
            {
                currentInput.X = 1;
            }
            if (jobFrame > 110)
            {
                currentJob = 0;
                jobFrame = -1;
            }
            // The rotation is forced flat every call, overriding any tilt set elsewhere.
            rotation = 0;
        }

        /// <summary>
        /// Five presses of button code 1, six frames apart (frames 2 to 26). It faces the target
        /// only before the first press and ends at frame 40.
        /// </summary>
        public void MechShooting()
        {
            ignoreGravity = true;
            switch (jobFrame)
            {
                case 2: FaceTarget(); currentInput.X = 1; break;
                case 8: currentInput.X = 1; break;
                case 14: currentInput.X = 1; break;
                case 20: currentInput.X = 1; break;
                case 26: currentInput.X = 1; break;
                case 40: currentJob = 0; jobFrame = -1; break;
            }
        }

        /// <summary>
        /// Spawns object type 32 at the current position, owned by this team and index, then drops
        /// straight back to action 0 with attributes reset and rotation flattened.
        /// </summary>
        public void MechFireMicroMissile()
        {
            Audio.PlayCue("arrowswish");
            Audio.PlayCue("missileswoosh");
            NewSpark(31);
            Game1.GetNewObject(32, 0, position, team, index, 0, 0, 0, -1);
            currentAction = 0;
            curActionFrame = 0;
            ResetAttributes();
            ignoreGravity = true;
            rotation = 0;
        }

        /// <summary>
        /// Like the micro-missile launch but with object type 31. It skips ResetAttributes, calls
        /// StickTarget and sets animation looping, and leaves the rotation untouched.
        /// </summary>
        public void MechFireMissile()
        {
            Audio.PlayCue("arrowswish");
            Audio.PlayCue("missileswoosh");
            NewSpark(31);
            Game1.GetNewObject(31, 0, position, team, index, 0, 0, 0, -1);
            currentAction = 0;
            curActionFrame = 0;
            ignoreGravity = true;
            StickTarget();
            loopAnimation = true;
        }

        /// <summary>
        /// Bomb launch: object type 33 with a single swish cue. Otherwise it resets the same way as
        /// the micro-missile launch.
        /// </summary>
        public void MechFireBomb()
        {
            Audio.PlayCue("arrowswish");
            NewSpark(31);
            Game1.GetNewObject(33, 0, position, team, index, 0, 0, 0, -1);
            currentAction = 0;
            curActionFrame = 0;
            ResetAttributes();
            ignoreGravity = true;
            rotation = 0;
        }

        /// <summary>
        /// Gun action stepped by curActionFrame. Frame 0 sets up, frame 6 may fire, and frame 20
        /// ends.
        /// </summary>
        public void MechShoot()
        {
            switch (curActionFrame)
            {
                case 0:
                    rotation = 0;
                    ignoreGravity = true;
                    ignoreFriction = false;
                    canCancel = false;
                    acting = true;
                    break;
                case 6:
                    // While holdX is set, the frame is rewound to 1, so frames 1 to 6 repeat. A
                    // shot can come every time frame 6 is reached, and frame 20 is never reached
                    // while the button is held.
                    if (holdX == true)
                    {
                        curActionFrame = 1;
                    }
                    // Fires only when a stick axis is outside a ±0.01 deadzone. A centred stick
                    // passes frame 6 without firing.
                    if (leftStickX > 0.01f || leftStickX < -0.01f || leftStickY > 0.01f || leftStickY < -0.01f)
                    {
                        Audio.PlayCue("gun2");
                        NewSpark(122);
                        Game1.GetNewObject(27, 0, position, team, index, 0, 0, 0, -1);
                    }
                    break;
                case 20: currentAction = 0; curActionFrame = 0; break;
            }
            // Damps velocity by 5% every call. After 20 calls about 36% remains (0.95^20 ≈ 0.36).
            velocity = velocity * 0.95f;
        }

        /// <summary>
        /// Entrance action. It holds the body still and invincible with gravity off and cannot be
        /// cancelled. It plays a cue on frame 1 and frees the body at frame 30.
        /// </summary>
        public void MechAppear()
        {
            canCancel = false;
            invincible = true;
            ignoreGravity = true;
            // Multiplying by zero pins the body in place on every frame of the entrance, not just
            // the first.
            velocity = velocity * 0;
            currentAnimation = 210;
            acting = true;
            if (curActionFrame == 1)
            {
                Audio.PlayCue("transmission1");
            }
            if (curActionFrame == 30)
            {
                invincible = false;
                currentAction = 0;
                canCancel = true;
            }
        }

        /// <summary>
        /// Free-flight movement. The horizontal push is leftStickX * moveRate and the vertical push
        /// is half of that. A positive stick Y lowers velocity.Y, so it moves the body up the
        /// screen.
        /// </summary>
        public void MechMove()
        {
            canCancel = true;
            velocity.X += leftStickX * moveRate;
            velocity.Y -= leftStickY * moveRate * 0.5f;
            // A stick at exactly 0 counts as not right, so an idle stick turns the body to face
            // left.
            if (leftStickX > 0)
            {
                facingLeft = false;
            }
            else
            {
                facingLeft = true;
            }
            // Loops the action counter through a short cycle by setting it back to -1 once it
            // passes 5.
            if (curActionFrame > 5)
            {
                curActionFrame = -1;
            }
        }

        /// <summary>
        /// Launches in one call: object type 4 while holdR is held, otherwise type 5. It then
        /// returns to action 0.
        /// </summary>
        public void MechMacross()
        {
            ignoreGravity = true;
            if (holdR == true)
            {
                Game1.GetNewObject(4, 0, position, team, index, 0, 0, 0, -1);
            }
            else
            {
                Game1.GetNewObject(5, 0, position, team, index, 0, 0, 0, -1);
            }
            Audio.PlayCue("arrowswish");
            Audio.PlayCue("missileswoosh");
            curActionFrame = 0;
            currentAction = 0;
        }

        /// <summary>
        /// Approach job. It steers toward the target minus the attackPosition offset until within
        /// range, then slows and hands over to job 36.
        /// </summary>
        public void MechCarpetRange()
        {
            // Only AI levels above 4 turn to face the target during the approach.
            if (AI > 4)
            {
                if (Game1.GetActorPosition(attackTarget).X > position.X)
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }

            storedVelocity = Game1.GetActorPosition(attackTarget);
            storedVelocity -= attackPosition;

            storedVelocity -= position;

            storeRot = (float)(Math.Acos(-1 * storedVelocity.Y /
                                                 Math.Sqrt(storedVelocity.X * storedVelocity.X +
                                                           storedVelocity.Y * storedVelocity.Y)));
            storeRot -= 1.57f;
            // The clamp runs before the sign flip here, which gives the same result because the
            // ±0.5 limit is symmetric.
            if (storeRot < -0.5f)
            {
                storeRot = -0.5f;
            }
            if (storeRot > 0.5f)
            {
                storeRot = 0.5f;
            }
            if (storedVelocity.X < 0)
            {
                storeRot = storeRot * -1;
            }

            rotation += (storeRot - rotation) / 80;

            // The distance is taken before Normalize, which rescales storedVelocity to unit length
            // in place.
            targetDistance =
                (float)
                (Math.Sqrt(storedVelocity.X * storedVelocity.X + storedVelocity.Y * storedVelocity.Y));
            storedVelocity.Normalize();


            // The stick follows the unit direction, with Y negated because the stick's up is
            // screen-negative Y. For example, with approachDistance 800 the body keeps steering
            // while more than 328 units away.
            if (targetDistance > approachDistance - 472)
            {
                leftStickX = storedVelocity.X;
                leftStickY = storedVelocity.Y * -1;
            }
            else
            {
                // Inside range, velocity is cut to a quarter and job 36 starts from jobFrame 0.
                velocity *= 0.25f;
                jobFrame = 0;
                currentJob = 36;
            }
        }

        /// <summary>
        /// Same approach logic as MechCarpetRange, but inside range it hands over to job 33.
        /// </summary>
        public void MechCloseShot()
        {
            if (AI > 4)
            {
                if (Game1.GetActorPosition(attackTarget).X > position.X)
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }

            storedVelocity = Game1.GetActorPosition(attackTarget);
            storedVelocity -= attackPosition;

            storedVelocity -= position;

            storeRot = (float)(Math.Acos(-1 * storedVelocity.Y /
                                                 Math.Sqrt(storedVelocity.X * storedVelocity.X +
                                                           storedVelocity.Y * storedVelocity.Y)));
            storeRot -= 1.57f;
            if (storeRot < -0.5f)
            {
                storeRot = -0.5f;
            }
            if (storeRot > 0.5f)
            {
                storeRot = 0.5f;
            }
            if (storedVelocity.X < 0)
            {
                storeRot = storeRot * -1;
            }

            rotation += (storeRot - rotation) / 80;

            targetDistance =
                (float)
                (Math.Sqrt(storedVelocity.X * storedVelocity.X + storedVelocity.Y * storedVelocity.Y));
            storedVelocity.Normalize();


            if (targetDistance > approachDistance - 472)
            {
                leftStickX = storedVelocity.X;
                leftStickY = storedVelocity.Y * -1;
            }
            else
            {
                velocity *= 0.25f;
                jobFrame = 0;
                currentJob = 33;
            }
        }

        /// <summary>
        /// Lunge attack stepped by curActionFrame. It pins currentAction to 87 each call, sets up
        /// the hit on frame 0, is live during frames 4 to 9, and ends at 50.
        /// </summary>
        public void MechTackle()
        {
            attackSound = 3;
            acting = true;
            currentAction = 87;
            hitQuantity = 1;

            switch (curActionFrame)
            {
                case 0:
                    NewRegistry();
                    hitActive = false;
                    hitPause = 6;
                    attackStun = 20;
                    attackDamage = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    powerAttack = false;
                    highAttack = false;
                    canCancel = false;

                    attackPower.X = 15;
                    attackPower.Y = -15;

                    // Facing only changes when the stick is past ±0.05, so a near-centred stick
                    // keeps the current facing.
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    // The lunge adds 30 times the stick deflection. A full right push adds 30 to
                    // velocity.X, and a full up push subtracts 30 from velocity.Y.
                    velocity.X += leftStickX * 30;
                    velocity.Y += leftStickY * -30;
                    ignoreGravity = true;
                    break;

                case 4:
                    // hitActive is set on frame 4 and cleared on frame 10, giving a six-frame hit
                    // window.
                    hitActive = true;
                    break;

                case 10:
                    hitActive = false;
                    break;

                case 50:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Pushes the stick fully toward the current facing: -1 when facing left, otherwise 1.
        /// </summary>
        public void GetTechType()
        {
            if (facingLeft)
            {
                leftStickX = -1;
            }
            else
            {
                leftStickX = 1;
            }
            Rand.GetRandomInt(0, 1);
        }

        /// <summary>
        /// Missile job with variants by subType. Before frame 45 it moves to a firing spot; after
        /// that it recoils or holds. subType 1 fires twice, and subType 3 stays put and restarts
        /// the cycle at frame 205.
        /// </summary>
        public void MechMissileFire()
        {
            if (jobFrame < 45)
            {
                if (subType != 3)
                {
                    // Accelerates by 0.5% of the offset to attackPosition each call, capped by
                    // CapVelocity(20). A spot 600 units away adds 3 per call.
                    velocity += (attackPosition - position) * 0.005f;
                    CapVelocity(20);
                    GetFaceTargetRotationAlt();
                }
                // Every subType calls GetAssaultImage and faces the target during the approach,
                // including subType 3, which does not move.
                Game1.GetAssaultImage(index, 0); FaceTarget();
            }
            else
            {
                if (subType == 3)
                {
                    velocity *= 0;
                }
                else
                {
                    StickTarget();
                    // Each call flips and scales velocity to 30%, so it dies out with alternating
                    // sign: 10, then -3, then 0.9.
                    velocity *= -1;
                    velocity *= 0.3f;
                }
            }
            switch (jobFrame)
            {
                case 1:
                    Game1.SparkTarget(attackTarget, 199);
                    // Picks a firing spot beside the target: a horizontal offset of a multiple of
                    // 100 drawn from Rand.GetRandomInt(4, 8), sometimes mirrored, plus a vertical
                    // offset from Rand.GetRandomFloat(-200, 150).
                    attackPosition.X = Rand.GetRandomInt(4, 8) * 100;
                    if (Rand.GetRandomInt(0, 2) == 1)
                    {
                        attackPosition.X *= -1;
                    }
                    attackPosition.Y = Rand.GetRandomFloat(-200, 150);
                    attackPosition += Game1.GetActorPosition(attackTarget);
                    // A spot within 60 units of the left edge of currentBounds is re-picked to the
                    // target's right. The right-edge check then runs on the result, and a spot too
                    // far right is moved to the target's left.
                    if (attackPosition.X < Game1.currentBounds.Left + 60)
                    {
                        attackPosition.X = Rand.GetRandomInt(4, 8) * 100;
                        attackPosition.X += Game1.GetActorPosition(attackTarget).X;
                    }
                    if (attackPosition.X > Game1.currentBounds.Right - 60)
                    {
                        attackPosition.X = Rand.GetRandomInt(4, 8) * -100;
                        attackPosition.X += Game1.GetActorPosition(attackTarget).X;
                    }
                    break;

                // Fires with button code 2. Except for subType 3, it also kicks velocity.X by 12
                // away from the facing direction.
                case 45: currentInput.X = 2;
                    Audio.PlayCue("missilelaunch1");
                    if (subType != 3)
                    {
                        if (facingLeft)
                        {
                            velocity.X += 12;
                        }
                        else
                        {
                            velocity.X -= 12;
                        }
                    }

                    break;

                // subType 1 marks the target again, ahead of its second shot at frame 100.
                case 55: if (subType == 1)
                    {
                        Game1.SparkTarget(attackTarget, 199);
                    }
                    break;
                // At frame 100, subType 1 fires again and carries on to 205, subType 3 carries on,
                // and every other subType ends here.
                case 100:
                    if (subType == 1)
                    {
                        currentInput.X = 2;
                        Audio.PlayCue("missilelaunch1");
                    }
                    else if (subType != 3)
                    {
                        jobFrame = -1;
                        currentJob = 0;
                    }
                    break;
                // subType 3 returns to frame 0, so a new firing spot is picked at frame 1 and the
                // job repeats with no end of its own. subType 1 ends here.
                case 205:
                    if (subType == 3)
                    {
                        jobFrame = 0;
                    }
                    else
                    {
                        jobFrame = -1;
                        currentJob = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Marks the first player's actor on frame 1, not attackTarget. It presses button code 3 on
        /// every call from frame 31 through 36, then ends with waitTime 300.
        /// </summary>
        public void MechSalvoFire()
        {
            if (jobFrame == 1)
            {
                Game1.SparkTarget(Game1.GetPlayerActorIndex(0), 199);
            }
            if (jobFrame > 30)
            {
                currentInput.X = 3;
            }
            if (jobFrame > 35)
            {
                leftStickX = 0;
                waitTime = 300;
                jobFrame = 0;
                currentJob = 0;
            }
        }

        /// <summary>
        /// Faces the target while pushing the stick away from it at 0.8, presses code 5 on frame 1,
        /// and ends at frame 35.
        /// </summary>
        public void BackflipRetreat()
        {
            if (Game1.GetActorPosition(attackTarget).X > position.X)
            {
                facingLeft = false;
                leftStickX = -0.8f;
            }
            else
            {
                facingLeft = true;
                leftStickX = 0.8f;
            }
            if (jobFrame == 1)
            {
                currentInput.X = 5;
            }
            if (jobFrame == 35)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }

        /// <summary>
        /// Resets the job and action counters, then, only for actorType 1 with subType 2, picks a
        /// follow-up job at random. For every other actor, currentJob is left as it was.
        /// </summary>
        public void GetRetreat()
        {
            jobFrame = 0;
            canCancel = true;
            curActionFrame = 0;
            currentAction = 0;
            switch (actorType)
            {
                case 1:
                    switch (subType)
                    {
                        case 2:
                            {
                                // Results 0, 1 and 2 pick jobs 31, 11 and 9. Any other result
                                // falls to default, which keeps the current job.
                                switch (Rand.GetRandomInt(0, 3))
                                {
                                    default:
                                    {
                                        break;
                                    }
                                    case 0:
                                    {
                                        currentJob = 31;
                                        break;
                                    }
                                    case 1:
                                    {
                                        currentJob = 11;
                                        break;
                                    }
                                    case 2:
                                    {
                                        currentJob = 9;
                                        break;
                                    }
                                }
                                break;
                            }
                    }
                    break;
            }
        }

        /// <summary>
        /// Holds button code 5 on currentInput.Y every call. On frame 9 it adds a small hop
        /// (velocity.Y -3) and a push of Rand.GetRandomInt(7, 11) away from the target while still
        /// facing it. It ends at frame 40.
        /// </summary>
        public void BackdashRetreat()
        {
            currentInput.X = 0;
            currentInput.Y = 5;
            if (jobFrame == 9)
            {
                velocity.Y = -3;
                if (Game1.GetActorPosition(attackTarget).X > position.X)
                {
                    facingLeft = false;

                    velocity.X -= Rand.GetRandomInt(7, 11);
                }
                else
                {
                    facingLeft = true;

                    velocity.X += Rand.GetRandomInt(7, 11);
                }
            }
            if (jobFrame == 40)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }

        /// <summary>
        /// Homes on the target at 65% stick strength until it is close or has searched too long. It
        /// then runs a countdown on negative jobFrame values: code 4 at -60, code 1 at -40, and an
        /// end at -1.
        /// </summary>
        public void NinjaSearchSlash()
        {
            StickTarget();
            FaceTarget();
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            targetDistance =
                (float)
                (Math.Sqrt(storedVelocity.X * storedVelocity.X + storedVelocity.Y * storedVelocity.Y));
            // Scales whatever StickTarget left in the stick, and flips the Y sign.
            leftStickX *= 0.65f;
            leftStickY *= -0.65f;
            // Within 200 units after frame 0, or beyond frame 130, jobFrame is set to -60, unless
            // currentAction is 64, which delays the jump. During the negative countdown this test
            // fails, so the else branch turns gravity off.
            if ((jobFrame > 0 && targetDistance < 200) || (jobFrame > 130))
            {
                if (currentAction != 64)
                {
                    jobFrame = -60;
                }
            }
            else
            {
                ignoreGravity = true;
            }

            if (jobFrame == -60)
            {
                currentInput.X = 4;
                currentInput.Y = 6;
            }
            if (jobFrame == -40)
            {
                currentInput.X = 1;
                currentInput.Y = 6;
            }
            if (jobFrame == -1)
            {
                jobFrame = 0;
                currentJob = 0;
            }
        }

        /// <summary>
        /// Teleport slash. Frame 1 presses code 7 with the stick forward, and frames 2 to 18 drift
        /// at 0.3. Frame 20 presses code 3 with code 6 on Y, and frames 20 to 69 steer toward the
        /// target. Frame 83 retreats.
        /// </summary>
        public void NinjaTelepoSlash()
        {
            if (jobFrame > 19 & jobFrame < 70)
            {
                if (Game1.GetActorPosition(attackTarget).X > position.X)
                {
                    leftStickX = 0.8f;
                    facingLeft = false;
                }
                else
                {
                    leftStickX = -0.8f;
                    facingLeft = true;
                }
                if (Game1.GetActorPosition(attackTarget).Y > position.Y)
                {
                    leftStickY = -0.9f;
                }
                else
                {
                    leftStickY = 0.9f;
                }
            }
            if (jobFrame > 1 & jobFrame < 19)
            {
                leftStickX = 0.3f;
            }
            switch (jobFrame)
            {
                case 1:
                    leftStickY = 0.1f;
                    leftStickX = 1;
                    currentInput.X = 7;
                    break;
                case 20:
                    currentInput.Y = 6;
                    currentInput.X = 3;
                    break;
                case 21:
                    // Adds the target's horizontal velocity once, so the slash keeps pace with a
                    // moving target.
                    velocity.X += Game1.GetActorVelocity(attackTarget).X;
                    break;
                // Stops the stick and calls GetRetreat, which may pick the next job. Otherwise the
                // counters are reset and the old job number stays.
                case 83:
                    leftStickX = 0;
                    GetRetreat();
                    break;
            }
        }

        /// <summary>
        /// Vanishes on frame 1 and reappears on frame 8 at a spot 110 units to the side of the
        /// target. From frame 9 it presses the attack at frames 8, 70 and 90 and follows the
        /// target, then retreats at frame 120. holdDash is set every call.
        /// </summary>
        public void NinjaTelepoDash()
        {
            holdDash = true;
            if (jobFrame < 9)
            {
                // Before frame 9, velocity is 10% of the gap to attackPosition. Frames 1 to 7 use
                // whatever attackPosition held before frame 8 sets it.
                velocity = (attackPosition - position) * 0.1f;
            }
            else
            {
                // Once hitConfirm is set, horizontal steering stops and facing is frozen, while
                // vertical steering goes on.
                if (hitConfirm == false)
                {
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        leftStickX = 0.65f;
                        facingLeft = false;
                    }
                    else
                    {
                        leftStickX = -0.65f;
                        facingLeft = true;
                    }
                }
                if (Game1.GetActorPosition(attackTarget).Y > position.Y)
                {
                    leftStickY = -0.9f;
                }
                else
                {
                    leftStickY = 0.9f;
                }
                // Until frame 49 it holds Y and copies half of the target's velocity, which
                // replaces the stick-driven drift.
                if (jobFrame < 50)
                {
                    holdY = true;
                    velocity = Game1.GetActorVelocity(attackTarget) * 0.5f;
                }
            }
            switch (jobFrame)
            {
                case 1:
                    Poof();
                    ethereal = true;
                    invisible = true;
                    invincible = true;
                    break;
                case 8:
                    // The spot is 110 units right of the target when GetActorFacing returns true,
                    // otherwise 110 left. It is then jittered by Rand.GetRandomInt(-20, 20)
                    // horizontally and a multiple of 20 from Rand.GetRandomInt(-4, 4) vertically.
                    if (Game1.GetActorFacing(attackTarget))
                    {
                        attackPosition = Game1.GetActorPosition(attackTarget);
                        attackPosition.X += 110;
                    }
                    else
                    {
                        attackPosition = Game1.GetActorPosition(attackTarget);
                        attackPosition.X -= 110;
                    }
                    attackPosition.X += Rand.GetRandomInt(-20, 20);
                    attackPosition.Y += Rand.GetRandomInt(-4, 4) * 20;
                    Poof();
                    currentInput.Y = 6;
                    currentInput.X = 2;
                    ethereal = false;
                    invisible = false;
                    invincible = false;
                    break;
                case 70:
                    currentInput.Y = 6;
                    currentInput.X = 2;
                    break;
                case 90:
                    currentInput.Y = 6;
                    currentInput.X = 2;
                    break;
                // GetRetreat runs first, then currentJob is forced to 0, so any job it picked is
                // discarded.
                case 120:
                    GetRetreat();
                    currentJob = 0;
                    jobFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// Three-part rush. Each call the stick is set to 70% of storedVelocity, so the direction
        /// captured on frame 0 drives every frame up to 21. From frame 22 it is horizontal only,
        /// and the job ends at 100.
        /// </summary>
        public void NinjaTripleRush()
        {
            leftStickX = storedVelocity.X * 0.7f;
            leftStickY = storedVelocity.Y * 0.7f;

            switch (jobFrame)
            {
                case 0:
                    // StickTarget and the Y flip overwrite the stick set above. The flipped result
                    // is saved in storedVelocity, and later calls scale it by 0.7 without flipping
                    // again.
                    StickTarget();
                    leftStickY *= -1;
                    velocity.Y *= 0.9f;
                    storedVelocity.Y = leftStickY;
                    storedVelocity.X = leftStickX;
                    currentInput.X = 1;
                    currentInput.Y = 6;
                    break;

                case 22:
                    StickTarget();
                    leftStickY *= -1;
                    velocity.Y *= 0.9f;
                    // Zeroing the stored Y makes the rest of the rush horizontal only. This step
                    // also sets hitConfirm and allows cancelling.
                    storedVelocity.Y = 0;
                    storedVelocity.X = leftStickX;
                    hitConfirm = true;
                    canCancel = true;
                    currentInput.X = 2;
                    currentInput.Y = 8;
                    break;

                case 100:
                    jobFrame = 0;
                    currentJob = 0;
                    break;
            }
        }

        /// <summary>
        /// Two-hit combo that pins currentAction to 70 and animation 129. The first hit runs frames
        /// 20 to 27, the second runs frames 40 to 47 with higher damage, and the action ends at
        /// frame 64.
        /// </summary>
        public void NinjaTwinSlash()
        {
            currentAnimation = 129;
            acting = true;
            currentAction = 70;
            hitQuantity = 1;
            // While holdR is clear, horizontal stick input adds speed only in the facing
            // direction. Vertical input always applies, with up moving up the screen.
            if (holdR == false)
            {
                if (facingLeft == true && leftStickX < 0)
                {
                    velocity.X += leftStickX * moveRate;
                }
                if (facingLeft == false && leftStickX > 0)
                {
                    velocity.X += leftStickX * moveRate;
                }
                velocity.Y += leftStickY * -moveRate;
            }

            switch (curActionFrame)
            {
                case 0:
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 1;
                    attackDamage = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    canCancel = false;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = false;
                    attackStun = 40;
                    attackSound = 5;
                    break;

                case 18:
                    Audio.PlayCue("swingQuick");
                    break;

                case 20:
                    // Knockback grows with speed: at velocity.X -6 the first hit pushes 16
                    // horizontally and 5 upward.
                    attackPower.X = 10 + Math.Abs(velocity.X);
                    attackPower.Y = -5;
                    hitActive = true;
                    break;

                case 28:
                    hitActive = false;
                    break;

                case 38:

                    Audio.PlayCue("swingMid");
                    break;

                case 40:
                    attackDamage = 20;
                    powerAttack = true;
                    attackBounce = true;
                    spinAttack = true;
                    highAttack = true;
                    attackSound = 5;
                    hitPause = 6;

                    // NewRegistry runs again before the second hit, as it did on frame 0 before
                    // the first.
                    NewRegistry();

                    attackPower.X = 4 + Math.Abs(velocity.X);
                    attackPower.Y = -14;

                    hitActive = true;
                    break;

                case 48:
                    hitActive = false;
                    break;

                case 64:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Vanishes for frames 0 to 4 and reappears at the centre of arenaBounds on frame 5. It
        /// throws with codes 3 and 8 on frame 15 and steers along a sweeping arc during frames 16
        /// to 29. It ends at 57 with waitTime 180.
        /// </summary>
        public void RexHomingShuriken()
        {
            holdDash = true;
            if (jobFrame > 15 & jobFrame < 30)
            {
                StickTarget();
                // Rotates storedVelocity by (jobFrame - 7) * 0.1 - 0.3 rad on each call, so the
                // turn grows from 0.6 rad at frame 16 to 1.9 rad at frame 29. The result is then
                // rescaled to a stick length of 1.95.
                Matrix tempMat = Matrix.CreateRotationZ((jobFrame - 7) * 0.1f - 0.3f);
                storedVelocity = Vector2.Transform(storedVelocity, tempMat);
                storedVelocity.Normalize();
                storedVelocity *= 1.95f;

                leftStickX = storedVelocity.X;
                // Y is negated because the stick's up is screen-negative Y.
                leftStickY = -storedVelocity.Y;
            }
            if (jobFrame < 5)
            {
                invisible = true;
                invincible = true;
            }
            switch (jobFrame)
            {
                case 0:
                    // At an equal X neither test passes, and facing is left unchanged.
                    if (Game1.GetActorPosition(attackTarget).X < position.X)
                    {
                        facingLeft = true;
                    }
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        facingLeft = false;
                    }
                    Poof();
                    break;

                case 5:
                    invincible = false;
                    invisible = false;
                    Poof();

                    // Reappears at the arena centre and halves its velocity.
                    position.X = Game1.arenaBounds.Center.X;
                    position.Y = Game1.arenaBounds.Center.Y;
                    velocity *= 0.5f;

                    break;
                case 15:
                    currentInput.Y = 8;
                    currentInput.X = 3;
                    break;

                case 16: FaceTarget(); break;

                case 57:
                    leftStickX = 0;
                    waitTime = 180;
                    jobFrame = 0;
                    currentJob = 0;
                    break;
            }
        }

        /// <summary>
        /// Same arc steering as RexHomingShuriken but without the vanish or arena jump. It holds B,
        /// steers during frames 3 to 29 (turn -0.7 rad at frame 3 up to 1.9), throws on frame 5 and
        /// ends at 57.
        /// </summary>
        public void RexShuriken()
        {
            holdB = true;
            if (jobFrame > 2 & jobFrame < 30)
            {
                StickTarget();
                Matrix tempMat = Matrix.CreateRotationZ((jobFrame - 7) * 0.1f - 0.3f);
                storedVelocity = Vector2.Transform(storedVelocity, tempMat);
                storedVelocity.Normalize();
                storedVelocity *= 1.95f;

                leftStickX = storedVelocity.X;
                leftStickY = -storedVelocity.Y;
            }
            switch (jobFrame)
            {
                case 0:
                    if (Game1.GetActorPosition(attackTarget).X < position.X)
                    {
                        facingLeft = true;
                    }
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        facingLeft = false;
                    }
                    break;

                case 5:
                    currentInput.Y = 8;
                    currentInput.X = 3;
                    break;

                case 6: FaceTarget(); break;

                case 57:
                    leftStickX = 0;
                    waitTime = 180;
                    jobFrame = 0;
                    currentJob = 0;
                    break;
            }
        }

        public void RexShock()
        {
        }

        /// <summary>
        /// Vanishes on frame 0 and reappears 400 units beside the target on frame 18. It dashes in
        /// at 20 on frame 24, becomes visible on 25, presses code 2 on 26 and ends at 80. It stays
        /// hidden and invincible until frame 24 and ethereal until frame 39.
        /// </summary>
        public void RexTeleportUpper()
        {
            if (jobFrame < 25)
            {
                invisible = true;
                invincible = true;
                FaceTarget();
            }
            if (jobFrame < 40)
            {
                ethereal = true;
            }
            else
            {
                ethereal = false;
            }
            // For frames 1 to 69 the stick pushes forward at half strength in the facing
            // direction.
            if (jobFrame > 0 & jobFrame < 70)
            {
                if (facingLeft)
                {
                    leftStickX = -0.5f;
                }
                else
                {
                    leftStickX = 0.5f;
                }
            }
            if (jobFrame > 23 & jobFrame < 60)
            {
                NewImage(13);
            }

            // During frames 24 to 35, velocity is 13% of the gap to the target each call. On frame
            // 24, the switch below then replaces the X part with the ±20 dash.
            if (jobFrame > 23 & jobFrame < 36)
            {
                velocity = (Game1.GetActorPosition(attackTarget) - position) * 0.13f;
            }
            switch (jobFrame)
            {
                case 0:
                    Poof();
                    break;
                case 18:
                    // Teleports beside the target: 400 units right when Rand.GetRandomInt(0, 2)
                    // returns 0, otherwise left. prevPosition is set to the same spot and velocity
                    // is cleared, so both agree after the jump.
                    position = Game1.GetActorPosition(attackTarget);
                    if (Rand.GetRandomInt(0, 2) == 0)
                    {
                        position.X += 400;
                    }
                    else
                    {
                        position.X -= 400;
                    }
                    prevPosition = position;
                    FaceTarget();
                    velocity *= 0;
                    Poof();
                    break;
                case 24:
                    FaceTarget();
                    if (facingLeft)
                    {
                        velocity.X = -20;
                    }
                    else
                    {
                        velocity.X = 20;
                    }
                    break;
                case 25:
                    invisible = false;
                    invincible = false;
                    FaceTarget();
                    break;
                case 26:
                    FaceTarget();
                    currentInput.X = 2;
                    break;
                case 27:
                    FaceTarget();
                    break;
                case 38:
                    FaceTarget();
                    break;
                case 39:
                    FaceTarget();
                    break;
                case 40:
                    FaceTarget();
                    break;
                case 60:
                    DampenAscent();
                    break;
                case 79:
                    FaceTarget();
                    break;
                case 80:
                    FaceTarget();
                    jobFrame = 0;
                    currentJob = 0;
                    // Clearing chargeTime here and in RexTeleportDive marks the end of the
                    // teleport.
                    chargeTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Like RexTeleportUpper, but the body appears 300 units above the target and 200 to one
        /// side. It holds jump every call, presses code 4 on frame 26 and ends at 50. There is no
        /// dash or homing pull.
        /// </summary>
        public void RexTeleportDive()
        {
            if (jobFrame < 25)
            {
                invisible = true;
                invincible = true;
                FaceTarget();
            }
            if (jobFrame < 40)
            {
                ethereal = true;
            }
            else
            {
                ethereal = false;
            }
            holdJump = true;
            if (jobFrame > 0)
            {
                if (facingLeft)
                {
                    leftStickX = -0.5f;
                }
                else
                {
                    leftStickX = 0.5f;
                }
            }
            switch (jobFrame)
            {
                case 0:
                    Poof();
                    break;
                case 18:
                    position = Game1.GetActorPosition(attackTarget);
                    position.Y -= 300;
                    if (Rand.GetRandomInt(0, 2) == 0)
                    {
                        position.X += 200;
                    }
                    else
                    {
                        position.X -= 200;
                    }
                    prevPosition = position;
                    FaceTarget();
                    velocity *= 0;
                    Poof();
                    break;
                case 24:
                    FaceTarget();
                    break;
                case 25:
                    invisible = false;
                    invincible = false;
                    FaceTarget();
                    break;
                case 26:
                    FaceTarget();
                    currentInput.X = 4;
                    break;
                case 27:
                    FaceTarget();
                    break;
                case 28:
                    FaceTarget();
                    break;
                case 50:
                    FaceTarget();
                    jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Flickers for frames 0 to 74, then stays hidden. Every 10 frames up to 160 it spawns a
        /// type-55 object, and it is invincible through frame 300. It ends at 320 and sets
        /// chargeTime to 1400.
        /// </summary>
        public void RexSwarm()
        {
            if (jobFrame < 75)
            {
                holdDash = true;
                // Frames that are multiples of 4 hide the body and add a spark, and frames at 4k+2
                // show it. That gives about two frames hidden and two shown.
                if (jobFrame % 4 == 0)
                {
                    invisible = true;
                    NewSpark(137);
                }
                else if (jobFrame % 4 == 2)
                {
                    invisible = false;
                }
            }
            else
            {
                invisible = true;
            }

            // Spawns at frames 0, 10, ..., 160, which is 17 objects. Each one is placed 250 units
            // from the centre of currentBounds in a random normalized direction.
            if (jobFrame % 10 == 0 && jobFrame < 161)
            {
                Game1.GetNewObject(55, 4,
                                   Vector2.Normalize(Rand.GetRandomVector2(-1, 1, -1, 1)) * 250 +
                                   new Vector2(Game1.currentBounds.Center.X, Game1.currentBounds.Center.Y), team,
                                   index, 98, 0, 5, -1);
            }
            // From frame 301 it is shown and vulnerable again, for the last frames before the job
            // ends at 320.
            if (jobFrame > 300)
            {
                invisible = false;
                invincible = false;
            }
            else
            {
                invincible = true;
            }
            switch (jobFrame)
            {
                case 0:
                    currentInput.X = 7;
                    FaceTarget();
                    break;
                case 320:
                    jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 1400;
                    break;
            }
        }
    }
}
