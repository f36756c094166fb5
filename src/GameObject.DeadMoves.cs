/*
 * Frame-scripted moves, idles and AI jobs for a game object, each meant to run once per tick.
 * Action methods branch on curActionFrame: case 0 sets up damage, knockback, sound and flags;
 * middle frames open and close the hit window; a final frame zeroes curActionFrame and
 * currentAction to end the move. Job methods branch on jobFrame instead, and steer by writing
 * currentInput, attackPosition, holdY or holdB before handing control back through currentJob.
 * Some steps hold a frame by stepping both counters back one, which only pauses the move if the
 * counters are advanced elsewhere between calls. FoxShadowHead and FoxShadowGut chain into the Fox
 * actions by their currentAction numbers.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Aces_Wild_Proto;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        #region Objects

        public void DeadBlink()
        {
            // This runs on every call, so hitPause is 10 on every frame except frame 0, where case
            // 0 lowers it to 5 later in the same call.
            hitPause = 10;

            // The effects are skipped on frame 0, while case 0 is still setting up, and stop once
            // skillTimer reaches 34.
            if (curActionFrame > 0 && skillTimer < 34)
            {
                NewSpark(154);
                NewSpark(112);
                NewSpark(154);
                NewSpark(112);
                SparkTest(164, 1);
                NewImage(1);
            }

            switch (curActionFrame)
            {
                // Several fields are set twice in this block and the later value wins: attackSound
                // ends at 6, attackBounce at true and hitPause at 5. NewRegistry is called both
                // before and after the first set of values.
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 5;
                    NewRegistry();
                    acting = true;
                    currentAction = 304;
                    currentAnimation = 407;
                    currentFrame = 0;
                    attackStun = 60;
                    attackDamage = 100f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = true;
                    hitActive = false;
                    NewRegistry();
                    attackSound = 6;
                    powerAttack = true;
                    attackBounce = true;
                    attackPower.X = 5f;
                    attackPower.Y = -17f;
                    hitPause = 5;
                    acting = true;
                    ignoreGravity = false;

                    // The ±0.05 dead zone leaves facing unchanged for small stick values. For
                    // example, leftStickX = 0.03 keeps the current facing, and -0.2 turns the
                    // object left.
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    break;

                case 10:
                    Audio.PlayCue("swingQuick");
                    // The voice cue needs objectTimer above 120, while the swing cue always plays.
                    if (objectTimer > 120)
                        Audio.PlayCue("renaattack2");
                    break;

                case 16:
                    // The hit window runs from frame 16 through 21 and closes at case 22.
                    hitActive = true;
                    break;

                case 22:
                    hitActive = false;
                    break;

                case 28:
                    // While R is held, both counters step back one, so the move waits at frame 28
                    // until R is released, provided the counters are advanced once per call
                    // elsewhere.
                    if (holdR == true)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;

                case 51:
                    // Zeroing both counters ends the move and returns the object to action 0.
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        public void DeadFlash()
        {
            // A confirmed hit lets the rest of the dash be cancelled.
            if (hitConfirm == true)
            {
                canCancel = true;
            }
            // For the first 15 animation frames the dash speed is set outright to 30 in the facing
            // direction, and one spark is spawned each call.
            if (currentFrame < 15)
            {
                if (facingLeft == true)
                {
                    velocity.X = -30f;
                }
                else
                {
                    velocity.X = 30f;
                }
                NewSpark(154);
            }
            // The loop body only tests curActionFrame, so below frame 8 it spawns 13 -
            // curActionFrame sparks per call. At frame 5 that is 8 sparks; from frame 8 on it
            // spawns none.
            for (int i = curActionFrame; i < 13; i++)
            {
                if (curActionFrame < 8)
                {
                    NewSpark(112);
                }
            }


            // The box values grow with horizontal speed. At velocity.X = 30 the adjuster is 100 +
            // 30 × 5 = 250 and the pusher is -240, pointing against the direction of motion.
            boxAdjuster = new Vector2(100f + Math.Abs(velocity.X) * 5f, 0f);
            boxPusher = new Vector2(-velocity.X * 8f, 0f);

            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 5;
                    NewRegistry();
                    acting = true;
                    currentAction = 173;
                    currentAnimation = 403;
                    currentFrame = 0;
                    attackStun = 50;
                    attackDamage = 25f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = false;
                    hitActive = false;
                    // hitPause is set to 3 here and to 5 further down; the later value is the one
                    // kept.
                    hitPause = 3;
                    NewRegistry();
                    attackSound = 6;
                    powerAttack = true;
                    attackBounce = true;
                    // A negative X knockback, unlike the positive values in the other moves in
                    // this region.
                    attackPower.X = -15f;
                    attackPower.Y = -7f;
                    hitPause = 5;
                    acting = true;
                    ignoreGravity = false;

                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    // Holding Y when the dash starts spawns object type 71 at the current
                    // position, with this object's team and index passed along.
                    if (holdY == true)
                    {
                        Game1.GetNewObject(71, 0, position, team, index, 0, 0, 0);
                    }

                    break;

                case 10:
                    if(objectTimer > 120)
                        Audio.PlayCue("renaattack2");
                    Audio.PlayCue("swingQuick");

                    break;

                case 13:
                    // Active from frame 13 through 21.
                    hitActive = true;
                    break;

                case 22:
                    hitActive = false;
                    break;

                case 28:
                    // Holding Y waits at frame 28 in the same way DeadBlink waits on R.
                    if (holdY == true)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;

                case 44:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }





        /// <summary>
        /// Plays the assault image for the first 31 job frames (0 to 30) and writes currentInput.X
        /// = 1 after that. The job clears itself once jobFrame reaches 400.
        /// </summary>
        public void DeadBrellaSpin()
        {
            if (jobFrame > 30)
            {
                currentInput.X = 1f;
            }
            else
            {
                Game1.GetAssaultImage(index);
            }
            if (jobFrame >= 400)
            {
                currentJob = 0;
                jobFrame = 0;
            }
        }

        public void DeadBrellaAttack()
        {
            // For the first 80 frames the hit stays light (3 damage, 2 pause) and homes on its
            // target. After frame 80 these values are no longer reapplied, and hitActive, set true
            // in case 0, is not cleared in this method.
            if (curActionFrame < 80)
            {
                attackDamage = 3f;
                hitPause = 2;

                // An attackTarget of -1 or lower skips homing. Otherwise the object gains 0.4
                // speed per frame toward the target, with the step size fixed by normalizing the
                // offset first.
                if (attackTarget > -1)
                {
                    velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 0.4f;
                }
                // On frames 0, 24, 48 and 72, a confirmed hit calls NewRegistry and clears
                // hitConfirm and dodgeCounter. Only hits made after that can trigger the next
                // check.
                if (curActionFrame % 24 == 0)
                {
                    if (hitConfirm == true)
                    {
                        NewRegistry();
                        dodgeCounter = 0;
                        hitConfirm = false;
                    }
                }


                boxAdjuster = new Vector2(-40f, 0f);
            }

            switch (curActionFrame)
            {
                // Unlike DeadBrellaIntro, position is not moved to the owner here. Direction still
                // comes from the owner's facing.
                case 0:
                    loopAnimation = true;
                    NewRegistry();
                    currentAnimation = 406;
                    ignoreGravity = true;
                    ignoreFriction = true;
                    invisible = false;
                    invincible = false;
                    ethereal = false;
                    attackStun = 10;
                    attackDamage = 3f;
                    hitPause = 2;
                    attackPower.X = 5f;
                    attackPower.Y = -13f;
                    attackSound = 5;
                    attackSpark = 2;
                    powerAttack = false;
                    spinAttack = true;
                    facingLeft = Game1.GetActorFacing(owner);
                    attackDamage = 3f;
                    dodgeCounter = 0;
                    hitActive = true;
                    canCancel = false;
                    hitConfirm = false;
                    break;

                // Each full cycle costs 4 health. For example, starting at 10 the health goes 6,
                // then 2, then -2, and on that third finish currentAction is switched from 0 to
                // 99.
                case 160:
                    currentAnimation = 405;
                    curActionFrame = 0;
                    currentAction = 0;
                    canCancel = true;
                    health -= 4f;
                    if (health <= 0f)
                    {
                        curActionFrame = 0;
                        currentAction = 99;
                    }
                    break;
            }
        }

        public void DeadBrellaIntro()
        {
            // This is overwritten to 2 after frame 22 in the same call, so the pause of 10 only
            // applies through frame 22.
            hitPause = 10;

            // After frame 22 the heavy values from case 0 (16 damage, sound 6, power attack) give
            // way to a lighter repeating hit of 5 damage.
            if (curActionFrame > 22)
            {
                attackStun = 10;
                attackDamage = 5f;
                hitPause = 2;
                attackPower.X = 5f;
                attackPower.Y = -13f;
                attackSound = 5;
                attackSpark = 2;
                powerAttack = false;
            }

            // Adds 0.5 per frame toward attackTarget with no check for a negative target. On frame
            // 0 this step is replaced by case 0's launch velocity in the same call.
            velocity += Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 0.5f;

            // Unlike DeadBrellaAttack, this refresh happens every 24 frames whether or not a hit
            // landed.
            if (curActionFrame % 24 == 0)
            {
                NewRegistry();
                dodgeCounter = 0;
                hitConfirm = false;
            }


            switch (curActionFrame)
            {
                case 0:
                    loopAnimation = true;
                    NewRegistry();
                    currentAnimation = 406;
                    ignoreGravity = true;
                    ignoreFriction = true;
                    // Starts at the owner's position and launches at speed 20 toward the target,
                    // with the direction normalized first.
                    position = Game1.GetActorPosition(owner);
                    invisible = false;
                    invincible = true;
                    ethereal = false;
                    attackPower.X = 5f;
                    attackPower.Y = -13f;
                    attackSound = 6;
                    attackSpark = 2;
                    powerAttack = true;
                    spinAttack = true;
                    attackStun = 10;
                    facingLeft = Game1.GetActorFacing(owner);
                    attackDamage = 16f;
                    velocity = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 20f;
                    hitActive = true;
                    canCancel = false;
                    hitConfirm = false;
                    break;

                case 30:
                    // Invincible from the launch through frame 29.
                    invincible = false;
                    break;

                case 120:
                    currentAnimation = 405;
                    curActionFrame = 0;
                    currentAction = 0;
                    canCancel = true;
                    break;
            }
        }

        public void DeadSlasherAct()
        {
            // A negative target falls back to this object's own index.
            if (attackTarget < 0)
            {
                attackTarget = index;
            }
            // From frame 29 on the slash is always active. It spawns a spark and swing sound every
            // 4 frames and calls NewRegistry every 8 frames.
            if (curActionFrame > 28)
            {
                attackDamage = 15f;
                hitActive = true;
                if (curActionFrame % 4 == 0)
                {
                    NewSpark(229);
                    Audio.PlayCue("swingQuick");
                }
                if (curActionFrame % 8 == 0)
                {
                    NewRegistry();
                }
                // Subtype 0 flies back toward the owner at speed 14, recomputed every frame. Other
                // subtypes keep the unit direction stored in attackPosition at case 1 and fly
                // along it at speed 20.
                if (subType == 0)
                {
                    boxAdjuster = new Vector2(80f, 120f);
                    velocity = Vector2.Normalize(Game1.GetActorPosition(owner) - position) * 14f;
                }
                else
                {
                    boxAdjuster = new Vector2(80f, 80f);
                    velocity = attackPosition * 20f;
                }
            }

            switch (curActionFrame)
            {
                case 0:
                    NewRegistry();
                    currentAnimation = 63;
                    ignoreGravity = true;
                    ignoreFriction = true;
                    position = Game1.GetActorPosition(owner);
                    invisible = false;
                    invincible = true;
                    ethereal = true;
                    attackPower.X = 22f;
                    attackPower.Y = -2f;
                    attackSound = 5;
                    attackSpark = 2;
                    powerAttack = false;
                    spinAttack = false;
                    // Scaling by zero stops any carried-over motion before the move starts.
                    velocity *= 0f;
                    attackStun = 10;
                    facingLeft = Game1.GetActorFacing(owner);
                    break;

                case 1:
                    // Subtype 1 waits at frame 1 while skillTimer is under 50. Then it jumps 20
                    // frames ahead and locks its flight direction toward Game1.GetAttackTarget().
                    // So it enters the active phase after about 8 more frames instead of 28.
                    if (subType == 1)
                    {
                        if (skillTimer < 50)
                        {
                            curActionFrame -= 1;
                        }
                        else
                        {
                            curActionFrame += 20;
                            attackPosition = Vector2.Normalize(Game1.GetActorPosition(Game1.GetAttackTarget()) - position);
                        }
                    }
                    break;

                case 80:
                    // The slash object removes itself through Death at frame 80.
                    Death();
                    break;
            }
        }

        public void DeadSlash()
        {
            // hitQuantity is forced to 1 on every call, not just at setup.
            hitQuantity = 1;

            if (hitConfirm == true)
            {
                canCancel = true;
            }
            // This box adjustment is fixed at 30 by 30 for the whole move.
            boxAdjuster = new Vector2(30f, 30f);

            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 5;
                    NewRegistry();
                    acting = true;
                    currentAction = 170;
                    
                    // driveStep is incremented before it is read, and 4 wraps to 0, so the four
                    // animations rotate. For example, a driveStep of 3 becomes 0 and picks
                    // animation 34.
                    driveStep++;
                    if(driveStep > 3)
                        driveStep = 0;
                    switch (driveStep)
                    {
                        case 0:
                            currentAnimation = 34;
                            break;
                        case 1:
                            currentAnimation = 395;
                            break;
                        case 2:
                            currentAnimation = 396;
                            break;
                        case 3:
                            currentAnimation = 397;
                            break;
                    }
                    
                    currentFrame = 0;
                    attackStun = 30;
                    attackDamage = 20f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = false;
                    hitActive = false;
                    attackPower.X = 3f;
                    attackPower.Y = -3f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 3;
                    ignoreGravity = false;

                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    break;

                case 4:
                    Audio.PlayCue("swingQuick");
                    break;

                case 6:
                    if (objectTimer > 120)
                        Audio.PlayCue("renaattack1");
                    break;

                case 8:
                    // The hit window runs from 8 through 19. NewRegistry at 12 and 16 splits it
                    // into three hits, and the last one has more knockback (13, -13), a bounce and
                    // a power attack.
                    attackDamage = 20f;
                    hitActive = true;
                    break;

                case 10:
                    Audio.PlayCue("swingQuick");
                    break;

                case 12:
                    attackDamage = 25f;
                    hitPause = 3;
                    NewRegistry();
                    break;

                case 14:
                    Audio.PlayCue("swingQuick");
                    break;

                case 16:
                    attackDamage = 25f;
                    NewRegistry();
                    attackSound = 6;
                    powerAttack = true;
                    attackBounce = true;
                    attackPower.X = 13f;
                    attackPower.Y = -13f;
                    hitPause = 5;
                    break;

                case 20:
                    hitActive = false;
                    break;

                case 24:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        public void DeadThrowing()
        {
            // During job frames 1 to 69 the object accelerates by 2 per frame toward
            // attackPosition. During frames 1 to 35 it also keeps holdY set.
            if (jobFrame < 70 && jobFrame > 0)
            {
                if (jobFrame < 36)
                {
                    holdY = true;
                }
                velocity += Vector2.Normalize(attackPosition - position) * 2f;
            }

            switch (jobFrame)
            {
                case 0:
                    // Results 0, 1 and 2 pick the top-left corner, top-right corner or top-center
                    // of currentBounds. Any other result leaves attackPosition as it was.
                    switch (Rand.GetRandomInt(0, 3))
                    {
                        case 0:
                            attackPosition = new Vector2(Game1.currentBounds.Left, Game1.currentBounds.Top);
                            break;
                        case 1:
                            attackPosition = new Vector2(Game1.currentBounds.Right, Game1.currentBounds.Top);
                            break;
                        case 2:
                            attackPosition = new Vector2(Game1.currentBounds.Center.X, Game1.currentBounds.Top);
                            break;
                    }
                    FaceTarget();
                    
                    currentInput.X = 3f;
                    currentInput.Y = 6f;
                    break;

                case 40:
                    FaceTarget();
                    break;

                case 80:
                    jobFrame = 0;
                    currentJob = 0;
                    // The second assignment replaces the first. With difficulty 1 and stage 2,
                    // chargeTime ends as 1100 + 2 × 100 + 2 × 200 = 1700.
                    chargeTime = (Game1.difficulty + 1) * 450 + 100 * stage;
                    chargeTime = 1100 + (Game1.difficulty + 1) * 100 + 200 * stage;
                    break;

                // Switch order does not matter here: frame 72 is handled before 80 because
                // jobFrame reaches it first.
                case 72:
                    FaceTarget();
                    break;

            }
        }

        public void DeadThrow()
        {
            // On frames 43 to 50 gravity is off and the stick steers the object. leftStickY is
            // applied with its sign flipped.
            if (curActionFrame > 42 && curActionFrame < 51)
            {
                ignoreGravity = true;
                velocity.X += leftStickX * 1.5f * moveRate;
                velocity.Y += leftStickY * -1.5f * moveRate;
                if (leftStickX != 0f || leftStickY != 0f)
                {
                    // Any stick input at frame 50 sends the move back to 43, so holding a
                    // direction loops frames 43 to 49. Case 50's animation change then only
                    // happens once the stick is centered.
                    if (curActionFrame > 49)
                    {
                        curActionFrame = 43;
                    }
                }
                
            }

            // SmashDust runs only during the first 20 frames.
            if(curActionFrame < 20)
                SmashDust();
            switch (curActionFrame)
                {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 5;
                    NewRegistry();
                    acting = true;
                    currentAction = 171;
                    currentAnimation = 37;
                    currentFrame = 0;
                    attackStun = 30;
                    attackDamage = 5f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = false;
                    hitActive = false;
                    attackPower.X = 0f;
                    attackPower.Y = -4f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 0;

                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    break;

                case 14:
                    // Holding Y waits at frame 14, before the throw sounds and spawns.
                    if (holdY == true)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;

                case 20:
                    Audio.PlayCue("renaattack2");
                    Audio.PlayCue("swingMid");
                    Audio.PlayCue("swingQuick");
                    break;

                case 24:
                    // Spawns object type 72 at the thrower's position.
                    Game1.GetNewObject(72, 0, position, team, index, 306, 0, 5);
                    break;
                case 28:
                    // A second copy is thrown only when difficulty is above 1 and either
                    // WildRank() is above 75 or stage is above 2.
                    if ((WildRank() > 75 || stage > 2) && Game1.difficulty > 1)
                    {
                        Game1.GetNewObject(72, 0, position, team, index, 306, 0, 5);
                    }
                    break;

                case 42:
                    hitActive = false;
                    NewRegistry();
                    hitQuantity = 1;
                    currentFrame = 0;
                    currentAnimation = 63;
                    break;

                case 50:
                    currentFrame = 0;
                    currentAnimation = 39;
                    break;

                case 88:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Called as an idle state, this clears the attack and hit flags and allows cancelling.
        /// Unlike DeadIdle, it leaves currentFrame alone.
        /// </summary>
        public void IronIdle()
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
            currentAnimation = 41;
        }

        public void DeadIdle()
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
            currentAnimation = 40;
            // Resetting currentFrame on every call keeps animation 40 on its first frame for as
            // long as the idle lasts.
            currentFrame = 0;
        }

        public void FoxAppear()
        {
            // This is set on every call, so the object stays invincible for the whole appearance,
            // and FoxAppear itself never clears it.
            invincible = true;
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 6;
                    NewRegistry();
                    acting = true;
                    currentAction = 181;
                    currentAnimation = 57;
                    currentFrame = 0;
                    attackStun = 60;
                    attackDamage = 30f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 10f;
                    attackPower.Y = -6f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 20;


                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    // The hazard flag is set here but not cleared before the move ends at frame
                    // 37.
                    ignoreHazards = true;
                    break;

                case 37:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        public void FoxInvisible()
        {
            // curActionFrame is zeroed just above the switch, so case 0 runs on every call.
            // canCancel therefore ends each call false, even though it is set true here first.
            currentAction = 184;
            curActionFrame = 0;
            currentFrame = 0;
            currentAnimation = 62;
            canCancel = true;
            invincible = true;
            ethereal = true;
            invisible = true;
          
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 6;
                    NewRegistry();
                    acting = true;
                    currentAction = 184;
                    currentAnimation = 62;
                    currentFrame = 0;
                    attackStun = 60;
                    attackDamage = 30f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 10f;
                    attackPower.Y = -6f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 20;


                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    break;


            }
        }

        public void FoxDisappear()
        {
            // A confirmed hit lets the move be cancelled early.
            if (hitConfirm == true)
            {
                canCancel = true;
            }

            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 2;
                    attackSound = 6;
                    NewRegistry();
                    acting = true;
                    currentAction = 182;
                    currentAnimation = 61;
                    currentFrame = 0;
                    attackStun = 60;
                    attackDamage = 30f;
                    ignoreFriction = false;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = false;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 10f;
                    attackPower.Y = -6f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 20;


                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    ignoreHazards = true;
                    break;

                case 35:
                    // Invincibility returns from frame 35 and is not cleared in this method.
                    invincible = true;
                    break;

                case 50:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        public void FoxShadowHead()
        {
            // Job frames 31 to 58 set horizontal speed to 7 along the normalized storedVelocity
            // direction, with vertical speed left alone.
            FaceTarget();
            if (jobFrame > 30 && jobFrame <= 58)
            {
                TargetVelocity();
                storedVelocity.Normalize();
                velocity.X = storedVelocity.X * 7f;
            }

            rotation = 0f;

            // After job frame 40, while the object is more than 240 above its target, holdB is set
            // and jobFrame steps back. FoxAirStab waits at its frame 32 while holdB stays true.
            if (jobFrame > 40 && position.Y < Game1.GetActorPosition(attackTarget).Y - 240f)
            {
                holdB = true;
                jobFrame--;
            }
            // Action 183 is FoxAirStab. Once it is past frame 44 and arial is false, the job skips
            // to its ending phase at 200.
            if (currentAction == 183 && curActionFrame > 44 && arial == false && jobFrame < 200)
            {
                jobFrame = 200;
            }

            switch (jobFrame)
            {
                //start
                case 0:
                    invincible = true;
                    currentInput.X = 3f;
                    currentInput.Y = 3f;
                    break;

                //stop, rush towards target
                case 30:
                    velocity *= 0f;
                    // Teleports to 200 above the target, at a random horizontal offset between
                    // -380 and 380.
                    position = Game1.GetActorPosition(attackTarget);
                    position.Y -= 200f;
                    position.X += Rand.GetRandomInt(-380, 380);
                    canCancel = true;
                    currentInput.X = 2f;
                    currentInput.Y = 5f;
                    break;

                //end
                case 200:
                    ethereal = false;
                    canCancel = true;
                    currentInput.X = 3f;
                    currentInput.Y = 6f;
                    break;

                case 250:
                    canCancel = true;
                    currentInput.X = 3f;
                    currentInput.Y = 3f;
                    break;

                case 300:
                    jobFrame = 0;
                    currentJob = 0;
                    // The next job's charge time is randomized between the bounds passed to
                    // Rand.GetRandomInt.
                    chargeTime = Rand.GetRandomInt(0,300);
                    break;
            }
            // This caps jobFrame at 300 on exit.
            if (jobFrame > 300)
            {
                jobFrame = 300;
            }
        }

        public void FoxShadowGut()
        {
            FaceTarget();
            
            // During job frames 31 to 58 the object seeks a point 180 to the side of its target,
            // chosen by approachLeft. Speed is fixed at 7 along the normalized storedVelocity.
            if (jobFrame > 30 && jobFrame <= 58)
            {
                attackPosition.Y = 0f;
                if (approachLeft == true)
                {
                    attackPosition.X = -180f;
                }
                else
                {
                    attackPosition.X = 180f;
                }
                SeekTarget();
                storedVelocity.Normalize();
                velocity = storedVelocity * 7f;
            }

            rotation = 0f;
            switch (jobFrame)
            {
                //start
                case 0:
                    // Setting curActionFrame to -1 makes the next action step land on frame 0 if
                    // the counter is advanced once per call. Action 184 is the number used by
                    // FoxInvisible.
                    curActionFrame = -1;
                    currentFrame = 0;
                    currentAction = 184;
                    invincible = true;
                    currentInput.X = 3f;
                    currentInput.Y = 3f;
                    break;

                //stop, rush towards target
                case 30:
                    // The object is placed 100 from the target on the side opposite where it was.
                    // For example, starting at X 500 with the target at 300, it moves to 200, and
                    // approachLeft = false gives a seek offset of +180.
                    if (position.X > Game1.GetActorPosition(attackTarget).X)
                    {
                        position = Game1.GetActorPosition(attackTarget);
                        position.X -= 100f;
                        approachLeft = false;
                    }
                    else
                    {
                        position = Game1.GetActorPosition(attackTarget);
                        position.X += 100f;
                        approachLeft = true;
                    }
                    curActionFrame = -1;
                    currentFrame = 0;
                    // Action 181 is the number used by FoxAppear.
                    currentAction = 181;

                    currentInput.X = 3f;
                    currentInput.Y = 5f;
                    break;

                case 58:
                    currentFrame = 0;
                    curActionFrame = -1;
                    // Action 180 is the number used by FoxStab, started here as the job's attack.
                    currentAction = 180;
                    currentInput.X = 1f;
                    ethereal = false;
                    break;

                case 70:
                    ignoreGravity = false;
                    break;

                //end
                case 116:
                    canCancel = true;
                    currentInput.X = 3f;
                    currentInput.Y = 3f;
                    break;

                case 170:
                    jobFrame = 0;
                    currentJob = 0;
                    break;
            }
        }

        public void FoxAirStab()
        {
            // Horizontal drift comes from the stick on every frame of the move.
            velocity.X += leftStickX * moveRate;
            // After a hit the object keeps 95% of its vertical speed per frame with gravity off.
            if (hitConfirm == true)
            {
                canCancel = true;
                velocity.Y *= 0.95f;
                ignoreGravity = true;
            }
            // From frame 32 on, the object gains an extra 0.2 downward speed per frame.
            if (curActionFrame > 31)
            {
                velocity.Y += 0.2f;
            }

            boxAdjuster = new Vector2(10f, 0f);
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 6;
                    attackSound = 6;
                    NewRegistry();
                    acting = true;
                    currentAction = 183;
                    currentAnimation = 60;
                    currentFrame = 0;
                    attackStun = 40;
                    attackDamage = 40f;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = true;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 0f;
                    attackPower.Y = -16f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 10;
                    
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    // A 13 upward kick launches the stab at the start.
                    velocity.Y -= 13f;

                    invincible = true;
                    ethereal = true;
                    invisible = false;
                    ignoreHazards = true;
                    break;

                case 31:
                    invincible = false;
                    break;

                case 32:
                    // While B is held the move waits at frame 32, the hold that FoxShadowHead
                    // drives by setting holdB.
                    if (holdB == true)
                    {
                        currentFrame--;
                        curActionFrame--;
                    }
                    break;

                case 38:
                    // Active from frame 38 through 47.
                    hitActive = true;
                    break;

                case 40:
                    ethereal = false;
                    break;

                case 48:
                    hitActive = false;
                    ignoreGravity = false;
                    break;

                case 52:
                    invincible = false;
                    break;

                case 56:
                    // While arial is true the move waits at frame 56. When skillTimer equals 66,
                    // the added step cancels the hold, so the move can continue.
                    if (arial == true)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    if (skillTimer == 66)
                    {
                        curActionFrame++;
                        currentFrame++;
                    }
                    invincible = false;
                    break;

                case 60:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        public void FoxStab()
        {
            // Stick steering at 0.9 × moveRate is allowed only on frames 7 to 11.
            if(curActionFrame > 6 && curActionFrame < 12)
            velocity.X += leftStickX * moveRate * .9f;
            if (hitConfirm == true)
            {
                canCancel = true;
            }
            switch (curActionFrame)
            {
                case 0:
                    // Invincible from frame 0 until case 20 clears it.
                    invincible = true;
                    hitConfirm = false;
                    canCancel = false;
                    attackSpark = 6;
                    attackSound = 6;
                    NewRegistry();
                    acting = true;
                    currentAction = 180;
                    currentAnimation = 56;
                    currentFrame = 0;
                    attackStun = 60;
                    attackDamage = 30f;
                    ignoreFriction = false;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    spinAttack = true;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    attackPower.X = 1f;
                    attackPower.Y = -15f;
                    hitQuantity = 1;
                    acting = true;
                    hitPause = 10;

                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    break;

                case 9:
                    // On frame 9 the dash speed is set to 12 along the normalized storedVelocity
                    // direction.
                    TargetVelocity();
                    storedVelocity.Normalize();
                    velocity = storedVelocity * 12f;
                    break;

                case 17:
                    // Active on frames 17 to 19.
                    hitActive = true;
                    break;

                case 20:
                    hitActive = false;
                    invincible = false;
                    ignoreGravity = false;
                    break;

                case 40:
                    // Invincibility returns from frame 40 and is not cleared before the move ends
                    // at 60.
                    invincible = true;
                    break;

                case 60:
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        public void StayInBounds()
        {
            // Rectangle.Contains counts the left and top edges as inside and the right and bottom
            // edges as outside. The float position is cast to int, which truncates it first.
            if (Game1.arenaBounds.Contains((int)position.X, (int)position.Y) == false)
            {
                // Only the horizontal speed is nudged toward the centre, by 1.5 per call. This
                // happens even when the object is out of bounds only vertically.
                if (position.X < Game1.arenaBounds.Center.X)
                {
                    velocity.X += 1.5f;
                }
                else
                {
                    velocity.X -= 1.5f;
                }
            }
        }

        public void StayInBounds2(float _power)
        {
            if (Game1.arenaBounds.Contains((int)position.X, (int)position.Y) == false)
            {
                // Each axis is pushed separately, and only when it is strictly past an edge. At
                // exactly X == Right, Contains is false but neither X test passes, so X gets no
                // push.
                if (position.X < Game1.arenaBounds.Left || position.X > Game1.arenaBounds.Right)
                {
                    if (position.X < Game1.arenaBounds.Center.X)
                    {
                        velocity.X += _power;
                    }
                    else
                    {
                        velocity.X -= _power;
                    }
                }
                if (position.Y < Game1.arenaBounds.Top || position.Y > Game1.arenaBounds.Bottom)
                {
                    if (position.Y < Game1.arenaBounds.Center.Y)
                    {
                        velocity.Y += _power;
                    }
                    else
                    {
                        velocity.Y -= _power;
                    }
                }
            }
        }

        public void GeneTargetJump()
        {
            // Job frames 1 to 39 use StickTarget. Other frames use FaceTarget.
            if (jobFrame < 40 && jobFrame > 0)
            {
                StickTarget();
            }
            else
            {
                FaceTarget();
            }
            // The stick values are added to velocity on every frame.
            velocity.X += leftStickX;
            velocity.Y += leftStickY;
            switch (jobFrame)
            {
                case 0:
                    currentInput.X = 4f;
                    // The jump aims at a random X inside currentBounds.
                    attackPosition.X = Rand.GetRandomFloat(Game1.currentBounds.Left, Game1.currentBounds.Right);
                    StickPosition();
                    velocity.X += leftStickX * 5f;
                    break;

                case 1:
                    // A one-time upward push of 5 on job frame 1.
                    velocity.Y += -5f;
                    break;
                case 20:
                    FaceTarget();
                    break;
            }
            // After frame 50 the job hands off to job 158 with chargeTime 1000. A jobFrame of -1
            // lets the next job start at 0 if jobFrame is advanced once per call.
            if (jobFrame > 50)
            {
                currentJob = 158;
                jobFrame = -1;
                chargeTime = 1000f;
            }
        }

        public void GenePositionJump()
        {
            if (jobFrame < 40 && jobFrame > 0)
            {
                StickPosition();
            }
            else
            {
                FaceTarget();
            }
            velocity.X += leftStickX;
            // Gravity is forced back on during this job.
            ignoreGravity = false;
            switch (jobFrame)
            {
                case 0:
                    canCancel = true;
                    currentInput.X = 4f;
                    // The random X is replaced on the next line by the target's X.
                    attackPosition.X = Rand.GetRandomFloat(Game1.currentBounds.Left, Game1.currentBounds.Right);
                    attackPosition.X = Game1.GetActorPosition(attackTarget).X;
                    FaceTarget();
                    // Then an 80 offset is added on the facing side. For example, facing left from
                    // a target at X 400 gives an aim point of 320.
                    if (facingLeft == true)
                    {
                        attackPosition.X -= 80;
                    }
                    else
                    {
                        attackPosition.X += 80;
                    }
                    StickPosition();
                    velocity.X += leftStickX * 10f;
                    break;

                case 20:
                    FaceTarget();
                    break;
                case 1:
                    break;
            }
            // After frame 50, battleStage above 1 ends the job with 0. Otherwise it chains to job
            // 152.
            if (jobFrame > 50)
            {
                jobFrame = -1;
                chargeTime = 1000f;
                if (battleStage > 1)
                {
                    currentJob = 0;
                }
                else
                {
                    currentJob = 152;
                }
            }
        }
        #endregion
    }
}
