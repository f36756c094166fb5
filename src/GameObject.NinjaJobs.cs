/*
 * Runs the per-frame scripts for actors that use the ninja moves: attack jobs, a spark explosion,
 * a rising column-blast projectile, steering toward a target, and collision resolution against map
 * tiles and other objects. The attack and approach routines are keyed on jobFrame. Each one sets
 * velocity, stick values, currentInput and flags for the current frame. When its sequence ends it
 * writes currentJob and jobFrame back, returning to job 0, or handing off to job 82 or 26. The
 * explosion action is keyed on curActionFrame instead. For map collision, CollisionDetection
 * pushes the hitbox out and adds the pushes into tPx/tPy. CollisionVelocity reads those sums to
 * choose collideSide, and CollisionEffect draws the impact from that side. ObjectCollisionX and
 * ObjectCollisionY each resolve one axis against another object's box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        #region //ai functions
        /// <summary>
        /// Homing combo slash. Until frame 62 it rebuilds velocity every frame from the stick
        /// direction toward the target. At frame 30 it adds a one-frame burst. The job ends at
        /// frame 90.
        /// </summary>
        public void RexComboSlash()
        {
            holdY = true;
            if (jobFrame < 62)
            {
                ignoreFriction = true;
                ignoreGravity = true;
                holdDash = true;
                StickTarget();
                velocity.X = leftStickX;
                velocity.Y = leftStickY;
                GetTargetDistance();
                // Scales the unit stick direction by jobFrame * 0.13 * (targetDistance - 50) *
                // 0.02. For example, at frame 20 and distance 250 this is 2.6 * 4 = 10.4. Below a
                // distance of 50 the factor turns negative, so the velocity points opposite the
                // stick direction.
                velocity *= jobFrame * .13F * (((targetDistance - 50) * .02f));
                // Adds half the target's own velocity, so the dash keeps pace with a target that
                // is moving.
                velocity += Game1.GetActorVelocity(attackTarget) * .5f;
                GetFaceTargetRotation();
            }
            if (jobFrame < 80)
            {
                holdDash = true;
            }
            // During the first 30 frames, unless currentAction is 271, the actor keeps turning to
            // the target and stays cancellable. The input (5,6) is also re-sent on each of those
            // frames.
            if (jobFrame < 30 && currentAction != 271) { FaceTarget(); canCancel = true; currentInput.X = 5f; currentInput.Y = 6f; }
            switch (jobFrame)
            {
                // The homing block above has already overwritten velocity this frame, so this
                // burst of 20 times the stick adds on top of it. On the next frame the homing
                // block replaces it again.
                case 30:
                    canCancel = true;
                    StickTarget();
                    velocity.X += leftStickX * 20;
                    velocity.Y -= leftStickY * 20;
                    currentInput.X = 1f;
                    currentInput.Y = 5f;
                    break;
                // Ends the job. Only subType 4 also calls GhostKO first, and chargeTime is cleared
                // along with the job state.
                case 90:
                    if (subType == 4)
                    {
                        GhostKO();
                    }
                    currentJob = 0;
                    jobFrame = 0;
                    chargeTime = 0;
                    break;
            }
        }

        /// <summary>
        /// Vanishing move: the actor turns invisible at frame 1, moves at frame 19, and ends the
        /// job at frame 60.
        /// </summary>
        public void RexReversalBomb()
        {

            switch (jobFrame)
            {
                case 1:
                    invisible = true;
                    currentInput.X = 9;
                    break;
                case 19:
                    // GetRandomVector2 takes min X, max X, min Y and max Y, so the new position
                    // falls anywhere inside the current bounds rectangle.
                    position = Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top, Game1.currentBounds.Bottom);
                    break;
                case 2:
                    break;
                case 60:
                    {
                        jobFrame = 0;
                        currentJob = 0;
                        break;
                    }

            }
        }

        /// <summary>
        /// Homing slash whose dash speed grows with the square of jobFrame for most subtypes and
        /// linearly for subType 2. The cases below fire in the order 60, 76, 97 and 132, whatever
        /// order they are written in.
        /// </summary>
        public void RexSlash()
        {
            // Refreshes the assault image with mode 1 for the first 70 frames. NinjaDoubleSlash
            // and the other ninja moves use mode 0 instead.
            if (jobFrame < 70)
            {
                Game1.GetAssaultImage(index, 1);
            }
            if (jobFrame < 62)
            {
                ignoreFriction = true;
                ignoreGravity = true;
                holdDash = true;
                StickTarget();
                velocity.X = leftStickX;
                velocity.Y = leftStickY;
                GetTargetDistance();
                // Worked example at frame 40 and distance 250. The quadratic form gives 1600 *
                // 0.0014 * 2 = 4.48. The linear form for subType 2 gives 40 * 0.14 * 2 = 11.2, so
                // subType 2 reaches full speed much earlier in the dash.
                if (subType != 2) { velocity *= jobFrame * jobFrame * .0014f *(((targetDistance-50)*.01f)); }
                else { velocity *= jobFrame * .14f * (((targetDistance - 50) * .01f)); }
                velocity += Game1.GetActorVelocity(attackTarget) * .5f;
                GetFaceTargetRotation();
            }
            // The actor keeps facing the target until frame 72, ten frames after the homing dash
            // has stopped.
            if (jobFrame < 72) { FaceTarget(); }
            switch (jobFrame)
            {
                case 1:
                    break;
                case 4:
                    break;
                case 59: break;
                // Opens the cancel window and sends the slash input (1,6) on the frame the dash
                // ends.
                case 60:
                    canCancel = true;
                    currentInput.Y = 6f;
                    currentInput.X = 1f;
                    break;
                case 87:
                    break;
                // Friction comes back here and speed drops to 60%. Frame 97 cuts it to 30% of
                // that, so the actor slides to a stop.
                case 76:
                    ignoreFriction = false;
                    velocity *= 0.6f;
                    break;
                case 132:
                    {
                        currentJob = 0;
                        jobFrame = 0;
                        break;
                    }
                case 97:
                    velocity *= 0.3f;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Entrance for a ghost copy. Gravity is on but friction is ignored, so the copy hops in a
        /// random arc for about 40 frames and then hands over to job 82.
        /// </summary>
        public void NinjaGhostIntro()
        {
            ignoreFriction = true;
            ignoreGravity = false;
            switch (jobFrame)
            {
                case 1:
                    Poof();
                    // The random vector lies in X -1..1 and Y -2..-1, and times 10 gives X from
                    // -10 to 10 and Y from -20 to -10. The launch is therefore always toward
                    // negative Y, with a random sideways drift.
                    velocity = Rand.GetRandomVector2(-1, 1, -2, -1) * 10;
                    FaceTarget();
                    currentInput.X = 4;
                    // Doubles the usual spawn invincibility, so the copy cannot be hit while it is
                    // popping in.
                    spawnInvincibility = spawnInvincibilityMax * 2;
                    break;
                default:
                    break;
            }
            // jobFrame is set to -1 here, not 0, when the job is handed to 82.
            if (jobFrame > 40)
            {
                currentJob = 82;
                jobFrame = -1;
            }
        }

        /// <summary>
        /// Two-part homing slash. subType 1 homes for up to 100 frames, and other subtypes home for
        /// 62 frames. subType 8 adds a teleport beside the target at frame 4. After frame 97 the
        /// script jumps ahead 80 frames and ends at 200.
        /// </summary>
        public void NinjaDoubleSlash()
        {
            
            // Ghost copies are capped at speed 13 throughout.
            if (ghost) { CapVelocity(13); }
            if (jobFrame < 70)
            {
                Game1.GetAssaultImage(index, 0);
                // On even objectTimer frames a non-ghost actor leaves an afterimage (NewImage 15),
                // which gives a trail on every other frame.
                if (objectTimer % 2 == 0 && !ghost)
                {
                    NewImage(15);
                }
            }
            else
            {
                // Once past frame 70 gravity is switched off on every frame, so the actor floats
                // for the rest of the job.
                ignoreGravity = true;
            }
            if (subType == 1)
            {
                if (jobFrame < 100)
                {
                    ignoreFriction = true;
                    ignoreGravity = true;
                    holdDash = true;
                    StickTarget();
                    velocity.X = leftStickX;
                    velocity.Y = leftStickY;
                    GetTargetDistance();
                    if (subType != 2) { velocity *= jobFrame * jobFrame * .0014f * (((targetDistance - 50) * .01f)); }
                    else { velocity *= jobFrame * .14f * (((targetDistance - 50) * .01f)); }
                    velocity += Game1.GetActorVelocity(attackTarget) * .5f;
                    // Each axis is clamped to ±20 on its own, not the vector length. For example,
                    // (30,-5) becomes (20,-5), and a diagonal can still reach about 28.
                    float capPower = 20;
                    if (velocity.X > capPower) { velocity.X = capPower; }
                    if (velocity.X < -capPower) { velocity.X = -capPower; }
                    if (velocity.Y > capPower) { velocity.Y = capPower; }
                    if (velocity.Y < -capPower) { velocity.Y = -capPower; }
                    GetFaceTargetRotation();
                }
            }
            else
            {
                if (jobFrame < 62)
                {
                    // Gravity and friction are only forced off outside frames 40–60. Case 40 turns
                    // gravity back on and nothing here overrides it, so the actor drops for those
                    // frames while the homing continues.
                    if (jobFrame < 40 || jobFrame > 60) { ignoreGravity = true; ignoreFriction = true; }
                    holdDash = true;
                    StickTarget();
                    velocity.X = leftStickX;
                    velocity.Y = leftStickY;
                    GetTargetDistance();
                    if (subType != 2) { velocity *= jobFrame * jobFrame * .0014f * (((targetDistance - 50) * .01f)); }
                    else { velocity *= jobFrame * .14f * (((targetDistance - 50) * .01f)); }
                    velocity += Game1.GetActorVelocity(attackTarget) * .5f;
                    float capPower = 20;
                    if (velocity.X > capPower) { velocity.X = capPower; }
                    if (velocity.X < -capPower) { velocity.X = -capPower; }
                    if (velocity.Y > capPower) { velocity.Y = capPower; }
                    if (velocity.Y < -capPower) { velocity.Y = -capPower; }
                    GetFaceTargetRotation();
                }
            }
            // Facing is kept until frame 130. After the jump at frame 97 jobFrame is already 177,
            // so in practice facing holds up to frame 97.
            if (jobFrame < 130) { FaceTarget(); }
            switch (jobFrame)
            {
                case 1:
                    {
                        
                        // subType 8 makes a smoke puff where it stands before it teleports at
                        // frame 4.
                        if (subType == 8) { Poof(); }
                        break;
                    }
                case 4:
                    {
                        if (subType == 8)
                        {
                            // Places the actor 500 units from the target on the side set by
                            // GetActorFacing, tilted by a random Y. With Y = 0 the offset is
                            // (±500, 0). With Y = 1 it normalizes to about (±354, 354).
                            position = Game1.GetActorPosition(attackTarget);
                            Vector2 poofPos = new Vector2(0, 0);
                            if (Game1.GetActorFacing(attackTarget))
                            { poofPos.X = 1f; }
                            else { poofPos.X = -1f; }
                            poofPos.Y = Rand.GetRandomFloat(-1, 1);
                            poofPos.Normalize();
                            poofPos *= 500f;
                            position += poofPos;
                            Poof();
                        }
                        currentInput.Y = 6f;
                        currentInput.X = 9f;
                        break;
                    }
                // Turns gravity back on for the mid-slash window of frames 40–61.
                case 40:
                    {
                        ignoreGravity = false;
                        break;
                    }
                // First cancel window. Frame 87 repeats the same (1,6) input for the second cut.
                case 48:
                    {
                        canCancel = true;
                        currentInput.Y = 6f;
                        currentInput.X = 1f;
                        break;
                    }
                // Gravity is disabled again once the homing window ends for the non-subType-1
                // path.
                case 62:
                    ignoreGravity = true;
                    break;
                case 76:
                    ignoreFriction = false;
                    velocity *= 0.6f;
                    break;
                case 87:
                    currentInput.Y = 6f;
                    currentInput.X = 1f;
                    break;

                case 200:
                    currentJob = 0;
                    jobFrame = -1;

                    break;
                // Adding 80 moves jobFrame from 97 to 177. This skips frames 98–176, and case 200
                // then ends the job 23 frames later.
                case 97:
                    velocity *= 0.3f;
                    if (subType == 5)
                    {
                        jobFrame += 80;
                    }
                    else
                    {
                        jobFrame += 80;

                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ground-pound from a hop. It steers sideways toward the target on every frame, then ends
        /// at frame 73 with a wait before the AI acts again.
        /// </summary>
        public void NinjaSneakPound()
        {
            // Holds a small upward stick for frames 11–14 to shape the hop after the initial
            // input.
            if (jobFrame > 10 && jobFrame < 15)
            {
                leftStickY = .4f;
            }
            StickTarget();
            // StickTarget runs before the push on every frame, so horizontal speed builds by 1.5
            // times the stick on each call.
            velocity.X += leftStickX * 1.5f;
            switch (jobFrame)
            {
                case 1:
                    leftStickY = .35f;
                    currentInput.X = 7;
                    break;
                case 20:
                    currentInput.X = 2;
                    break;
                case 21:
                    // For one frame it adds the target's full X velocity and half its Y velocity,
                    // aiming the pound where the target is heading.
                    velocity.X += Game1.GetActorVelocity(attackTarget).X;
                    velocity.Y += Game1.GetActorVelocity(attackTarget).Y * .5f;
                    break;
                // Ends the job with a cooldown of 200. actorType 10 gets a cooldown of 100, so
                // that type attacks twice as often.
                case 73:
                    leftStickX = 0;
                    waitTime = 200;
                    if (actorType == 10) { waitTime = 100; }
                    jobFrame = 0;
                    currentJob = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Teleport mixup. A random stick direction is rolled on frames 11–14. The actor re-faces
        /// the target at frame 16, and finishes once acting clears.
        /// </summary>
        public void NinjaTelepoMixup()
        {
            // Re-rolls on each of frames 11–14, and the roll made on frame 14 is the one left at
            // the end.
            if (jobFrame > 10 && jobFrame < 15)
            {
                int randInput = Rand.GetRandomInt(0, 5);
                // Cases 0–2 aim up-right, up-left or straight up. Cases 3 and 4 set only
                // leftStickX and keep whatever leftStickY already holds.
                switch (randInput)
                {
                    case 0:
                        leftStickY = .35f;
                        leftStickX = .3f;
                        break;
                    case 1:
                        leftStickY = .35f;
                        leftStickX = -.3f;
                        break;
                    case 2:
                        leftStickY = .35f;
                        leftStickX = 0f;
                        break;
                    case 3:
                        leftStickX = .3f;
                        break;
                    case 4:
                        leftStickX = -.3f;
                        break;
                }
                // In about half of the rolls both stick axes are halved. For example, (0.3, 0.35)
                // becomes (0.15, 0.175), which gives a shorter reposition.
                if (Rand.GetRandomInt(0, 2) == 1) { leftStickX *= .5f; leftStickY *= .5f; }
            }
            switch (jobFrame)
            {
                case 1:
                    leftStickY = 1;
                    currentInput.X = 7;

                    break;
                // Faces the target by comparing X positions directly and sets full upward stick
                // again.
                case 16:
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        facingLeft = false;
                    }
                    else
                    {
                        facingLeft = true;

                    }
                    leftStickY = 1;
                    break;
                case 15:
                    break;
                // While acting is still true, jobFrame is stepped back by one. The wind-down at
                // frame 33 therefore waits for the current action to finish.
                case 32:
                    if (acting == true)
                    {
                        jobFrame -= 1;
                    }
                    break;
                // Ends the job with the same cooldown rule as NinjaSneakPound: 200, or 100 for
                // actorType 10.
                case 33:
                    {
                        leftStickX = 0;
                        waitTime = 200;
                        if (actorType == 10) { waitTime = 100; }

                        jobFrame = 0;
                        currentJob = 0;
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Invisible dash to a point beside the target for the first 20 frames. The actor then
        /// reappears and rides along with the target until frame 60. The job ends at 120.
        /// </summary>
        public void NinjaSneakDash()
        {
            // subType 13 skips this approach. Because the else-if then catches frames 0–19,
            // subType 13 starts tracking the target at once.
            if (jobFrame < 20 && subType != 13)
            {
                attackPosition = Game1.GetActorPosition(attackTarget);

                if (Game1.GetActorFacing(attackTarget))
                {
                    attackPosition.X += 160;
                }
                else { attackPosition.X -= 160; }
                // Accelerates by 1% of the gap to the point 160 units beside the target on its
                // facing side. For example, a gap of (400,0) adds 4 per frame before clamping.
                velocity += (attackPosition - position) * .01f;
                // Each axis is capped at ±30, and the 0.99 below then trims it by 1% per frame.
                if (velocity.X > 30) { velocity.X = 30; }
                else if (velocity.X < -30) { velocity.X = -30; }
                if (velocity.Y > 30) { velocity.Y = 30; }
                else if (velocity.Y < -30) { velocity.Y = -30; }
                velocity *= .99f;
                if (subType == 13) { velocity *= 1.1f; }
                invisible = true;
            }
            else if (jobFrame < 60)
            {
                // From frame 20 to 59 the velocity is replaced by half the target's velocity. The
                // actor hovers alongside the target rather than moving under its own steering.
                holdY = true;
                FaceTarget();
                velocity = Game1.GetActorVelocity(attackTarget) * .5f;
                Game1.GetAssaultImage(index, 0);
            }
            // From frame 59 on the stick is re-aimed at the target on every frame.
            if (jobFrame > 58) { StickTarget(); }
            // On even objectTimer frames a non-ghost actor leaves an afterimage. On the other
            // frames it re-aims the stick while jobFrame is below 75.
            if (objectTimer % 2 == 0 && !ghost)
            {
                NewImage(15);
            }
            else if (jobFrame < 75)
            {
                StickTarget();
            }
            switch (jobFrame)
            {
                // The target point set here is 110 units beside the target. For subtypes other
                // than 13, frames 0–19 above replace it with the 160-unit point.
                case 0:
                    {
                        attackPosition = Game1.GetActorPosition(attackTarget);

                        if (Game1.GetActorFacing(attackTarget))
                        {
                            attackPosition.X += 110;
                        }
                        else { attackPosition.X -= 110; }
                        invisible = true;
                        if (subType != 13) { Poof(); }
                        currentInput.X = 4;
                        canCancel = true;


                        break;
                    }
                // Reappears. The actor halves its speed, puffs (except subType 13), becomes
                // visible and sends the strike input (2,6).
                case 20:
                    {
                        velocity *= .5f;
                        if (subType != 13) { Poof(); }
                        currentInput.X = 2;
                        currentInput.Y = 6;
                        FaceTarget();
                        invisible = false;



                        break;
                    }
                // jobFrame goes to -1 rather than 0 when the job ends here.
                case 120:
                    {
                        currentJob = 0;
                        jobFrame = -1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Jump and throw. The aim sweeps during frames 31–44. subType 5 repeats the jump and throw
        /// with a second sweep over frames 86–99.
        /// </summary>
        public void NinjaVertJumpKunai()
        {
            // Keeps the B button held for the whole job.
            holdB = true;
            // Rotates storedVelocity by an angle that rises every frame. At frame 31 it is -0.4
            // rad, at 35 it is 0, and at 44 it is 0.9 rad. The aim therefore swings further on
            // each frame, and it is rescaled to length 0.8 before being written to the stick.
            if (jobFrame > 30 && jobFrame < 45)
            {
                StickTarget();
                // Positive Z rotation on the stored vector. leftStickY takes its negated Y, so
                // stick-up and screen-up have opposite signs.
                Matrix rotater = Matrix.CreateRotationZ((jobFrame - 32) * .1f - .3f);
                storedVelocity = Vector2.Transform(storedVelocity, rotater);
                storedVelocity.Normalize();
                storedVelocity *= .8f;
                leftStickX = storedVelocity.X;
                leftStickY = -storedVelocity.Y;
            }
            if (jobFrame > 85 && jobFrame < 100)
            {
                StickTarget();
                Matrix rotater = Matrix.CreateRotationZ((jobFrame - 87) * .1f - .3f);
                storedVelocity = Vector2.Transform(storedVelocity, rotater);
                storedVelocity.Normalize();
                storedVelocity *= .8f;
                leftStickX = storedVelocity.X;
                leftStickY = -storedVelocity.Y;

            }
            if (jobFrame < 30)
            {
                Game1.GetAssaultImage(index, 0);
            }
            // Frames 3–31 add 0.5 to or subtract it from velocity.X each frame depending on
            // targetLeft(), up to 29 * 0.5 = 14.5 in total.
            if (jobFrame > 2 && jobFrame < 32)
            {
                if (targetLeft())
                { velocity.X += .5f; }
                else { velocity.X -= .5f; }
            }
            switch (jobFrame)
            {
                // Starts with a horizontal kick of 15 whose sign follows facingLeft after
                // FaceTarget.
                case 2:
                    FaceTarget();
                    currentInput.X = 4;
                    if (facingLeft)
                    {
                        velocity.X = 15;
                    }
                    else { velocity.X = -15; }
                    break;
                case 30:
                    currentInput.Y = 8;
                    currentInput.X = 3;
                    break;
                case 15:
                    FaceTarget();
                    break;
                // Only subType 5 continues to the second jump. Every other subtype ends here with
                // a 180 cooldown.
                case 57:
                    {
                        if (subType == 5)
                        {
                            currentInput.X = 4;
                        }
                        else
                        {
                            leftStickX = 0;
                            waitTime = 180;
                            jobFrame = -1;
                            currentJob = 0;
                        }
                        break;
                    }
                // Second throw input for subType 5, matching frame 30.
                case 85:
                    {
                        currentInput.Y = 8;
                        currentInput.X = 3;

                        break;
                    }
                // The subType 5 path ends with no cooldown.
                case 112:
                    {
                        leftStickX = 0;
                        waitTime = 0;
                        jobFrame = -1;
                        currentJob = 0;
                        break;
                    }
                case 70:
                    {
                        FaceTarget();
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Stationary shuriken turret. Velocity is zeroed and gravity ignored, so the actor hangs
        /// in place. It fires at frame 30, and after frame 55 it skips ahead by a rate-based
        /// amount. It loops back at 150 without leaving the job.
        /// </summary>
        public void NinjaShuriken()
        {
            // Re-targets through Game1.GetAttackTarget on every call instead of keeping the stored
            // attackTarget.
            attackTarget = Game1.GetAttackTarget();
            if (jobFrame > 30 && jobFrame < 50) { StickTarget(); }
            // Multiplies leftStickY by a random value from -1.1 to -0.9 each frame. Its sign flips
            // every call and its size jitters by up to 10%.
            leftStickY *= Rand.GetRandomFloat(-1.1f, -.9f);
            velocity *= 0f;
            ignoreGravity = true;
            holdDash = true;
            holdX = true;
            GetFaceTargetRotation();
            if (jobFrame > 0 && jobFrame < 30)
            {
                Game1.GetAssaultImage(index, 0);
            }
            switch (jobFrame)
            {
                case 30:
                    currentInput.X = 3;
                    currentInput.Y = 3;
                    break;
                case 55:
                    canCancel = true;
                    currentInput.Y = 6f;
                    currentInput.X = 9f;
                    // Jumps jobFrame ahead by 60 * sentryRate plus half of player 0's Wild+POW,
                    // truncated to int. For example, sentryRate 1 and Wild+POW 20 give 60 + 10 =
                    // 70, moving frame 55 to 125.
                    jobFrame += (int)(60 * sentryRate + (Game1.GetActorWildPlusPOW(Game1.GetPlayerActorIndex(0)) * .5f));
                    break;
                // Resets only jobFrame. currentJob keeps its value, so the turret repeats the
                // sequence.
                case 150: { jobFrame = 0; break; }
                default: break;
            }
        }
        #endregion
        #region //explosion functions
        /// <summary>
        /// One-shot explosion burst. It makes one spark 129, ten spark 128, four spark 127 (i = 0,
        /// 3, 6, 9), three each of sparks 15 and 198, and one spark 31, and plays the explosion
        /// cue.
        /// </summary>
        public void LowExplosion()
        {
            NewSpark(129);
            for (int i = 0; i < 10; i++)
            {
                NewSpark(128);
                if (i % 3 == 0) { NewSpark(127); }
            }
            for (int i = 0; i < 3; i++)
            {
                NewSpark(15);

                NewSpark(198);
                

            }
            NewSpark(31);
            Audio.PlayCue("explosion1");
        }

        /// <summary>
        /// Projectile that erupts in 12-frame cycles. Each cycle it jumps along its Y velocity,
        /// spawns a spark burst and grows a vertical hit column. It re-arms its hit on the last
        /// frame of each cycle and dies at frame 60.
        /// </summary>
        public void NinjaExplosionAct()
        {
            invincible = true;
            hitQuantity = 1;
            // The burst fires at frames 0, 12, 24, 36, 48 and 60. Each one moves Y by velocity.Y *
            // 100, which is -50 per cycle with the -0.5 set at frame 0. On frame 0 the move runs
            // before the setup below, so it uses the incoming velocity.
            if (curActionFrame % 12 == 0) { 
                position.Y += velocity.Y * 100;
                NewSpark(31);
                for (int i = 0; i < 12; i++)
                {
                    NewSpark(253);
                    NewSpark(252);
                    NewSpark(254);
                }
            }
            // On the last frame of each cycle it calls NewRegistry and re-enables hitActive, so a
            // target can be hit again by the next column.
            if (curActionFrame % 12 == 11) { NewRegistry(); hitActive = true; }
            // A column 30 wide whose height rises by 16 per frame of the cycle, extending upward
            // from position. At cycle frame 5 it spans Y-80 to Y.
            attackBox = new Rectangle((int)position.X - 15, (int)position.Y - (16) * (curActionFrame % 12), (30), (int)(16) * (curActionFrame % 12));
            // The adjuster's height runs half a cycle ahead of the box, because of the +6, and is
            // scaled by 1 + (Wild+POW) * 0.004. For example, Wild+POW 50 at frame 0 gives 6 * 20 *
            // 1.2 = 144. Wild and POW are only copied from the owner in case 0, after this line
            // has run.
            boxAdjuster = new Vector2((30), (20) * ((curActionFrame + 6) % 12) * (1 + (Wild + POW) * .004f));
            invisible = false;
            switch (curActionFrame)
            {
                // Frame 0 setup: configures the hit properties, takes its direction from the
                // owner, and copies the owner's Wild and POW for the scaling above.
                case 0:
                    
                    hitActive = true;
                    makeProjectile = false;
                    spinAttack = true;
                    hitBounce = false;
                    wildDamage = true;
                    attackBounce = true;
                    attackSound = 3;
                    attackSpark = 3;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 0;
                    attackDamage = 10;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    // Moves away from the owner. attackPower.X gets ±15 * 0.3 = ±4.5, then the
                    // drift speed itself is cut to ±1.5.
                    if (position.X > Game1.GetActorPosition(owner).X)
                    { velocity.X = 15; }
                    else { velocity.X = -15; }
                    attackPower.X = velocity.X * .3f;
                    velocity.X *= .1f;
                    velocity.Y = 0;
                    velocity.Y = -.5f;
                    attackPower.Y = -5f;
                    ignoreGravity = true;
                    ignoreFriction = true;
                    invisible = true;
                    currentAnimation = 63;
                    attackStun = 25;
                    projectile = true;
                    wildDamage = true;
                    Wild = Game1.GetActorWild(owner);
                    POW = Game1.GetActorPOW(owner);
                    ethereal = true;
                    break;
                case 60:
                    Death();
                    break;
                default:
                    break;
            }
        }
 #endregion
        #region //approach functions
        /// <summary>
        /// Steers toward the target, tilting the sprite and feeding the stick. Once within 220
        /// units it hands off to job 26 with no wait.
        /// </summary>
        public void TrickyApproach()
        {
            if (Game1.GetActorPosition(attackTarget).X > position.X)
            { facingLeft = false; }
            else { facingLeft = true; }

            holdDash = true;
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            // acos(-dy / distance) is the angle from straight up, and subtracting 1.57 makes it
            // relative to horizontal. For an offset of (300, -100), acos(0.316) ≈ 1.249, giving a
            // tilt of -0.32. The result is clamped to ±0.5 and mirrored when the target is to the
            // left.
            storeRot = (float)Math.Acos((-1f * storedVelocity.Y) / Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y)));
            storeRot -= 1.57f;
            if (storeRot < -.5f) { storeRot = -.5f; }
            if (storeRot > .5f) { storeRot = .5f; }
            if (storedVelocity.X < 0) { storeRot *= -1; }
            // Eases rotation 1/80 of the remaining gap per call, so the tilt changes slowly rather
            // than snapping.
            rotation += (storeRot - rotation) / 80;
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
            storedVelocity.Normalize();
            // Beyond 220 units the stick holds the unit direction to the target with Y negated.
            // Otherwise the approach ends and job 26 begins at frame 0.
            if (targetDistance > 220)
            {
                leftStickX = storedVelocity.X;
                leftStickY = storedVelocity.Y * -1;
            }
            else { waitTime = 0; jobFrame = 0; currentJob = 26; }
        }

        /// <summary>
        /// Same steering and 220-unit handoff to job 26 as TrickyApproach, except friction is
        /// switched back on first.
        /// </summary>
        public void BasicApproach()
        {
            ignoreFriction = false;
            if (Game1.GetActorPosition(attackTarget).X > position.X)
            { facingLeft = false; }
            else { facingLeft = true; }

            holdDash = true;
            storedVelocity = Game1.GetActorPosition(attackTarget) - position;
            storeRot = (float)Math.Acos((-1f * storedVelocity.Y) / Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y)));
            storeRot -= 1.57f;
            if (storeRot < -.5f) { storeRot = -.5f; }
            if (storeRot > .5f) { storeRot = .5f; }
            if (storedVelocity.X < 0) { storeRot *= -1; }
            rotation += (storeRot - rotation) / 80;
            targetDistance = (float)Math.Sqrt((storedVelocity.X * storedVelocity.X) + (storedVelocity.Y * storedVelocity.Y));
            storedVelocity.Normalize();
            if (targetDistance > 220)
            {
                leftStickX = storedVelocity.X;
                leftStickY = storedVelocity.Y * -1;
            }
            else { waitTime = 0; jobFrame = 0; currentJob = 26; }
        }

        /// <summary>
        /// Applies the map pushes gathered this frame. CollisionVelocity must run first, because it
        /// sets the collideSide that CollisionEffect reads, and the hitbox is rebuilt last.
        /// </summary>
        public void CollisionResponse()
        {
            // A living actorType 26 that is not objectType 3 is left untouched by map collision.
            // CollisionDetection uses the same guard.
            if (actorType == 26 && health > 0 && objectType != 3)
            {
                return;
            }
            
            CollisionVelocity();
            CollisionEffect();
            UpdateHitbox();
        }

        /// <summary>
        /// Shows the slam effect only while in hitstun and after the first bounce has set impact.
        /// The effect is placed on the hitbox edge that touched the wall.
        /// </summary>
        public void CollisionEffect()
        {
            if (impact && collideSide > 0 && hitStun>0)
            {
                // collideSide 3 means the actor was pushed toward -X, so the wall is on its right
                // edge. 12 means it was pushed up onto a floor, so the effect goes at the bottom.
                switch (collideSide)
                {
                    case 3:
                        Game1.CollisionEffect(new Vector2(hitBox.Right, position.Y), 9);
                        break;
                    case 9:
                        Game1.CollisionEffect(new Vector2(hitBox.Left, position.Y), 3);
                        break;
                    case 6:
                        Game1.CollisionEffect(new Vector2(position.X, hitBox.Top), 6);
                        break;
                    case 12:
                        Game1.CollisionEffect(new Vector2(position.X, hitBox.Bottom), 12);
                        break;
                }
                Audio.Play3DCue("slam", index, 0);
            }
        }

        /// <summary>
        /// Axis-aligned overlap test against one map rectangle. It pushes the actor out along the
        /// shallower overlap and adds the push into tPx or tPy for CollisionVelocity.
        /// </summary>
        public void CollisionDetection(Rectangle mapBox)
        {
            if (actorType == 26 && health > 0 && objectType != 3)
            {
                return;
            }
            
            // Width / 2 and Height / 2 are integer divisions before conversion to float, so odd
            // sizes lose half a unit.
            float rX = mapBox.Center.X;
            float rY = mapBox.Center.Y;

            float rwX = mapBox.Width / 2;
            float rhY = mapBox.Height / 2;

            float entityACenterx = hitBox.Center.X - rX; // difference
            // Overlap depth on X is the sum of the half-widths minus the distance between centers.
            // For example, a 50-wide tile centered at 100 and a 20-wide hitbox centered at 130
            // give 25 + 10 - 30 = 5.
            float entityAHalfWidth = rwX + (hitBox.Width / 2) - Math.Abs((float)entityACenterx); // How deep the collision is

            if (0 < entityAHalfWidth)
            {

                float entityACentery = hitBox.Center.Y - rY; // difference
                float entityAHalfHeight = rhY + (hitBox.Height / 2) - Math.Abs((float)entityACentery); // How deep the collision is

                // Continuing that example with the centers level and heights 50 and 40, the Y
                // depth is 25 + 20 - 0 = 45. 5 < 45, so the actor is pushed 5 along +X. When both
                // depths are equal, neither branch runs.
                if (0 < entityAHalfHeight)
                {
                    // Collision detected! Let's figure out which side the collision occured on

                    if (entityAHalfWidth < entityAHalfHeight) // The collision is more likely on the x axis.
                    {
                        if (entityACenterx < 0) // We collided on the left (for entityA)
                        {
                            // Multiply half width by -1 (because the collison is on the left)
                            entityAHalfWidth *= -1;
                        }
                        // Move entityA so that it is no longer colliding by adding the penetration distance to the x
                        position.X += entityAHalfWidth;
                        // Accumulates across all tiles tested this frame. CollisionVelocity
                        // compares the totals to decide which side was hit.
                        tPx += entityAHalfWidth;
                        collision = true;
                        // Rebuilds the hitbox at once, so the next tile tested this frame sees the
                        // corrected position.
                        UpdateHitbox();
                    }
                    else if (entityAHalfHeight < entityAHalfWidth) // The collision is more likely on the y axis
                    {
                        if (entityACentery < 0) // We collided on the top (for entityA)
                        {
                            // Multiply half height by -1 (because the collison is on the top)
                            entityAHalfHeight *= -1;
                        }

                        // Move entityA so that it is no longer colliding by adding the penetration distance to the y
                        position.Y += entityAHalfHeight;
                        // Negative tPy totals mean the actor was pushed up, which
                        // CollisionVelocity treats as landing.
                        tPy += entityAHalfHeight;
                        collision = true;
                        UpdateHitbox();


                    }

                }
            }


        }

        /// <summary>
        /// Pins a slammed actor against the wall. It does so once per hitSlam, because the flag is
        /// cleared here.
        /// </summary>
        public void WallStick()
        {
            
            if (hitSlam)
            {
                // Cuts velocity to 0.1% and turns off gravity, so the actor stays stuck where it
                // hit.
                velocity *= .001f;
                ignoreGravity = true;
                if (health > 0)
                {
                    // Only a living actor gets 100 frames of hitstun, and the smash flags and spin
                    // are set either way.
                    hitStun = 100;
                }
                projectiled = false;
                hitSlam = false;
                powerAttack = false;
                hitActive = false;
                spinSmashed = true;
                spinPower = .4f;
                smashed = true;
                Audio.PlayCue("slam2");
                Audio.PlayCue("earth1");
                Audio.PlayCue("slam");
            }
        }

        /// <summary>
        /// Turns this frame's accumulated map pushes into a contact side and a velocity response.
        /// The first bouncing impact reverses speed and calls WallStick. Later contacts zero the
        /// blocked axis.
        /// </summary>
        public void CollisionVelocity()
        {
            collideSide = 0;
            // Ties go to the X axis.
            if (Math.Abs(tPx) >= Math.Abs(tPy))
            {
                // A negative X push (actor moved left) means a wall on the right (3), and a
                // positive one means a wall on the left (9).
                if (tPx < 0)
                {
                    collideSide = 3;
                }
                else if (tPx > 0)
                {
                    collideSide = 9;
                }
                // Only the first impact bounces, because impact stays set afterwards. Firm objects
                // never bounce, and other contacts stop horizontal motion.
                if (!impact && hitBounce && !firmObject)
                {
                    impact = true;
                    if (hitBounce)
                    {
                        velocity.X *= -1;
                    }
                    WallStick();
                }
                else { velocity.X = 0; }
            }
            else if (Math.Abs(tPy) > Math.Abs(tPx))
            {
                // In this branch tPy is never zero. A positive push means a ceiling above (6).
                // Otherwise the actor was pushed up onto a floor (12), which restores its jumps.
                if (tPy > 0)
                {
                    collideSide = 6;
                }
                else
                {
                    // A floor contact clears arial, sets stepDown to 5, refills jumps to jumpMax
                    // and clears wallDown.
                    collideSide = 12;
                    arial = false;
                    stepDown = 5;
                    jumps = jumpMax;
                    wallDown = 0;
                }
                if (!impact && hitBounce && !firmObject)
                {
                    impact = true;
                    if (hitBounce)
                    {
                        velocity.Y *= -1;
                    }
                    WallStick();
                }
                else { velocity.Y = 0; }
            }
        }

        /// <summary>
        /// Resolves the X axis against another object's box. It sets collideSide and collision for
        /// any overlap but moves the actor only on X. When Y is the shallower axis the X correction
        /// is zeroed, leaving Y to ObjectCollisionY.
        /// </summary>
        public void ObjectCollisionX(Rectangle trueBox)
        {
             
            // Refreshes the hitbox first so the test uses this frame's position.
            UpdateHitbox();
            // Whether x or y had a bigger collision
            float rX = trueBox.Center.X;
            float rY = trueBox.Center.Y;

            float rwX = trueBox.Width / 2;
            float rhY = trueBox.Height / 2;

            float entityACenterx = hitBox.Center.X - rX; // difference
            float entityAHalfWidth = rwX + (hitBox.Width / 2) - Math.Abs((float)entityACenterx); // How deep the collision is

            if (0 < (float)entityAHalfWidth) // Collided on x but may have collided on y
            {

                float entityACentery = hitBox.Center.Y - rY; // difference
                float entityAHalfHeight = rhY + (hitBox.Height / 2)- Math.Abs((float)entityACentery); // How deep the collision is

                if (0 < (float)entityAHalfHeight) // Collided on y but may have collided on x as well
                {
                    // Collision detected! Let's figure out which side the collision occured on

                    if (entityAHalfWidth < entityAHalfHeight) // The collision is more likely on the x axis.
                    {
                        if (entityACenterx < 0) // We collided on the left (for entityA)
                        {
                            // Side 9 here means the hitbox center is left of the other box's
                            // center.
                            collideSide = 9;
                            collision = true;
                            // Multiply half width by -1 (because the collison is on the left)
                            if (!impact && hitBounce && !firmObject)
                            {
                                impact = true;
                                if (hitBounce)
                                {
                                    velocity.X *= -1;
                                    if (hitStun > 0 && actorType != 34)
                                    {
                                        Game1.CollisionEffect(new Vector2(trueBox.Left, position.Y), 9);
                                        Audio.Play3DCue("slam", index, 0);
                                    }
                                }
                            }
                            else if (hitStun > 0)
                            {
                                // After the first impact, an actor in hitstun still reverses X on
                                // every contact, so it keeps rebounding. Otherwise horizontal
                                // speed is stopped.
                                velocity.X *= -1;
                            }
                            else { velocity.X = 0; }
                            // Negated so the push moves the actor toward -X, away from the box.
                            entityAHalfWidth *= -1;
                            entityAHalfHeight = 0;

                        }
                        else // We collided on the right (for entityA)
                        {
                            // Hitbox center is right of the other box's center. The push stays
                            // positive, and the same bounce rules apply with the effect on the
                            // box's right edge.
                            collideSide = 3;
                            collision = true;
                            if (!impact && hitBounce && !firmObject )
                            {
                                impact = true;
                                if (hitBounce)
                                {
                                    velocity.X *= -1;
                                    if (hitStun > 0 && actorType != 34)
                                    {
                                        Game1.CollisionEffect(new Vector2(trueBox.Right, position.Y), 3);
                                        Audio.Play3DCue("slam", index, 0);
                                    }
                                }
                            }
                            else if (hitStun > 0)
                            {
                                velocity.X *= -1;
                            }
                            else { velocity.X = 0; }
                            entityAHalfHeight = 0;
                        }
                    }
                    else if (entityACentery < 0) // We collided on the top (for entityA)
                    {
                        // Top or bottom contact: only collideSide and collision are recorded here,
                        // and the zeroed X correction leaves position unchanged.
                        collideSide = 12;
                        collision = true;
                        entityAHalfWidth = 0;
                        entityAHalfHeight *= -1;



                    }
                    else
                    {
                        collideSide = 6;
                        collision = true;
                        entityAHalfWidth = 0;

                    }

                    // Move entityA so that it is no longer colliding by adding the penetration distance to the x
                    if (actorType == 26 && health > 0)
                    {
                        // A living actorType 26 keeps the flags set above but is not pushed.
                        return;
                    }
                    position.X += entityAHalfWidth;
                    UpdateHitbox();
                    


                }

            }


        }

        /// <summary>
        /// Y-axis partner of ObjectCollisionX against the same box. It handles vertical bounce,
        /// landing and the Y push, and only records the side when X is the shallower axis.
        /// </summary>
        public void ObjectCollisionY(Rectangle trueBox)
        {
            UpdateHitbox();
            // Whether x or y had a bigger collision
            float rX = trueBox.Center.X;
            float rY = trueBox.Center.Y;

            float rwX = trueBox.Width / 2;
            float rhY = trueBox.Height / 2;

            float entityACenterx = hitBox.Center.X - rX; // difference
            float entityAHalfWidth = rwX + (hitBox.Width / 2) - Math.Abs((float)entityACenterx); // How deep the collision is

            if (0 < (float)entityAHalfWidth) // Collided on x but may have collided on y
            {

                float entityACentery = hitBox.Center.Y - rY; // difference
                float entityAHalfHeight = rhY + (hitBox.Height / 2) - Math.Abs((float)entityACentery); // How deep the collision is

                if (0 < (float)entityAHalfHeight) // Collided on y but may have collided on x as well
                {
                    // Collision detected! Let's figure out which side the collision occured on

                    if (entityAHalfWidth < entityAHalfHeight) // The collision is more likely on the x axis.
                    {
                        // X-dominant overlap: collideSide is recorded and entityAHalfHeight is
                        // zeroed, so no Y movement results.
                        if (entityACenterx < 0) // We collided on the left (for entityA)
                        {
                            collideSide = 9;
                            collision = true;
                            // velocity on the x axis is already handled by ObjectCollisionX
                            entityAHalfWidth *= -1;
                            entityAHalfHeight = 0;

                            
                        }
                        else // We collided on the right (for entityA)
                        {
                            collideSide = 3;
                            collision = true;
                            // velocity on the x axis is already handled by ObjectCollisionX

                            entityAHalfHeight = 0;
                        }

                    }
                    else if (entityACentery < 0) // We collided on the top (for entityA)
                    {
                        // Hitbox center above the other box means the actor lands on it. The first
                        // bouncing impact flips Y, and other contacts stop vertical speed.
                        collideSide = 12;
                        collision = true;
                        if (!impact && hitBounce && !firmObject)
                        {
                            impact = true;
                            if (hitBounce)
                            {
                                velocity.Y *= -1;
                                if (hitStun > 0 && actorType != 34)
                                {
                                    Game1.CollisionEffect(new Vector2(position.X, trueBox.Top), 12);
                                    Audio.Play3DCue("slam", index, 0);
                                }
                                
                            }
                        }
                        else
                        {
                            velocity.Y = 0;
                        }
                        // Landing on an object sets jumps to 1, while map floors in
                        // CollisionVelocity refill jumps to jumpMax.
                        jumps = 1;
                        arial = false;
                        stepDown = 5;
                        entityAHalfWidth = 0;
                        entityAHalfHeight *= -1;
                        




                    }
                    else
                    {
                        // Hitbox center below the box means a ceiling contact. This uses the same
                        // bounce rule with the effect at the box's bottom edge, and the positive
                        // depth pushes the actor down.
                        collideSide = 6;
                        collision = true;
                        if (!impact && hitBounce && !firmObject)
                        {
                            impact = true;
                            if (hitBounce)
                            {
                                velocity.Y *= -1;
                                if (hitStun > 0 && actorType != 34)
                                {
                                    Game1.CollisionEffect(new Vector2(position.X, trueBox.Bottom), 6);
                                    Audio.Play3DCue("slam", index, 0);
                                }
                            }
                        }
                        else
                        {
                            velocity.Y = 0;
                        }
                        entityAHalfWidth = 0;

                    }

                    // Move entityA so that it is no longer colliding by adding the penetration distance to the y
                    if (actorType == 26 && health > 0)
                    {
                        // A living actorType 26 is not pushed on Y either.
                        return;
                    }
                    // Applies only the Y correction. It is negative for a top landing, which lifts
                    // the actor out of the box.
                    position.Y += entityAHalfHeight;
                    UpdateHitbox();
                    



                }

            }


        }

        #endregion
    }
}
