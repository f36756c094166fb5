/*
 * Per-tick move and projectile routines for GameObject. The moves are Ace's boosted dash, Valk's
 * held slash and stab with their AI jobs, and Joan's kicks; the projectiles are shockwaves, flak
 * bullets and shurikens. Each routine switches on a frame counter (curActionFrame, currentFrame or
 * jobFrame): it loads attack fields on the first frame, opens and closes hitActive over a window,
 * rewinds the counter to loop while a hold flag stays set, and clears currentAction, currentJob or
 * actorType to finish. The Valk job routines set holdX and holdY, which ValkSlash and ValkStab
 * read to keep their loops going. ShockwaveEmitter spawns objects with action 202, the action
 * number Shockwave gives itself.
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
        /// <summary>
        /// Tilts the sprite toward the direction of travel, within ±0.5 radians. Acos of the
        /// vertical component over the speed gives the angle from straight up (0..π). Subtracting
        /// π/2 makes level travel read 0. The sign of Y is flipped when facing left so the tilt
        /// mirrors. Example facing right: velocity (10, 0) gives acos(0) = π/2, so 0. Velocity (0,
        /// -10) gives acos(1) = 0, so -π/2, clamped to -0.5.
        /// </summary>
        public void PartialVelocityRotation()
        {
            if (!facingLeft)
            {
                rotation = (float)System.Math.Acos(-1f * velocity.Y / System.Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
            }
            else
            {
                rotation = (float)System.Math.Acos(1f * velocity.Y / System.Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
            }
            // 1.5707964 is π/2 as a float, which rebases the angle so horizontal motion is zero
            // tilt.
            rotation -= 1.5707964f;
            if (rotation < -0.5f)
            {
                rotation = -0.5f;
            }
            if (rotation > 0.5f)
            {
                rotation = 0.5f;
            }
        }

        /// <summary>
        /// Replaces a near-zero velocity with a unit push along the facing, so the Normalize that
        /// AceEighties calls next has a nonzero vector to work on. Example: velocity (0.01, -0.02)
        /// while facing left becomes (-1, 0). Any component outside ±0.05 leaves velocity
        /// untouched.
        /// </summary>
        public void NeutralStickVelocity()
        {
            // All four bounds are strict, so a component of exactly ±0.05 counts as a held stick.
            if (velocity.X < 0.05f && velocity.X > -0.05f && velocity.Y < 0.05f && velocity.Y > -0.05f)
            {
                velocity.Y = 0;
                if (facingLeft == true)
                {
                    velocity.X = -1;
                }
                else
                {
                    velocity.X = 1;
                }
            }
        }

        /// <summary>
        /// Ace's stick-aimed boost attack. Frame 0 fixes a direction and speed into storedVelocity.
        /// That speed is re-imposed on every tick from frame 6 to 30 so gravity and friction cannot
        /// bend the path. Frames 17 back to 11 loop while skillTimer is under 20. The action ends
        /// on frame 37.
        /// </summary>
        public void AceEighties()
        {
            currentAnimation = 11;
            attackSound = 2;
            
            acting = true;
            
            // Fires one spark per frame still left before 15. Frame 0 emits 15 sparks, frame 10
            // emits 5, and from frame 15 on it emits none.
            for (int i = curActionFrame; i < 15; i++)
            {
                NewSpark(154);
            }
            // Emits one spark on each even frame from 16 to 24.
            if (curActionFrame > 15 && curActionFrame < 25 && curActionFrame % 2 == 0)
            {
                NewSpark(185);
            }
            HitCancel(15);
            // Runs before the switch, so a velocity set in the switch on frames 6 to 30 (such as
            // the -5 on frame 6) lasts only the current tick.
            if (curActionFrame < 31 && curActionFrame > 5)
            {
                velocity = storedVelocity;


            }

            // Grows the hit box with Wild plus POW. Example: Wild + POW = 100 gives an adjuster of
            // (30, 20), and 0 gives (20, 10).
            boxAdjuster.X = (Wild + POW) * 0.1f + 20;
            boxAdjuster.Y = (Wild + POW) * 0.1f + 10;

            boxPusher = -velocity * 1.5f;

            // Follows the travel direction while the dash is live. After frame 25 the tilt shrinks
            // 10% per tick toward level.
            if (curActionFrame < 25)
            {
                PartialVelocityRotation();
            }
            else
            {
                rotation *= 0.9f;
            }

            switch (curActionFrame)
            {
                case 0:

                    CrashCost();
                    spinAttack = true;
                    attackDamage = 5;
                    hitConfirm = false;
                    NewRegistry();
                    canCancel = false;
                    // A stick beyond ±0.05 sets the facing, and a stick inside the dead zone keeps
                    // the previous facing.
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    hitActive = false;
                    highAttack = false;
                    powerAttack = true;
                    ignoreGravity = true;
                    attackSlam = false;
                    attackBounce = true;
                    hitQuantity = 0;
                    attackStun = 35;
                    attackPower.X = -1;
                    attackPower.Y = -10;
                    hitPause = 2;
                    // Stick Y is negated because screen Y grows downward.
                    velocity.X = leftStickX;
                    velocity.Y = -leftStickY;
                    // Must precede Normalize: a centred stick would otherwise leave a zero vector
                    // to normalize.
                    NeutralStickVelocity();
                    velocity.Normalize();
                    // Speed is fixed at 21 whatever the stick deflection. The upward part is then
                    // capped at 17. Example: stick straight up gives (0, -21), and the cap turns
                    // it into (0, -17).
                    velocity *= 21;
                    if (velocity.Y < -17f)
                    {
                        velocity.Y = -17f;
                    }
                    // Later frames copy this value back into velocity, so it has to be set before
                    // frame 6.
                    storedVelocity = velocity;
                    rapidAttack = false;
                    wildDamage = true;
                    Audio.PlayCue("boost");
                    break;
                case 1:
                    FrameAdvance(1);
                    break;
                case 6:
                    // Picks one of the two voice cues at random; any other value from GetRandomInt
                    // plays neither.
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0:
                            Audio.PlayCue("aceyeah1");
                            break;
                        case 1:
                            Audio.PlayCue("acewoo1");
                            break;
                    }



                    velocity.Y = -5;
                    Audio.PlayCue("chase");
                    FrameAdvance(1);
                    break;
                case 9:
                    hitActive = true;
                    break;
                case 17:
                    // Loops frames 11 to 17 while skillTimer stays below 20. hitActive was raised
                    // at frame 9 and stays up through the loop.
                    if (skillTimer < 20)
                    {
                        curActionFrame = 11;
                        currentFrame = 11;
                    }
                    break;
                case 21:
                    hitActive = false;
                    break;
                case 25:
                    ignoreGravity = false;
                    break;
                case 37:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    // Returns to action 0 and frame 0, handing the object back from this move.
                    currentAction = 0;
                    curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// A variant of the boosted dash. Velocity is the raw stick times 24 with no normalizing,
        /// so a half-tilted stick gives half the speed. currentAction is forced to 15 on every
        /// tick. Frames 24 back to 18 loop while X is held and Wild remains, and the action ends on
        /// frame 44.
        /// </summary>
        public void AceEightiesOLD()
        {
            currentAnimation = 11;
            attackSound = 2;
            acting = true;
            currentAction = 15;

            for (int i = curActionFrame; i < 15; i++)
            {
                NewSpark(154);
            }
            if (curActionFrame > 15 && curActionFrame < 25 && curActionFrame % 2 == 0)
            {
                NewSpark(185);
            }
            HitCancel(25);
            // Re-imposes the frame-0 velocity on frames 5 to 24, so the -5 set on frame 6 lasts
            // one tick only.
            if (curActionFrame < 25 && curActionFrame > 4)
            {
                velocity = storedVelocity;


            }

            switch (curActionFrame)
            {
                case 0:

                    spinAttack = true;
                    attackDamage = 5;
                    hitConfirm = false;
                    NewRegistry();
                    canCancel = false;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    hitActive = false;
                    highAttack = false;
                    powerAttack = true;
                    ignoreGravity = true;
                    attackSlam = false;
                    attackBounce = true;
                    hitQuantity = 0;
                    attackStun = 30;
                    attackPower.X = 1;
                    attackPower.Y = -10;
                    hitPause = 4;
                    velocity.X = leftStickX * 24;
                    velocity.Y = -leftStickY * 24;
                    storedVelocity = velocity;
                    rapidAttack = false;
                    wildDamage = true;
                    break;
                case 6:
                    switch (Rand.GetRandomInt(0, 2))
                    {
                        case 0:
                            Audio.PlayCue("aceyeah1");
                            break;
                        case 1:
                            Audio.PlayCue("acewoo1");
                            break;
                    }



                    velocity.Y = -5;
                    Audio.PlayCue("chase");
                    break;
                case 13:
                    ignoreGravity = false;
                    break;
                case 16:
                    hitActive = true;
                    break;
                case 24:
                    // Each pass through frame 24 with X held spends 3 Wild, clamped at 0. Example:
                    // Wild 5 drops to 2, then to 0 after clamping. The next arrival finds Wild at
                    // 0, drops hitActive and lets the action run on toward frame 44.
                    if (Wild <= 0 || !holdX)
                    {
                        hitActive = false;
                    }
                    else
                    {
                        curActionFrame = 18;
                        currentFrame = 18;
                        Wild -= 3;
                        if (Wild < 0)
                        {
                            Wild = 0;
                        }
                    }
                    break;
                case 44:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// Travelling ground emitter. Every fourth frame it spawns a Shockwave object (action 202)
        /// at its own position. It removes itself by setting actorType to -1 after frame 80, or
        /// once it has stopped horizontally after objectTimer passes 10.
        /// </summary>
        public void ShockwaveEmitter()
        {
            // The collision box is rebuilt each tick as an 8×8 square anchored at the current
            // position.
            hitBox = new Rectangle((int)position.X, (int)position.Y, 8, 8);
            ignoreFriction = true;
            ignoreGravity = false;
            currentAction = 201;
            hitBounce = false;
            hitActive = false;

            
            if (curActionFrame == 0)
            {
                ignoreHazards = true;
                invincible = true;
                currentAnimation = 63;
                // Direction comes from the owner's frame parity. On an even frame the wave travels
                // the way the owner faces and starts 40 px behind that direction. On an odd frame
                // both are reversed. Example: owner facing left on an even frame gives velocity
                // -15 and a start 40 px to the right.
                if (Game1.GetActorFrame(owner) % 2 == 0)
                {
                    if (Game1.GetActorFacing(owner))
                    {
                        velocity.X = -15;
                        position.X += 40;
                    }
                    else
                    {
                        velocity.X = 15;
                        position.X -= 40;
                    }
                }
                else
                {
                    if (Game1.GetActorFacing(owner))
                    {
                        velocity.X = 15;
                        position.X -= 40;
                    }
                    else
                    {
                        velocity.X = -15;
                        position.X += 40;
                    }
                }
            }
            if (curActionFrame % 4 == 0)
            {
                NewSpark(130);
                Audio.PlayCue("earth1");
                Game1.GetNewObject(36, 0, position, team, index, 202, 0, 5, -1);
            }
            
            // A horizontal speed of exactly 0 ends the emitter only after objectTimer exceeds 10.
            if (curActionFrame > 80 || (velocity.X == 0 && objectTimer > 10))
            {
                actorType = -1;
            }

            // Dust sparks are emitted only while the emitter is on the ground.
            if (!arial)
            {
                NewSpark(131);
            }
        }

        /// <summary>
        /// One stationary hit spawned by ShockwaveEmitter. Velocity is zeroed on every tick, and
        /// the attack box reaches 120 px above the spawn point. The object removes itself after
        /// frame 10.
        /// </summary>
        public void Shockwave()
        {
            velocity = new Vector2(0, 0);

            if (curActionFrame == 0)
            {
                ignoreHazards = true;
                boxAdjuster = new Vector2(20, 80);
                currentAction = 202;
                NewRegistry();
                hitQuantity = 1;
                attackSound = 3;
                attackSpark = 1;
                powerAttack = true;
                attackBounce = false;
                attackStun = 30;
                attackDamage = 30;
                attackPower.X = 0;
                attackPower.Y = -15;
                hitBounce = false;
                hitBox = new Rectangle((int)position.X, (int)position.Y, 4, 4);
                // Centres the 60-px-wide box horizontally and places it above the position.
                // Example: position (500, 300) gives X 470 to 530 and Y 180 to 300.
                attackBox = new Rectangle((int)position.X, (int)position.Y, 60, 120);
                attackBox.X -= 30;
                attackBox.Y -= 120;
                hitActive = true;
                currentAnimation = 63;
                invincible = true;
                spinAttack = true;
                
            }
            // Re-raises hitActive every tick after frame 2.
            if (curActionFrame > 2)
            {
                hitActive = true;
            }
            if (curActionFrame > 10)
            {
                actorType = -1;
            }
        }

        public void AddFlame()
        {
            // Spawns object 45 at the current X and at the bottom edge of the hit box, which puts
            // the flame at the feet rather than at the position point.
            Game1.GetNewObject(45, 0, new Vector2(position.X, hitBox.Bottom), team, index, 224, 14, 5, -1);
        }

        /// <summary>
        /// Calls Poof on job frame 0 only; every other frame does nothing.
        /// </summary>
        public void ValkReversal()
        {
            switch(jobFrame)
            {
                case 0:
                    Poof();
                    break;
            }
        }

        /// <summary>
        /// AI job for Valk's dash slash, keyed off jobFrame. On frames 6 to 48 it closes in on
        /// attackTarget, and on frames 34 to 57 it keeps facing the target until a hit lands. The
        /// job clears at frame 100.
        /// </summary>
        public void ValkDashSlash()
        {
            if (jobFrame > 0 && jobFrame < 30)
            {
                Game1.GetAssaultImage(index, 0);
            }

            if (jobFrame > 5 && jobFrame < 49)
            {
                // While the target is over 350 px away and skillTimer is under 240, the job holds
                // X and steps jobFrame back one. This keeps the approach from running out before
                // Valk is close.
                GetTargetDistance();
                if (targetDistance > 350 && skillTimer < 240)
                {
                    holdX = true;
                    jobFrame--;
                }
                // Beyond 150 px it accelerates 1 unit per tick straight at the target. Closer in,
                // only the vertical part changes, aiming at a point 30 px above the target.
                if (targetDistance > 150)
                {
                    velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 1;
                }
                else if (position.Y < Game1.GetActorPosition(attackTarget).Y + 200
                    || position.Y > Game1.GetActorPosition(attackTarget).Y - 200)
                {
                    velocity.Y += Vector2.Normalize(Game1.GetActorPosition(attackTarget) + new Vector2(0, -30f) - position).Y * 1;
                }
            }

            if (jobFrame > 33 && jobFrame < 58 && hitConfirm == false)
            {
                FaceTarget();
            }

            if (jobFrame > 70)
            {
                if (position.Y > Game1.GetActorPosition(attackTarget).Y - 75 || arial == false)
                {
                    velocity.Y = -2;
                }
            }

            // Damps vertical speed 7% per tick, on every frame of the job.
            velocity.Y *= 0.93f;

            switch (jobFrame)
            {
                case 0:
                    FaceTarget();
                    canCancel = true;
                    // Sets the first component of currentInput to 1 on job frame 0. ValkStabbing
                    // sets the same component to 2.
                    currentInput.X = 1;
                    break;
                case 100:
                    jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 0;
                    FaceTarget();
                    break;
            }
        }

        /// <summary>
        /// Valk's slash. Frames 9 to 32 form a charge loop that repeats while X is held, and
        /// releasing X jumps to 33. The swing's hit window runs from 61 to 68. Frame 74 replays the
        /// swing once from frame 34 under animation 430. The action ends on frame 96.
        /// </summary>
        public void ValkSlash()
        {
            boxAdjuster = new Vector2(15, 40);
            // Releasing X at any point in frames 19 to 32 skips straight to 33; on frames 9 to 18
            // the charge continues regardless.
            if (curActionFrame > 18 && curActionFrame < 33 && holdX == false)
            {
                curActionFrame = 33;
                currentFrame = 33;
            }
            if (curActionFrame < 33)
            {
                SmashDust();
            }
            NewImage(2);
            switch(curActionFrame)
            {
                case 0:
                    currentAnimation = 426;
                    makeProjectile = false;
                    spinAttack = false;
                    attackBounce = true;
                    attackSound = 6;
                    attackStun = 30;
                    attackPower.X = 20;
                    attackPower.Y = 10;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackDamage = 80;
                    // subType 1 lowers damage to 60 and stun to 15. It also switches to animation
                    // 430 at frame 33, so the replay at frame 74 never triggers for it.
                    if (subType == 1)
                    {
                        attackDamage = 60;
                        attackStun = 15;
                    }
                    attackHoming = false;
                    wildDamage = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    spinAttack = true;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = true;
                    ignoreFriction = false;
                    DampenAscent();
                    hitActive = false;
                    break;
                case 4:
                    Audio.PlayCue("valkmove");
                    break;
                case 32:
                    if (holdX)
                    {
                        currentFrame = 9;
                        curActionFrame = 9;
                    }
                    break;
                case 33:
                    FaceTarget();
                    if (subType == 1)
                    {
                        currentFrame = 0;
                        currentAnimation = 430;
                    }
                    break;
                case 49:
                    FaceTarget();
                    break;
                case 59:
                    Audio.PlayCue("valkattack1");
                    break;
                case 61:
                    Audio.PlayCue("swingMid");
                    hitActive = true;
                    break;
                case 69:
                    hitActive = false;
                    break;
                case 74:
                    // The animation acts as a one-shot flag. The first arrival switches to 430 and
                    // rewinds to frame 34 with a fresh registry and damage 80, and the second
                    // arrival finds 430 and continues to the end.
                    if (currentAnimation != 430)
                    {
                        currentAnimation = 430;
                        currentFrame = 0;
                        curActionFrame = 34;
                        NewRegistry();
                        attackDamage = 80;
                        dodgeCounter = 0;
                    }
                    break;
                case 80:
                    // Cuts vertical speed by 20% on this one frame.
                    velocity.Y *= 0.8f;
                    break;
                case 96:
                    curActionFrame = 0;
                    currentAction = 0;
                    currentAnimation = 425;
                    currentFrame = 0;
                    FaceTarget();
                    break;
            }
        }

        /// <summary>
        /// AI job for Valk's stab, keyed off jobFrame. On frames 1 to 79 it springs toward a point
        /// 470 px short of the target while holding Y. Frame 80 aims a 37-speed lunge 90 px past
        /// the target, which frames 83 to 107 fly. After frame 128 the motion decays, and the job
        /// clears at 170.
        /// </summary>
        public void ValkStabbing()
        {
            if (jobFrame > 0 && jobFrame < 80)
            {
                if (jobFrame > 40)
                {
                    Game1.GetAssaultImage(index, 0);
                }
                // holdY is the flag ValkStab reads to keep its wind-up and stab loops going.
                holdY = true;
                if (jobFrame < 88)
                {
                    // The spring point is 470 px from the target on Valk's side, and velocity
                    // gains 0.25% of the offset to it per tick. Example: Valk at x 0 and target at
                    // x 1000 on the same level gives a point at 530 and a gain of about 1.3 per
                    // tick.
                    velocity += (Game1.GetActorPosition(attackTarget) + (Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * -470) - position) * 0.0025f;
                }
                velocity.Y *= 0.85f;
                FaceTarget();
            }

            if (jobFrame > 82 && jobFrame < 108)
            {
                
                // Reassigned every tick, so the 15% vertical damping applies only within the
                // current tick.
                velocity = storedVelocity;
                velocity.Y *= 0.85f;
            } else if (jobFrame > 128)
            {
                velocity *= 0.95f;
                rotation *= 0.8f;
            }

            StayInBounds2(3);
            // subType 3 caps speed at 25. It also starts the approach at frame 25 and jumps from
            // 110 to 169, which skips the recovery.
            if (subType == 3)
            {
                CapVelocity(25);
            }
            switch (jobFrame)
            {
                case 0:
                    canCancel = true;
                    // The opening hop goes up 5 and pushes 20 horizontally away from the target.
                    velocity.Y -= 5;
                    velocity.X -= (Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 20).X;
                    currentInput.X = 2;
                    break;
                case 1:
                    if (subType == 3)
                    {
                        jobFrame = 25;
                        
                    }
                    break;
                case 80:
                    attackPosition = Game1.GetActorPosition(attackTarget);
                    // Aims 90 px beyond the target along the line from Valk, so the lunge passes
                    // through rather than stopping on it.
                    attackPosition += (Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 90);

                    storedVelocity = Vector2.Normalize(attackPosition - position) * 37;
                    break;
                case 83:
                    VelocityRotationYAxis();
                    break;
                case 110:
                    if (subType == 3)
                    {
                        jobFrame = 169;
                        break;
                    }
                    
                    break;
                case 170:
                    jobFrame = 0;
                    currentJob = 0;
                    break;
            }
        }

        /// <summary>
        /// Valk's stab. Frames 24 to 47 are a wind-up that loops while Y is held, and releasing Y
        /// jumps to frame 48. Frames 52 to 67 then repeat the stab while Y stays held. The action
        /// ends on frame 100.
        /// </summary>
        public void ValkStab()
        {
            // Letting go of Y during the wind-up skips straight to the lunge at frame 48.
            if (curActionFrame > 23 && curActionFrame < 48 && holdY == false)
            {
                curActionFrame = 48;
                currentFrame = 48;
            }
            if (curActionFrame > 48 && curActionFrame < 68)
            {
                SmashDust();
            }
            NewImage(2);
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 432;
                    makeProjectile = false;
                    spinAttack = true;
                    attackBounce = true;
                    attackSound = 6;
                    attackStun = 40;
                    attackPower.X = -1;
                    attackPower.Y = -13;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 1;
                    attackDamage = 80;
                    if (subType == 1)
                    {
                        attackDamage = 60;
                        attackStun = 15;
                    }
                    attackHoming = false;
                    wildDamage = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    spinAttack = true;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = true;
                    ignoreFriction = false;
                    DampenAscent();
                    hitActive = false;
                    break;
                case 4:
                    Audio.PlayCue("valkmove");
                    break;
                case 47:
                    if (holdY)
                    {
                        currentFrame = 24;
                        curActionFrame = 24;   
                    }
                    break;
                case 48:
                    Audio.PlayCue("dash");
                    break;
                case 49:
                    Audio.PlayCue("valkattack2");
                    break;
                case 52:
                    Audio.PlayCue("swingQuick");
                    hitActive = true;
                    break;
                case 67:
                    // Rewinds to 52, where hitActive rises again. hitActive drops here first, and
                    // no new registry is made for the repeat.
                    if (holdY)
                    {
                        curActionFrame = 52;
                        currentFrame = 52;
                    }
                    hitActive = false;
                    break;
                case 100:
                    curActionFrame = 0;
                    currentAction = 0;
                    currentAnimation = 425;
                    currentFrame = 0;
                    FaceTarget();
                    break;
            }
        }

        /// <summary>
        /// Joan's jumping side attack. It leaps at -16.5 on frame 1, and the hit window runs from
        /// frame 30 to 36. Holding B on frame 28 also launches object 64. It can cancel from frame
        /// 37 and ends at 49.
        /// </summary>
        public void JoanTurnSide()
        {
            boxAdjuster = new Vector2(40, 30);
            switch(curActionFrame)
            {
                case 0:
                    currentAnimation = 342;
                    makeProjectile = false;
                    spinAttack = false;
                    attackBounce = true;
                    attackSound = 3;
                    attackStun = 40;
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
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = false;
                    ignoreFriction = false;
                    DampenAscent();
                    break;
                case 1:
                    velocity.Y = -16.5f;
                    break;
                case 24:
                    Audio.PlayCue("joanattack1");
                    break;
                case 28:
                    Audio.PlayCue("gun2");
                    // B has to be held on frame 28 itself; holding it on any other frame launches
                    // nothing.
                    if (holdB)
                    {
                        Audio.PlayCue("arrowswish");
                        Audio.PlayCue("missileswoosh");
                        NewSpark(31);
                        Game1.GetNewObject(64, 0, position, team, index, 0, 0, 0, -1);
                    }
                    break;
                case 30:
                    hitActive = true;
                    break;
                case 37:
                    hitActive = false;
                    canCancel = true;
                    break;
                case 49:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Joan's dive kick. Frame 0 zeroes skillTimer. On frames 17 to 43 the fall speed grows
        /// with the square of skillTimer, and the stick steers horizontally. Frames 20 to 42 loop
        /// while B is held in the air. Releasing B or landing skips to 44, and landing triggers
        /// HeavyLanding.
        /// </summary>
        public void JoanDiveKick()
        {
            if (curActionFrame > 20 && curActionFrame < 44)
            {
                if (!holdB || !arial)
                {
                    curActionFrame = 44;
                    currentFrame = 44;
                    hitActive = false;
                }
                if (!arial)
                {
                    HeavyLanding();
                }
            }

            // This window keys off currentFrame rather than curActionFrame.
            if (currentFrame > 16 && currentFrame < 44)
            {
                velocity.Y = 0;

                // velocity.Y is replaced each tick with 0.05·(skillTimer − 17)². Example:
                // skillTimer 17 gives 0, 27 gives 5 and 37 gives 20. Values below 17 give a
                // positive speed as well, such as 2.45 at skillTimer 10.
                velocity.Y += (skillTimer - 17) * (skillTimer - 17) * 0.05f;
                velocity.X += leftStickX * 2;

                // The facing follows the sign of the horizontal speed; an X of exactly 0 faces
                // left.
                if (velocity.X > 0)
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
                NewSpark(203);
                NewSpark(203);
                NewSpark(203);
            }

            switch (curActionFrame)
            {
                case 0:
                    ignoreTerminal = true;
                    skillTimer = 0;
                    currentAnimation = 344;
                    makeProjectile = false;
                    spinAttack = true;
                    attackBounce = true;
                    attackSound = 3;
                    attackStun = 60;
                    attackPower.X = 0;
                    attackPower.Y = -14;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 7;
                    attackDamage = 25;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = true;
                    DampenAscent();
                    break;
                case 20:
                    hitActive = true;
                    break;
                case 42:
                    if (holdB && arial)
                    {
                        curActionFrame = 20;
                        currentFrame = 20;
                    }
                    break;
                case 52:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Joan's rocket kick. The stick adds 0.8 horizontally and 0.6 vertically to velocity on
        /// every tick. On each of the first 28 frames it spawns object 50 with a spark and a sound.
        /// The hit window runs from 12 to 22, and the action ends at 35.
        /// </summary>
        public void JoanRocketKick()
        {
            velocity.X += leftStickX * 0.8f;
            velocity.Y += -leftStickY * 0.6f;
            if (curActionFrame < 28)
            {
                NewSpark(122);
                Audio.PlayCue("gun2");
                Game1.GetNewObject(50, 0, position, team, index, 0, 0, 0, -1);
            }
            switch(curActionFrame)
            {
                case 0:
                    currentAnimation = 352;
                    makeProjectile = false;
                    spinAttack = false;
                    attackBounce = true;
                    attackSound = 3;
                    attackStun = 60;
                    attackPower.X = 5;
                    attackPower.Y = -18;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 4;
                    attackDamage = 5;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = true;
                    DampenAscent();
                    break;
                case 12:
                    Audio.PlayCue("joanattack3");
                    hitActive = true;
                    break;
                case 23:
                    hitActive = false;
                    canCancel = true;
                    break;
                case 33:
                    ignoreGravity = true;
                    break;
                case 35:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Joan's vertical kick. It launches at -10 on frame 15, and the hit window runs from 16 to
        /// 22. It can cancel from frame 23 and ends at 46.
        /// </summary>
        public void JoanVertKick()
        {
            switch(curActionFrame)
            {
                case 0:
                    currentAnimation = 353;
                    makeProjectile = false;
                    spinAttack = false;
                    attackBounce = true;
                    attackSound = 3;
                    attackStun = 60;
                    attackPower.X = 5;
                    attackPower.Y = -18;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 4;
                    attackDamage = 5;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = true;
                    DampenAscent();
                    break;
                case 15:
                    velocity.Y = -10;
                    break;
                case 16:
                    Audio.PlayCue("gun2");
                    hitActive = true;
                    break;
                case 23:
                    hitActive = false;
                    canCancel = true;
                    break;
                case 35:
                    ignoreGravity = true;
                    break;
                case 46:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Joan's multi-hit kick. Damage equals the action frame plus one, so a hit on frame 10
        /// deals 11 and one on 22 deals 23. A new registry on frames 12, 14, 16 and 18 lets it hit
        /// again. The action ends on frame 54.
        /// </summary>
        public void JoanBurstKick()
        {
            // hitPause is reset to 4 on every tick, so the raise to 10 below holds only while R
            // stays held.
            hitPause = 4;
            HitCancel(24);
            attackDamage = curActionFrame + 1;

            // After frame 17 with R held, the launch becomes -25 and the pause 10. attackPower.Y
            // is not reset when R is released.
            if (curActionFrame > 17 && holdR)
            {
                attackPower.Y = -25;
                hitPause = 10;
            }

            if (curActionFrame > 10 && curActionFrame < 20 && curActionFrame % 2 == 0)
            {
                NewRegistry();
                Audio.PlayCue("gun2");
            }

            // From frame 41 the vertical speed is cut 20% per tick.
            if (curActionFrame > 40)
            {
                velocity.Y *= 0.8f;
            }

            switch(curActionFrame)
            {
                case 0:
                    currentAnimation = 351;
                    makeProjectile = false;
                    spinAttack = false;
                    attackBounce = true;
                    attackSound = 3;
                    attackStun = 40;
                    attackPower.X = 5;
                    attackPower.Y = -18;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 4;
                    attackDamage = 2;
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
                    DampenAscent();
                    break;
                case 4:
                    velocity.Y = -14f;
                    break;
                case 6:
                    Audio.PlayCue("joanattack2");
                    break;
                case 10:
                    hitActive = true;
                    break;
                case 18:
                    powerAttack = true;
                    break;
                case 23:
                    hitActive = false;
                    break;
                case 50:
                    ignoreGravity = true;
                    break;
                case 54:
                    curActionFrame = 0;
                    currentAction = 0;
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    break;
            }
        }

        /// <summary>
        /// Flak bullet. Frames up to 58 are a lobbed arc that bursts at 58. Frames 59 to 259 hold
        /// it still as a pulsing hit zone that refreshes every 12 frames. From frame 260 the hits
        /// stop, and at frame 320 it dies and resets.
        /// </summary>
        public void JoanFlakBulletAct()
        {
            attackDamage = 12f;
            // Points the sprite along its travel. Acos gives the angle from straight up, and it is
            // negated when moving left because acos alone cannot tell left from right.
            rotation = (float)Math.Acos(-1f * velocity.Y / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
            
            if (velocity.X < 0f)
            {
                rotation *= -1.0f;
            }

            if (curActionFrame <= 58 || curActionFrame >= 260)
            {
                if (curActionFrame % 3 == 0)
                {
                    NewSpark(150);
                }
                hitActive = false;
                // A hit confirmed outside the pulsing window pushes the counter 10 frames ahead.
                if (hitConfirm)
                {
                    curActionFrame += 10;
                    hitConfirm = false;
                }
            }
            else
            {
                // Every 12th frame takes a new registry and re-arms the hit. Example: frames 60,
                // 72 and 84 each get a fresh hit.
                if (curActionFrame % 12 == 0)
                {
                    NewSpark(137);
                    NewRegistry();
                    hitConfirm = false;
                    hitActive = true;
                }
                else if (curActionFrame % 3 == 0)
                {
                    NewSpark(230);
                }
                strikeSpot = position;
                velocity *= 0; // stop moving
                boxAdjuster = new Vector2(40, 40);
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 356;
                    // Horizontal launch speed is a thousandth of the offset to the target, times a
                    // random 3 to 24. Example: a target 600 px right gives 1.8 to 14.4. The
                    // vertical speed is always a random upward -10 to -15.
                    velocity = Game1.GetActorPosition(attackTarget) - position;
                    velocity /= 1000;
                    velocity.X *= Rand.GetRandomFloat(3f, 24f);
                    velocity.Y = Rand.GetRandomFloat(-15f, -10f);
                    ignoreFriction = true;
                    ignoreGravity = false;
                    hitActive = false;
                    invincible = true;
                    break;
                case 10:
                    // Adds a random delay so bullets fired together burst at different times; the
                    // jump can skip frames that would otherwise run.
                    curActionFrame += Rand.GetRandomInt(0, 10);
                    break;
                case 58:
                    // The switch runs after the phase block, so hitActive, which that block
                    // cleared on this frame, ends up true for the burst.
                    strikeSpot = position;
                    NewSpark(142);
                    SparkTest(198, 3);
                    NewSpark(142);
                    SparkTest(002, 5);
                    NewSpark(142);
                    cantDodge = true;
                    invisible = true;
                    invincible = true;
                    hitActive = true;
                    attackPower.X = 5;
                    attackPower.Y = -10;
                    attackStun = 5;
                    attackSpark = 1;
                    attackSound = 2;
                    variaSmash = true;
                    Audio.PlayCue("gun2");
                    break;
                case 320:
                    Death();
                    Reset();
                    break;
                case 57:
                    break;
            }
        }

        /// <summary>
        /// Shuriken. It flies along the owner's stick at speed 20 and spins, passing through things
        /// until frame 4. After frame 4 its first collision sticks it in place, where it re-hits
        /// every 4 frames. POW counts confirmed hits, and it dies after one hit or once skillTimer
        /// passes 1800.
        /// </summary>
        public void ShurikenAct()
        {
            switch (curActionFrame)
            {
                case 0:
                    // POW is reused as a hit counter, so it is reset before any hit can count.
                    POW = 0;
                    loopAnimation = true;
                    currentAnimation = 410;
                    Audio.PlayCue("arrowswish");
                    // The stick is jittered by up to ±0.15 in X and ±0.3 in Y before normalizing,
                    // so speed stays 20 while the angle varies.
                    velocity = new Vector2(Game1.GetActorLeftStickX(owner), -Game1.GetActorLeftStickY(owner));
                    velocity.Y += Rand.GetRandomFloat(-0.3f, 0.3f);
                    velocity.X += Rand.GetRandomFloat(-0.15f, 0.15f);
                    velocity.Normalize();
                    velocity *= 20;
                    ignoreGravity = true;
                    ignoreFriction = true;
                    powerAttack = true;
                    attackBounce = true;
                    attackPower.X = 10f;
                    attackPower.Y = -20;
                    attackStun = 15;
                    attackSound = 6;
                    attackDamage = 20;
                    attackSpark = 4;
                    spinAttack = true;
                    invincible = true;
                    hitActive = true;
                    palette = 0;
                    ethereal = true;
                    rotation += Rand.GetRandomFloat(-3.14159f, 3.14159f);
                    // With the owner's skill flag, the shuriken falls under gravity, gets an extra
                    // 10 upward and keeps a random 80 to 100% of its horizontal speed.
                    if (Game1.GetActorSkillFlag(owner))
                    {
                        ignoreGravity = false;
                        velocity.Y -= 10;
                        velocity.X *= Rand.GetRandomFloat(0.8f, 1);
                    }
                    break;
                case 4:
                    ethereal = false;
                    break;
                case 12:
                    invincible = false;
                    break;
            }
            // Sticking cannot happen in the first 4 frames, so a shuriken spawned overlapping a
            // surface still leaves.
            if (curActionFrame > 4 && !skillFlag && collision)
            {
                skillFlag = true;
                Audio.PlayCue("footstep");
            }
            if (skillFlag)
            {
                // Once stuck, it zeroes its motion and switches to weaker repeated hits every
                // tick.
                cantDodge = true;
                velocity *= 0;
                pushBack *= 0;
                ignoreGravity = true;
                if (curActionFrame % 4 == 0)
                {
                    NewRegistry();
                }
                powerAttack = false;
                attackBounce = false;
                variaSmash = true;
                attackPower.X = 10;
                attackPower.Y = -7;
                attackStun = 12;
                attackSound = 4;
                attackDamage = 7;
                attackSpark = 4;
                if (hitConfirm)
                {
                    POW++;
                    hitConfirm = false;
                }
                // POW counts confirmed hits, so the first hit reaches 1 and kills the shuriken.
                // skillTimer over 1800 kills it as well.
                if (POW >= 1 || skillTimer > 1800)
                {
                    Death();
                    SparkTest(235, 4);
                    SparkTest(163, 4);
                }
            }
            else
            {
                // In flight it spins 0.4 rad per tick, clockwise when moving right and the other
                // way otherwise.
                if (velocity.X > 0f)
                {
                    rotation += 0.4f;
                }
                else
                {
                    rotation -= 0.4f;
                }
            }
        }
    }
}
