/*
 * Frame-scripted behaviour for GameObject comes in two kinds. Job methods are keyed on jobFrame
 * and act as a computer pilot: they set virtual inputs (holdR, holdB, holdX, holdY, holdDash,
 * leftStickX, currentInput) and steer velocity toward attackTarget or attackPosition. Action
 * methods are keyed on curActionFrame: at frame 0 they load a full attack profile (registry,
 * damage, knockback, animation, flags), then open and close hitActive windows. Holds and loops
 * work by winding the frame counters back. Most scripts end by resetting their counter and
 * currentJob or currentAction, sometimes also setting chargeTime or calling GetIronCombo.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Job script for a two-part approach. The stick is pushed one way for frames 1 to 17 and
        /// the other way afterwards; a burst of 20 is applied at frame 2 and bursts of 12 at frames
        /// 22 and 60. Inputs are queued through currentInput at frames 1, 21, 38 and 55. At frame
        /// 90 it hands off to GetIronCombo.
        /// </summary>
        public void IronSideCombo()
        {
            // holdR is held for frames 0 to 9 and again for frames 19 to 29, leaving frames 10 to
            // 18 released between the two presses.
            if (jobFrame < 10)
            {
                holdR = true;
            }
            else if (jobFrame > 18 && jobFrame < 30)
            {
                holdR = true;
            }

            if (jobFrame < 38)
            {
                Game1.GetAssaultImage(index, 0);
            }

            // For frames 1 to 49 stepDown is forced to 10 and the stick is driven. It is +1 when
            // targetLeft() is true and -1 otherwise before frame 18, and the sign flips from frame
            // 18 on.
            if (jobFrame > 0 && jobFrame < 50)
            {
                stepDown = 10;

                if (jobFrame < 18)
                {
                    if (targetLeft())
                    {
                        leftStickX = 1;
                    }
                    else
                    {
                        leftStickX = -1;
                    }
                }
                else 
                {
                    // The second stick phase only applies while jobFlag is below 39; otherwise
                    // leftStickX keeps its last value.
                    if (jobFlag < 39)
                    {
                        if (targetLeft())
                        {
                            leftStickX = -1;
                        }
                        else
                        {
                            leftStickX = 1;
                        }
                    }
                }
            }

            // During frames 19 to 37 each call adds 0.25 to velocity.X in the same direction as
            // the flipped stick. Over those 19 frames that is up to 4.75 extra speed, and
            // SmashDust runs each frame.
            if (jobFrame > 18 && jobFrame < 38)
            {
                SmashDust();

                if (targetLeft())
                {
                    this.velocity.X -= .25f;
                }
                else
                {
                    this.velocity.X += .25f;
                }

            }

            if (jobFrame < 70)
            {
                FaceTarget();
            }

            switch (jobFrame)
            {
                    // First input of the combo: cancelling is allowed and the (7,6) input is
                    // queued.
                    case 1:
                    this.canCancel = true;
                    this.currentInput.X = 7;
                    this.currentInput.Y = 6;
                    FaceTarget();
                    break;

                    case 2:
                    FaceTarget();
                    // The burst has the opposite sign to the later bursts at 22 and 60: +20 when
                    // targetLeft() is true, where those use -12.
                    if (targetLeft())
                    {
                        velocity.X = 20;
                    }
                    else
                    {
                        velocity.X = -20;
                    }
                    break;

                    case 3:
                    FaceTarget();
                    break;

                    // The (7,6) input is queued a second time for the follow-up after the first
                    // holdR press ends.
                    case 21:
                    

                    this.canCancel = true;
                    this.currentInput.X = 7;
                    this.currentInput.Y = 6;
                    FaceTarget();
                    break;

                    case 22:
                    FaceTarget();
                    if (targetLeft())
                    {
                        velocity.X = -12;
                    }
                    else
                    {
                        velocity.X = 12;
                    }
                    break;

                    case 38:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 6;
                    break;

                    case 55:
                    FaceTarget();
                    currentInput.X = 2;
                    currentInput.Y = 6;
                    break;

                    case 60:
                    FaceTarget();
                    if (targetLeft())
                    {
                        velocity.X = -12;
                    }
                    else
                    {
                        velocity.X = 12;
                    }
                    break;


                    // Clears the job and lets GetIronCombo decide the next chargeTime or reset
                    // battleStage.
                    case 90:
                    this.currentJob = 0;
                    this.jobFrame = 0;
                    GetIronCombo();
                        break;
            }

        }

        /// <summary>
        /// Picks the follow-up after an Iron job ends, based on subType and battleStage. For
        /// subType 0, chargeTime is 500 only while battleStage is 0, otherwise battleStage is reset
        /// to 0. For subType 1, chargeTime is 1000 while battleStage is 0 or 1, otherwise it
        /// resets. Other subType values change nothing, and nothing here increments battleStage.
        /// </summary>
        public void GetIronCombo()
        {

            if (subType == 0)
            {
                if (battleStage == 0)
                {
                    this.chargeTime = 500;
                }
                else
                {
                    this.battleStage = 0;
                }
            }
            if (subType == 1 )
            {
                if (battleStage < 2)
                {
                    this.chargeTime = 1000;
                }
                else
                {
                    this.battleStage = 0;
                }
            }

        }

        /// <summary>
        /// Job script that walks toward the target's position captured at frame 1 and queues the
        /// (3,6) input. From then on, holdB is held on each call while more than 250 units remain
        /// between that captured point and the current position.
        /// </summary>
        public void IronSideReversePunch()
        {

            switch (jobFrame)
            {
                case 1:
                    // attackPosition is captured once here and is not refreshed, so the later
                    // distance test measures against where the target stood at frame 1.
                    this.attackPosition = Game1.GetActorPosition(attackTarget);
                    if (attackPosition.X > position.X)
                    {
                        leftStickX = 1;
                    }
                    else
                    {
                        leftStickX = -1;
                    }
                    // Beyond 250 units the stick stays at full ±1; within it the stick scales with
                    // distance. For example, 125 units to the right gives 1 × 125/250 = 0.5.
                    if (Math.Abs(attackPosition.X - position.X) > 250)
                    {

                    }
                    else
                    {
                        leftStickX *= Math.Abs(attackPosition.X - position.X) / 250;
                    }
                    this.currentInput.X = 3;
                    this.currentInput.Y = 6;

                    break;

                case 80:
                    this.jobFrame = 0;
                    currentJob = 0;
                    break;
            }

            // Runs on every call, including frames before 1, so it uses whatever attackPosition
            // held before this job started until frame 1 overwrites it.
            if (Math.Abs(attackPosition.X - position.X) > 250)
            {
                holdB = true;
            }


        }

        /// <summary>
        /// Job script that holds X throughout, and holds Y plus GetAssaultImage for frames 0 to 29.
        /// At frame 0 it faces the target and gets a 20-unit push away from its facing, then ends
        /// once jobFrame passes 110.
        /// </summary>
        public void IronSideShockwave()
        {
            this.holdX = true;
            if (jobFrame < 30)
            {
                this.holdY = true;
                Game1.GetAssaultImage(index, 0);
            }

            // Sparks of type 154 are emitted for frames 0 to 5.
            if (jobFrame < 6)
            {
                NewSpark(154);
            }

            switch (jobFrame)
            {
                case 0:
                    FaceTarget();
                    // After FaceTarget, facing left adds +20 and facing right adds -20, so the
                    // push is backwards from the target direction.
                    if (facingLeft)
                    {
                        velocity.X += 20;
                    }
                    else
                    {
                        velocity.X -= 20;
                    }
                    canCancel = true;
                    currentInput.X = 2;
                    currentInput.Y = 2;
                    break;

                case 30:
                    FaceTarget();
                    break;
            }

            

            // Resets jobFrame to -1 rather than 0 and hands the follow-up to GetIronCombo.
            if (jobFrame > 110)
            {
                this.jobFrame = -1;
                currentJob = 0;
                GetIronCombo();
            }
        }

        public void IronSideKicks()
        {
        }

            /// <summary>
            /// Action 168 (animation 54): an invincible hop of 22 in the facing direction with a
            /// 4-unit lift. While the roll runs, the stick adds 1.5 × moveRate per call. It spins
            /// at frame 9, clears rotation at frame 10 and ends at frame 33.
            /// </summary>
            public void IronRoll()
        {
            // canCancel is set true at the top of each call, but frame 0 sets it back to false in
            // the same call.
            this.canCancel = true; this.velocity.X += this.leftStickX * this.moveRate * 1.5f;
            switch (this.curActionFrame)
            {
                case 0:
                    this.invincible = true;
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 168; this.currentAnimation = 54; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 15; this.ignoreFriction = false; this.attackBounce = false; this.attackSlam = false; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 4; this.attackPower.Y = -7; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 5;
                    // Facing only changes when the stick is past the ±0.05 dead zone; inside it
                    // the previous facing is kept.
                    if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
                    this.ignoreGravity = false;
                    this.velocity.Y = -4;
                    if (this.facingLeft)
                    {
                        this.velocity.X -= 22;
                    }
                    else
                    {
                        this.velocity.X += 22;
                    }
                    Audio.PlayCue("ironquip2");
                    // Returns rather than breaks; nothing follows the switch, so the effect is the
                    // same.
                    return;
                case 9:
                    // With holdDash set, both counters are stepped back one, keeping the roll on
                    // frame 9. rotation then keeps changing by 0.25 per call until the button is
                    // released and frame 10 zeroes it.
                    if (this.holdDash) { this.curActionFrame--; this.currentFrame--; }
                    if (this.facingLeft) { this.rotation -= 0.25f; }
                    else { this.rotation += 0.25f; }
                    break;
                case 10:
                    this.rotation = 0;
                    break;
                case 33:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;

            }
        }

        /// <summary>
        /// Action 167 (animation 42): a short step with gravity off, pushed by leftStickX × 20 at
        /// frame 0. It can be held at frame 6 with holdR while steering freely in both axes, and
        /// ends at frame 13.
        /// </summary>
        public void IronStep()
        {
            this.canCancel = true;
            switch (this.curActionFrame)
            {
                case 0:
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 167; this.currentAnimation = 42; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 15; this.ignoreFriction = false; this.ignoreGravity = true; this.attackBounce = false; this.attackSlam = false; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 4; this.attackPower.Y = -7; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 5;
                    if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
                    this.velocity.X += this.leftStickX * 20;
                    break;
                case 1:
                    // The quip sound only plays when velocity.X points against the facing, for
                    // example facing left while still moving right.
                    if (this.facingLeft)
                    {
                        if (this.velocity.X > 0)
                        {
                            Audio.PlayCue("ironquip2");
                        }
                    }
                    else
                    {
                        if (this.velocity.X < 0)
                        {
                            Audio.PlayCue("ironquip2");
                        }
                    }
                    break;
                case 6:
                    // While holdR is set the step stays on frame 6. Vertical speed is reduced by
                    // leftStickY, so a positive stick Y moves up in XNA's downward Y axis.
                    if (this.holdR) { this.curActionFrame--; this.currentFrame--; }
                    this.velocity.Y -= this.leftStickY * this.moveRate * 1.5f; this.velocity.X += this.leftStickX * this.moveRate * 1.5f;
                    break;
                case 13:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;

            }
        }

        /// <summary>
        /// Action 169 (animation 52): every call overwrites velocity with the stick scaled by 13,
        /// with Y negated. Gravity and friction are ignored from frame 0 to 24. Holding dash at
        /// frame 16 loops back to frame 12, and the action ends at frame 32.
        /// </summary>
        public void IronDash()
        {
            this.canCancel = true;
            // Velocity is replaced rather than added to, so releasing the stick stops the dash at
            // once; for example, stick (0.5, 0) gives velocity (6.5, 0).
            velocity.Y = leftStickY * -13; velocity.X = leftStickX * 13;
            if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
            switch (this.curActionFrame)
            {
                case 0:
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 169; this.currentAnimation = 52; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 15; this.ignoreFriction = false; this.attackBounce = false; this.attackSlam = false; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 4; this.attackPower.Y = -7; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 5;
                    this.ignoreGravity = true;
                    this.ignoreFriction = true;
                    Audio.PlayCue("dash");
                    break;

                case 16:
                    // Jumps both counters back to 12, so a held dash repeats frames 12 to 16 with
                    // no limit.
                    if (this.holdDash) { this.curActionFrame = 12; this.currentFrame = 12; }
                    break;
                case 25:
                    this.ignoreGravity = false;
                    this.ignoreFriction = false;
                    break;
                case 32:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;

            }

        }

        /// <summary>
        /// Action 165 (animation 50): a hop at frame 4, a first hit window at frames 8 to 11, and a
        /// stronger high hit at frames 24 to 27 with attackPower.X 8 and sound 2. It ends at frame
        /// 38, and cancelling opens only once a hit lands.
        /// </summary>
        public void IronDoubleKick()
        {
            if (this.hitConfirm) { this.canCancel = true; }
            
            switch (this.curActionFrame)
            {
                case 0:
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 165; this.currentAnimation = 50; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 15; this.ignoreFriction = false; this.attackBounce = true; this.attackSlam = false ; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack= true; this.hitActive = false; this.attackPower.X = 4; this.attackPower.Y = -7; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 5;
                    if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
                    break;

                case 4:
                    this.velocity.Y = -6;
                    this.velocity.X += this.leftStickX * 15;
                    break;

                case 8:
                    this.hitActive = true;
                    break;

                case 12:
                    this.hitActive = false;
                    break;

                case 24:
                    this.attackPower.X = 8;
                    this.attackSound = 2;
                    this.highAttack = true;
                    this.hitActive = true;
                    // NewRegistry is called again here, as at frame 0, before the second hit
                    // becomes active, and hitQuantity is reset to 1.
                    this.NewRegistry();
                    this.hitQuantity = 1;
                    break;

                case 28:
                    this.hitActive = false;
                    break;

                case 38:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;

            }


        }

        /// <summary>
        /// Job script that keeps tracking the target, shows the assault image for frames 0 to 39,
        /// and at frame 1 faces the target and queues input 1. It ends at frame 90 with chargeTime
        /// 400.
        /// </summary>
        public void FiddlerDelayPunch()
        {
            StickTarget();
            if (jobFrame < 40)
            {
                Game1.GetAssaultImage(index, 0);
            }
            switch (jobFrame)
            {

                case 1:
                    FaceTarget();
                    // A target more than 80 units above (smaller Y) gets a 14-unit upward boost
                    // before the punch.
                    if (Game1.GetActorPosition(attackTarget).Y < position.Y - 80)
                    {
                        this.velocity.Y -= 14;
                    }
                        // Only currentInput.X is set; currentInput.Y keeps whatever the previous
                        // job left in it.
                        currentInput.X = 1;
                    
                    break;


                case 90:
                    this.jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 400;
                    break;
            }
        }

        /// <summary>
        /// Action 190 (animation 221): a charged punch with damage 50 and hitPause 10. Holding B at
        /// frame 25 loops back to frame 15, a lunge follows at frame 26, the hit is live for frames
        /// 35 to 39, and the action ends at frame 68.
        /// </summary>
        public void FiddlerPunch()
        {
            hitQuantity = 1;
            if (hitConfirm) { this.canCancel = true; }
            velocity.X += leftStickX * moveRate;
            // Type 154 sparks run for frames 26 to 34, between release of the charge and the hit
            // window.
            if (curActionFrame > 25 && curActionFrame < 35)
            {
                NewSpark(154);
            }
            switch (this.curActionFrame)
            {
                case 0:
                    // boxAdjuster is set to (20,20) at frame 0 and is not reset by this action.
                    boxAdjuster = new Vector2(20, 20);
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 190; this.currentAnimation = 221; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 50; this.ignoreFriction = false; this.attackBounce = true; this.attackSlam = false; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 15; this.attackPower.Y = 9; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 10;
                    if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
                    break;
                case 25:
                    // While holdB is set, frames 15 to 25 repeat, so the lunge at frame 26 waits
                    // for release.
                    if (this.holdB)
                    {
                        this.curActionFrame = 15; this.currentFrame = 15;

                    }
                    break;
                case 26:
                    // The lunge adds 12 times the stick, on top of the leftStickX × moveRate added
                    // each call.
                    this.velocity.X += this.leftStickX * 12;
                    break;

                case 35:
                    this.hitActive = true;
                    break;
                case 40:
                    this.hitActive = false;
                    break;
                case 68:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;

            }
        }




        /// <summary>
        /// Action 191 (animation 228): an uppercut with a strong upward launch (attackPower.Y -22),
        /// spin and high flags. The hit is live only for frames 27 and 28, and the action ends at
        /// frame 50.
        /// </summary>
        public void FiddlerUpper()
        {
            hitQuantity = 1;
            if (hitConfirm) { this.canCancel = true; }

            switch (this.curActionFrame)
            {
                case 0:
                    boxAdjuster = new Vector2(50, 0);
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 191; this.currentAnimation = 228; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 10; this.ignoreFriction = false; this.attackBounce = true; this.attackSlam = false; this.attackHoming = false; this.spinAttack = true; this.highAttack = true; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 4; this.attackPower.Y = -22; this.hitQuantity = 1;
                    this.hitPause = 12;
                    if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
                    break;

                case 27:
                    hitActive = true;
                    break;

                case 29:
                    this.hitActive = false;
                    break;

                case 50:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;

            }


        }

        public void FiddlerUppercut()
        {

        }

        /// <summary>
        /// Job script that queues input 5 and a 10-unit jump at frame 1, then a 20-unit burst
        /// toward the target at frame 60. After that, leftStickX is pinned at ±1 toward the target
        /// until the job ends at frame 360.
        /// </summary>
        public void FiddlerRolling()
        {
            // The direction is recomputed on each call from the target's current position, so the
            // roll follows a target that crosses over.
            if (jobFrame > 60)
            {
                if (Game1.GetActorPosition(attackTarget).X > position.X)
                {
                    leftStickX = 1;
                }
                else
                {
                    leftStickX = -1;
                }
            }
                switch (jobFrame)
            {

                case 1:
                        currentInput.X = 5;
                        this.velocity.Y -= 10;
                    break;
                case 60:
                    if (Game1.GetActorPosition(attackTarget).X > position.X)
                    {
                        this.velocity.X += 20;
                        
                    }
                    else
                    {
                        this.velocity.X -= 20;
                    }
                    break;
                case 360:
                    this.jobFrame = 0;
                    currentJob = 0;
                    break;
            }
        }





        /// <summary>
        /// Records the current position as strikeSpot only while strikeSpot is still the zero
        /// vector, so once set it is not overwritten by later calls.
        /// </summary>
        public void FixStrikeSpot()
        {
            if (strikeSpot == new Vector2(0, 0))
            {
                strikeSpot = position;
            }
        }

        /// <summary>
        /// Job script that queues input 2 at frame 1, tracks the target with a 1.2 × stick drift
        /// during frames 5 to 37, and holds B for frames 38 to 43. It ends at frame 110.
        /// </summary>
        public void FiddlerShockwave()
        {
            if (jobFrame > 4 && jobFrame < 38)
            {

              
                StickTarget();
                this.velocity.X += this.leftStickX * 1.2f;
            }

            if (jobFrame > 37 && jobFrame < 44)
            {

                holdB = true;
            }

            switch (jobFrame)
            {
               
                case 1:
                        FaceTarget();
                        currentInput.X = 2;
                    break;


                case 4:
                        FaceTarget();
                    break;

                case 8:
                    FaceTarget();
                    break;
                case 40:
                    FaceTarget();
                    break;




                case 110:
                    jobFrame = 0;
                    currentJob = 0;
                    // The next chargeTime is a random value from Rand.GetRandomInt(-150, 150), so
                    // it can be negative.
                    chargeTime = Rand.GetRandomInt(-150, 150);
                    break;
            }
        }

        /// <summary>
        /// Action 193 (animation 229): a rolling attack whose spin speed, storedVelocity.X, grows
        /// by 0.003 per call up to 0.5. That cap is reached after about 167 calls (0.5 / 0.003).
        /// Cancelling is opened at frame 0 and the hit goes live at frame 60; no case ends the
        /// action.
        /// </summary>
        public void FiddlerRoll()
        {
            if (this.leftStickX > 0.05f) { this.facingLeft = false; }
            if (this.leftStickX < -0.05f) { this.facingLeft = true; }
            if (curActionFrame > 60)
            {
                NewSpark(132);
            }
            // storedVelocity.X is incremented before the switch, and frame 0 then zeroes it, so
            // the ramp effectively starts from the call after frame 0.
            this.storedVelocity.X += 0.003f;
            if (storedVelocity.X > 0.5f) { storedVelocity.X = 0.5f; }
            if (facingLeft)
            {
                rotation -= storedVelocity.X;
            }
            else
            {
                rotation += storedVelocity.X;
            }
            hitQuantity = 1;
            // A new registry every 8 frames, together with hitQuantity reset to 1, lets the roll
            // hit repeatedly, for example at frames 64, 72 and 80.
            if (curActionFrame % 8 == 0)
            {
                NewRegistry();
            }

            // Type 133 sparks start at frame 70 and repeat every 14 frames (84, 98, ...).
            if (curActionFrame % 14 == 0 && curActionFrame > 60)
            {
                this.NewSpark(133);
            }
            // Horizontal drive grows with the spin: moveRate 1 with storedVelocity.X 0.5 and full
            // stick adds 1.5 per call.
            this.velocity.X += this.leftStickX * (moveRate + this.storedVelocity.X);
            if (this.hitConfirm) { this.canCancel = true; }
            switch (this.curActionFrame)
            {
                case 0:
                    this.storedVelocity.X = 0;
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 193; this.currentAnimation = 229; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 15; this.ignoreFriction = false; this.attackBounce = true; this.attackSlam = false; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 5; this.attackPower.Y = -20; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 6;
                    this.canCancel = true;
                    break;
                 case 60:
                        this.hitActive = true;
                        break;


            }

        }

        /// <summary>
        /// Action 192 (animation 223): a leap and ground pound with damage 40. It hops at frame 10,
        /// can be held in the air with holdB at frame 37, drives down at frame 40 and strikes from
        /// frame 52. Landing effects come at frame 54 and side objects spawn at frames 55 and 56.
        /// The hit closes at frame 58 and the action ends at frame 81.
        /// </summary>
        public void FiddlerPound()
        {
            this.velocity.X += this.leftStickX * this.moveRate * 2;
            // For frames 61 to 69 only currentFrame is stepped back, so the animation frame is
            // held while curActionFrame keeps advancing toward the end at 81.
            if (this.curActionFrame > 60 && this.curActionFrame < 70)
            {
                this.currentFrame--;
            }
          if(this.hitConfirm){ this.canCancel = true;}
                // Type 147 sparks are emitted three at a time for frames 0 to 2, and type 149 for
                // frames 0 to 24.
                if (curActionFrame < 3)
                {
                    NewSpark(147);
                    NewSpark(147);
                    NewSpark(147);
                }
                if (curActionFrame < 25)
                {
                    NewSpark(149);
                }
            switch (this.curActionFrame)
            {
                case 0:
                    SparkTest(148, 5);
                    this.ignoreGravity = false;
                    this.hitConfirm = false; this.canCancel = false; this.attackSpark = 1; this.attackSound = 3; this.NewRegistry(); this.acting = true; this.currentAction = 192; this.currentAnimation = 223; this.currentFrame = 0;
                    this.attackStun = 50; this.attackDamage = 40; this.ignoreFriction = false; this.attackBounce = true; this.attackSlam = false; this.attackHoming = false; this.spinAttack = false; this.highAttack = false; this.powerAttack = true; this.hitActive = false; this.attackPower.X = 15; this.attackPower.Y = 15; this.hitQuantity = 1;
                    this.acting = true;
                    this.hitPause = 13;
                    if (this.leftStickX > 0.05f) { this.facingLeft = false; }
                    if (this.leftStickX < -0.05f) { this.facingLeft = true; }
                    break;
                    case 2:
                        SparkTest(152, 30);
                    Audio.PlayCue("jump2");
                    break;
                    case 10:
                    this.velocity.Y = -16;
                    
                    break;

                    case 37:
                    if (this.holdB)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;
                    case 40:
                    // Adds 14 to vertical speed, turning the -16 rise from frame 10 (less any
                    // gravity since) into a fall.
                    velocity.Y += 14;
                    
                    break;
                    case 52:
                    hitActive = true;
                    break;
                    case 54:
                    // Landing sounds and HeavyLanding only run when stepDown is above 0 at exactly
                    // frame 54.
                    if (stepDown > 0)
                    {
                        Audio.PlayCue("slam");
                        Audio.PlayCue("slam2");
                        HeavyLanding();
                    }
                    break;
                    case 55:
                        // Object 35 is spawned 80 units left and 40 below at frame 55, then 80
                        // units right and 40 below at frame 56, each with this object's team and
                        // index.
                        Game1.GetNewObject(35, 0, new Vector2(position.X - 80, position.Y + 40), team, index);
                        hitActive = true;
                    break;
                    case 56:
                        Game1.GetNewObject(35, 0, new Vector2(position.X + 80, position.Y + 40), team, index);
                        break;
                    case 58:
                    hitActive = false;
                    break;
                    case 81:
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;





            }

        }

        /// <summary>
        /// Job script that queues input 5 at frame 3 and picks a point 500 units from the target
        /// toward the middle of currentBounds. During frames 8 to 29 it homes there with clamped
        /// speed. At frame 30 it halves speed with a collision effect, and at frame 40 it turns,
        /// queues input 2 and pushes the stick toward the target. It ends at frame 118.
        /// </summary>
        public void DeadFlashing()
        {

            if (jobFrame > 7 && jobFrame < 30)
            {
                holdDash = true;
                StickPosition();
                // Homing adds 5% of the remaining offset per call; 200 units away adds 10. X speed
                // is then clamped to ±40 and Y to ±10.
                velocity += (attackPosition - position) * 0.05f;
                if (velocity.X > 40)
                {
                    velocity.X = 40;
                }
                else if (velocity.X < -40)
                {
                    velocity.X = -40;
                }
                if (velocity.Y > 10)
                {
                    velocity.Y = 10;
                }
                else if (velocity.Y < -10)
                {
                    velocity.Y = -10;
                }
            }
            holdY = true;

            switch (jobFrame)
            {
                case 2:
                    SparkTest(240, 2);
                        break;

                        case 3:
                        canCancel = true;
                    FaceTarget();
                    this.currentInput.X = 5;
                        switch (Rand.GetRandomInt(0, 2))
                        {
                            case 0:
                                attackPosition.X = Game1.currentBounds.Right;
                            break;
                            case 1:
                                attackPosition.X = Game1.currentBounds.Left;
                            break;
                        }

                        // With the target right of the bounds' centre the point is target.X - 500,
                        // otherwise target.X + 500. For example, a target at X 900 with centre 640
                        // gives 400.
                        if (Game1.GetActorPosition(attackTarget).X > Game1.currentBounds.Center.X)
                        {
                            attackPosition.X = Game1.GetActorPosition(attackTarget).X - 500;
                        }
                        else
                        {
                            attackPosition.X = Game1.GetActorPosition(attackTarget).X + 500;
                        }

                        attackPosition.Y = Game1.GetActorPosition(attackTarget).Y;

                        break;

                        // canCancel is open only for the single frame of each queued input (3 and
                        // 40) and closed on the next frame.
                        case 4:
                        canCancel = false;
                        break;

                        case 30:
                        velocity *= 0.5f;
                        Game1.CollisionEffect(new Vector2(position.X, this.hitBox.Bottom), 12);
                            break;

                        case 40:
                        this.FaceTarget();
                        canCancel = true;
                        currentInput.X = 2;
                        this.velocity.Y *= 0.1f;
                        if (this.position.X > Game1.GetActorPosition(attackTarget).X)
                        {
                            leftStickX = -1;
                        }
                        else
                        {
                            leftStickX = 1;
                        }
                            break;

                            case 41:
                        canCancel = false;
                            break;
                            case 118:
                        jobFrame = 0;
                        currentJob = 0;
                        // Cooldown grows with difficulty and stage: difficulty 1 and stage 2 give
                        // 300 + 100 × 2 × 2 = 700.
                        chargeTime = 300 + (100 * (Game1.difficulty + 1) * stage);
                            break;
                    

            }
        }

        /// <summary>
        /// Job script that dashes four times, at frames 1, 35, 70 and 105. Each dash spawns object
        /// 71, sparks, plays the dash cue, queues input 5 and picks a random point inside
        /// currentBounds. It then homes on that point for the matching 22-frame window, and the job
        /// ends at frame 180.
        /// </summary>
        public void DeadTripleFlash()
        {

            // The windows are frames 6 to 27, 41 to 62, 76 to 97 and 111 to 132, each starting
            // five frames after its dash. Homing is gentler than in DeadFlashing, at 1% of the
            // offset per call.
            if ((jobFrame > 5 && jobFrame < 28) || (jobFrame > 40 && jobFrame < 63) || (jobFrame > 75 && jobFrame < 98) || (jobFrame > 110 && jobFrame < 133))
            {
                holdDash = true;
                velocity += (attackPosition - position) * 0.01f;
            }
            // Gravity is switched off and vertical speed decays by 10% each call. The clamps (±30
            // X, ±20 Y) apply on every call, not only inside the windows.
            this.ignoreGravity = true;
            this.velocity.Y *= 0.9f;
            
                if (velocity.X > 30)
                {
                    velocity.X = 30;
                }
                else if (velocity.X < -30)
                {
                    velocity.X = -30;
                }
                if (velocity.Y > 20)
                {
                    velocity.Y = 20;
                }
                else if (velocity.Y < -20)
                {
                    velocity.Y = -20;
                }

           

            // Object 71 is also spawned on each call where holdR is set.
            if (holdR)
            {
                Game1.GetNewObject(71, 1, position, team, index);
            }
            switch (jobFrame)
            {
                case 1:
                    Game1.GetNewObject(71, 1, position, team, index);
                    NewSpark(239);
                    Audio.PlayCue("dash");
                    canCancel = true; FaceTarget(); this.currentInput.X = 5; this.attackPosition = Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top, Game1.currentBounds.Bottom); break;
                case 35:
                    Game1.GetNewObject(71, 1, position, team, index);
                    NewSpark(239);
                    // Halving velocity before the new dash stops the previous dash's momentum from
                    // carrying past the new target point.
                    velocity *= 0.5f;
                    Audio.PlayCue("dash");
                    canCancel = true; FaceTarget(); this.currentInput.X = 5; this.attackPosition = Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top, Game1.currentBounds.Bottom); break;
                case 70:
                    Game1.GetNewObject(71, 1, position, team, index);
                    NewSpark(239);
                    velocity *= 0.5f;
                    Audio.PlayCue("dash");
                    canCancel = true; FaceTarget(); this.currentInput.X = 5; this.attackPosition = Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top, Game1.currentBounds.Bottom); break;
                case 105:
                    Game1.GetNewObject(71, 1, position, team, index);
                    NewSpark(239);
                    velocity *= 0.5f;
                    Audio.PlayCue("dash");
                    canCancel = true; FaceTarget(); this.currentInput.X = 5; this.attackPosition = Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top, Game1.currentBounds.Bottom); break;






           


                case 180:
                    jobFrame = 0;
                    currentJob = 0;
                    break;

            }
        }

        /// <summary>
        /// Job script that picks a point 300 units to one side of the target at frame 1, queues
        /// input 5, then homes for frames 6 to 17. It queues input 1 at frame 30, halving vertical
        /// speed, and ends at frame 38 with the same difficulty-scaled cooldown as DeadFlashing.
        /// </summary>
        public void DeadSlashing()
        {

            if (jobFrame > 5 && jobFrame < 18)
            {
                holdDash = true;
                StickTarget();
                // X homes on the chosen side point while Y homes on the target's live height, both
                // at 0.5% of the offset per call. Speed is clamped to ±30 X and ±20 Y.
                velocity.X += (attackPosition.X - position.X) * 0.005f;
                velocity.Y += (Game1.GetActorPosition(attackTarget).Y - position.Y) * 0.005f;
                if (velocity.X > 30)
                {
                    velocity.X = 30;
                }
                else if (velocity.X < -30)
                {
                    velocity.X = -30;
                }
                if (velocity.Y > 20)
                {
                    velocity.Y = 20;
                }
                else if (velocity.Y < -20)
                {
                    velocity.Y = -20;
                }

            }

            NewImage(1);
            int randomTarget = 0;
            switch (jobFrame)
            {
                  case 1:
                        Audio.PlayCue("dash");
                        canCancel = true; FaceTarget(); this.currentInput.X = 5;
                    this.attackPosition = Game1.GetActorPosition(attackTarget);
                         randomTarget = 0;
                        randomTarget = Rand.GetRandomInt(0, 2);
                        // Only results 0 and 1 move the point; any other value from
                        // Rand.GetRandomInt leaves it on the target itself.
                        switch (randomTarget)
                        {
                            

                            case 0:
                                this.attackPosition.X += 300;
                                break;
                            case 1:
                                this.attackPosition.X -= 300;
                                break;

                        }
                        break;

                case 2:
                        canCancel = false; break;


                



                        case 30: FaceTarget(); this.canCancel = true; this.currentInput.X = 1; this.velocity.Y *= 0.5f; break;

                        case 31:
                        this.canCancel = false;
                        break;

                        case 38:
                        jobFrame = 0;
                        currentJob = 0;
                        chargeTime = 300 + (100 * (Game1.difficulty + 1) * stage);
                        break;

            }
        }

        /// <summary>
        /// Action 172 (animation 402): a dash that adds 1.5 × stick per call and turns gravity off
        /// from frame 4. Holding dash keeps it at frame 7. At frame 15 gravity returns, the action
        /// ends and canCancel is reopened.
        /// </summary>
        public void DeadDash()
        {

            this.velocity.X += this.leftStickX * 1.5f;
            switch (this.curActionFrame)
            {
                case 0:
                    Game1.CollisionEffect(new Vector2(position.X, this.hitBox.Bottom), 12);
                    this.currentAction = 172; this.currentAnimation = 402; this.acting = true;
                    this.hitActive = false;
                    canCancel = false;
                    Audio.PlayCue("swingMid");
                    break;
                    case 4:
                    this.invincible = false;
                    this.ignoreGravity = true;
                        break;
                        case 7:
                        if (this.holdDash) { this.curActionFrame--; this.currentFrame--; }
                        break;
                    case 8:
                        Audio.PlayCue("swingMid");
                        this.invincible = false; break;


                    case 15:
                    this.ignoreGravity = false;
                    this.currentAction = 0; this.curActionFrame = 0;
                    canCancel = true;
                    break;
            }

        }

        /// <summary>
        /// Job script that drifts 0.5 per call away from the target horizontally and shows spark
        /// 238 at frame 1. At frame 40 it switches currentJob to 183, with jobFrame -1 so that job
        /// starts from its beginning.
        /// </summary>
        public void DeadBlinkTell()
        {
            if (this.position.X > Game1.GetActorPosition(this.attackTarget).X)
            {
                this.velocity.X += 0.5f;
            }
            else
            {
                this.velocity.X -= 0.5f;
            }
            switch (jobFrame)
            {
                case 1:
                    this.SparkTest(238, 180);
                    break;

                case 40:
                    jobFrame = -1;
                    this.currentJob = 183;
                    break;
            }

        }

        /// <summary>
        /// Job script that lunges at the target: normalised direction × 20 at frame 1, plus homing
        /// scaled by skillTimer until frame 12. From frame 35 speed is damped. At frame 60
        /// battleStage is incremented and the lunge repeats while it is below 2; otherwise the job
        /// ends at frame 80 with battleStage cleared and the scaled cooldown set.
        /// </summary>
        public void DeadBlinking()
        {

            if (jobFrame < 50)
            {
                holdR = true;
            }
            if(jobFrame < 13){
                // Homing strength grows with skillTimer: skillTimer 3 gives 0.002 × 5 = 1% of the
                // offset per call.
                this.velocity += (Game1.GetActorPosition(this.attackTarget) - this.position) * 0.002f * (this.skillTimer + 2);
            }
            
         

            // After frame 34 the 0.85 damping and the unconditional 1.05 X boost combine to 0.8925
            // per call on X, while Y decays by 0.85.
            if (jobFrame > 34)
            {
                velocity *= 0.85f;
            }
            this.velocity.X *= 1.05f;
            boxAdjuster.X = 20;
            // boxPusher is set opposite to horizontal speed at three times its size, for example
            // velocity.X 10 gives (-30, 0).
            boxPusher = new Vector2(-this.velocity.X * 3, 0);
                switch (jobFrame)
            {
                
                case 1:
                    this.canCancel = true;
                    this.FaceTarget();
                    velocity = Vector2.Normalize(Game1.GetActorPosition(attackTarget) - position) * 20;
                    this.currentInput.X = 7;
                    break;

                    case 60:
                    // Starting from battleStage 0, the first pass raises it to 1 and restarts at
                    // jobFrame -1; the second raises it to 2 and runs on to frame 80, giving two
                    // lunges.
                    this.battleStage++;
                    if (battleStage < 2)
                    {
                        jobFrame = -1;
                    }
                    break;

                case 80:
                    this.currentJob = 0;
                    battleStage = 0;
                    jobFrame = -1;
                    chargeTime = 300 + (100 * (Game1.difficulty + 1) * stage);
                    break;

            }
        }






    }



}
