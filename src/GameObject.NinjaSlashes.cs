/*
 * Per-frame routines on GameObject that script melee attacks, dashes, flips, an explosive blast
 * and a homing object that adds health. Each one is keyed to a frame counter: curActionFrame for
 * actions, jobFrame for the two job routines. The counter is advanced outside these methods; here
 * it is only held back, pushed ahead or reset. Most attacks call NewRegistry and fill the attack
 * fields on frame 0, switch hitActive on and then off for a window of frames, and finish by
 * setting currentAction, and usually the counter, back to 0. Branches on AI, subType and actorType
 * pick different speeds, sounds and animations. They all work on the same shared state: velocity,
 * storedVelocity, facingLeft and the stick values.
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
    internal partial class GameObject
    {
        /// <summary>
        /// Runs one frame of an attack from curActionFrame. Frame 0 sets up the hit and makes the
        /// actor invincible and wisp. Frame 3 can be held with holdY, and frame 4 launches upward
        /// at -20. The hit is live from frame 8 until frame 16, invincibility ends at 30, and frame
        /// 55 returns to action 0.
        /// </summary>
        public void DogBurrowIntro()
        {
            // Spark 182 fires on frames 4 through 21 only. At frame 3 the test fails, so a frame
            // held by holdY emits none of these sparks.
            if (this.curActionFrame < 22 && this.curActionFrame > 3)
            {
                this.NewSpark(182);
            }
            // Steering adds the stick to velocity.X every frame, 1.9 per unit for subType below 4
            // and 1.2 otherwise. A full stick of 1.0 therefore adds 1.9 or 1.2 per frame.
            if (this.subType < 4)
            {
                this.velocity.X = this.velocity.X + this.leftStickX*1.9f;
            }
            else
            {
                this.velocity.X = this.velocity.X + this.leftStickX * 1.2f;
            }
            switch (this.curActionFrame)
            {
                // hitActive stays false here, so nothing set on this frame can hit until frame 8
                // turns it on.
                case 0:
                    this.skillTimer = 0;
                    this.hitPause = 0;
                    this.canCancel = true;
                    this.attackSpark = 1;
                    this.attackSound = 6;
                    this.NewRegistry();
                    this.acting = true;
                    this.currentAction = 228;
                    // Animation 311 or 332 is chosen with the same subType below 4 split that the
                    // steering uses.
                    if (this.subType < 4)
                    {
                        this.currentAnimation = 311;
                    }
                    else
                    {
                        this.currentAnimation = 332;
                    }
                    this.currentFrame = 0;
                    this.attackStun = 35;
                    this.attackDamage = 40f;
                    this.ignoreFriction = false;
                    this.attackBounce = true;
                    this.attackSlam = false;
                    this.attackHoming = false;
                    this.spinAttack = false;
                    this.highAttack = true;
                    this.powerAttack = true;
                    this.hitActive = false;
                    this.hitQuantity = 1;
                    this.acting = true;
                    // Facing changes only when the stick is past the 0.05 dead zone. Inside it,
                    // the previous facing is kept.
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    this.ignoreGravity = false;
                    // Invincible and wisp from the start. Wisp is cleared at frame 8 when the hit
                    // goes live, and invincible is cleared at frame 30.
                    this.invincible = true;
                    this.wisp = true;
                    this.ethereal = false;
                    this.attackPower.X = 2f;
                    this.attackPower.Y = -18f;
                    this.attackSpark = 1;
                    this.attackSound = 3;
                    break;
                // Hold point. While holdY is down, both counters step back one, so if the caller
                // advances them the action stays on frame 3 and this case runs again. holdR alone
                // does not hold the frame.
                case 3:
                    if (this.holdY)
                    {
                        this.curActionFrame--;
                        this.currentFrame--;
                    }
                    if (this.holdR)
                    {
                        // While holdR is down, every skillTimer value divisible by 8 spawns ground
                        // effect 12 at the hitbox bottom. This happens only when the actor is not
                        // arial or stepDown is at least 1. Every value divisible by 4 plays
                        // earth1. skillTimer was reset to 0 on frame 0, so both fire on a timer of
                        // 0.
                        if (this.skillTimer % 8 == 0)
                        {
                            if (!this.arial || this.stepDown >= 1)
                            {
                                Game1.CollisionEffect(new Vector2(this.position.X, (float)this.hitBox.Bottom), 12);
                                this.SparkTest(131, 4);
                            }
                        }
                        if (this.skillTimer % 4 == 0) Audio.PlayCue("earth1");
                    }
                    break;
                // Launch frame. velocity.Y is set to -20 outright, discarding any vertical speed
                // built up so far.
                case 4:
                    this.NewSpark(18);
                    Audio.PlayCue("slam");
                    Game1.CollisionEffect(new Vector2(this.position.X, (float)this.hitBox.Bottom), 12);
                    this.velocity.Y = -20f;
                    this.NewSpark(131);
                    this.SparkTest(131, 4);
                    break;
                case 5:
                    this.NewSpark(131);
                    break;
                case 6:
                    Audio.PlayCue("dogattack");
                    this.NewSpark(131);
                    break;
                case 7:
                    this.NewSpark(131);
                    break;
                case 8:
                    // The hit window opens here and wisp drops at the same time. Frame 16 closes
                    // it, so the hit is live on frames 8 through 15.
                    this.hitActive = true;
                    this.wisp = false;
                    this.NewSpark(131);
                    break;
                case 9:
                    this.NewSpark(131);
                    break;
                case 10:
                    this.NewSpark(131);
                    break;
                case 16:
                    Audio.PlayCue("dogquip");
                    this.hitActive = false;
                    break;
                case 30:
                    this.invincible = false;
                    break;
                // Ends the action by resetting currentAction and the counter to 0. invincible was
                // already cleared at frame 30.
                case 55:
                    this.currentAction = 0;
                    this.curActionFrame = 0;
                    this.canCancel = true;
                    break;
            }
    }
        /// <summary>
        /// Every call reasserts action 112, its animation and canCancel, so the action does not
        /// depend on a one-time setup pass.
        /// </summary>
        public void DogGrowl()
        {
            this.acting = true;
            this.currentAction = 112;
            if (this.subType < 4)
            {
                this.currentAnimation = 301;
            }
            else
            {
                this.currentAnimation = 326;
            }
            this.canCancel = true;
            this.hitActive = false;
            // Stick steering is added at 1.7 per unit every frame. On frame 0 it is then replaced
            // by the fixed push below whenever the stick is outside the dead zone.
            this.velocity.X = this.velocity.X + this.leftStickX*1.7f;
            this.NewSpark(180);
            if (this.curActionFrame == 0)
            {
                // Facing is set opposite to the stick. Pushing right sets facingLeft true and
                // velocity.X to +20, so the actor moves right while facing left. Inside the dead
                // zone velocity.X is not overwritten.
                if (this.leftStickX > 0.05f)
                {
                    this.facingLeft = true;
                    this.velocity.X = 20f;
                }
                if (this.leftStickX < -0.05f)
                {
                    this.facingLeft = false;
                    this.velocity.X = -20f;
                }
                Audio.PlayCue("dogquip");
            }
            // With holdR down on frame 31, both counters jump back to 13. Holding R therefore
            // repeats frames 13 to 31, and releasing it lets the action run on.
            if (this.curActionFrame == 31)
            {
                if (this.holdR)
                {
                    this.curActionFrame = 13;
                    this.currentFrame = 13;
                }
            }
            // Ends on any frame past 43. The test uses > rather than ==, so the end still fires if
            // frame 44 itself is skipped.
            if (this.curActionFrame > 43)
            {
                this.acting = false;
                this.curActionFrame = 0;
                this.currentAction = 0;
            }
    }
        /// <summary>
        /// Job routine driven by jobFrame rather than curActionFrame. It homes on the attack target
        /// for the first 42 job frames, bursts toward it at frame 55 and clears the job at frame
        /// 112.
        /// </summary>
        public void NinjaLowerUpper()
        {
            if (this.jobFrame < 60)
            {
                this.SmashDust();
            }
            // Homing aims at the target's position with 100 added to Y. Each frame velocity gains
            // 0.007 of the X gap and 0.004 of the Y gap before CapVelocity(16). For example, a
            // target 500 units to the right adds 3.5 to velocity.X that frame.
            if (this.jobFrame < 42)
            {
                this.attackPosition = Game1.GetActorPosition(this.attackTarget);
                this.attackPosition.Y = this.attackPosition.Y + 100f;
                this.StickPosition();
                this.velocity.X = this.velocity.X + (this.attackPosition.X - this.position.X)*0.007f;
                this.velocity.Y = this.velocity.Y + (this.attackPosition.Y - this.position.Y)*0.004f;
                this.CapVelocity(16f);
                Game1.GetAssaultImage(this.index, 0);
                this.FaceTarget();
            }
            if (this.jobFrame < 70)
            {
                // Within the first 70 job frames, an afterimage (NewImage 15) is made on every
                // even objectTimer value unless ghost is set.
                if (this.objectTimer%2 == 0)
                {
                    if (!this.ghost) this.NewImage(15);
                }
            }
            switch (this.jobFrame)
            {
                // Frame 0 plays the dash cue and writes 4 into currentInput.X. Frame 12 writes 2
                // and 8 into currentInput.X and Y.
                case 0:
                    Audio.PlayCue("dash");
                    this.currentInput.X = 4f;
                    this.canCancel = true;
                    this.FaceTarget();
                    break;
                case 12:
                    this.canCancel = true;
                    this.currentInput.X = 2f;
                    this.currentInput.Y = 8f;
                    this.FaceTarget();
                    break;
                // Replaces homing with a fixed burst. X is +15 if the target is to the right,
                // otherwise -15, including when the X values are equal. Y is 5 if the target's Y
                // is greater, otherwise -13.
                case 55:
                    this.FaceTarget();
                    if (Game1.GetActorPosition(this.attackTarget).X > this.position.X)
                    {
                        this.velocity.X = 15f;
                    }
                    else
                    {
                        this.velocity.X = -15f;
                    }
                    if (Game1.GetActorPosition(this.attackTarget).Y > this.position.Y)
                    {
                        this.velocity.Y = 5f;
                    }
                    else
                    {
                        this.velocity.Y = -13f;
                    }
                    break;
                // jobFrame becomes -1, one below the frame-0 case, so a single advance brings it
                // back to 0. currentJob is cleared at the same time.
                case 112:
                    this.jobFrame = -1;
                    this.currentJob = 0;
                    break;
            }
    }
        /// <summary>
        /// Reasserts action 109 and animation 134 every call, adding the stick times moveRate to
        /// velocity.X.
        /// </summary>
        public void NinjaBackHandSpring()
        {
            this.acting = true;
            this.currentAction = 109;
            this.currentAnimation = 134;
            this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate;
            // This check uses currentFrame rather than curActionFrame. Facing is set opposite to
            // the stick, so the actor faces away from the direction pushed.
            if (this.currentFrame == 0)
            {
                if (this.leftStickX > 0.05f)
                {
                    this.facingLeft = true;
                }
                if (this.leftStickX < -0.05f)
                {
                    this.facingLeft = false;
                }
            }
            // Ends on any frame past 35, clearing hitConfirm, canCancel and acting along with the
            // action.
            if (this.curActionFrame > 35)
            {
                this.hitConfirm = false;
                this.canCancel = false;
                this.acting = false;
                this.curActionFrame = 0;
                this.currentAction = 0;
            }
    }
        public void NinjaBackSlash()
        {
            // HitCancel(16) and the 10x10 boxAdjuster are applied on every frame, before the frame
            // switch runs.
            this.HitCancel(16);
            this.boxAdjuster = new Vector2(10f, 10f);
            switch (this.curActionFrame)
            {
                case 0:
                    this.attackSound = 6;
                    this.acting = true;
                    this.currentAction = 61;
                    this.currentAnimation = 126;
                    this.hitConfirm = false;
                    this.canCancel = false;
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    // NewRegistry runs after facing is decided and before the attack fields are
                    // filled. The hit itself stays off until frame 10.
                    this.NewRegistry();
                    this.hitPause = 2;
                    this.attackBounce = true;
                    this.attackSlam = false;
                    this.attackHoming = false;
                    this.highAttack = false;
                    this.powerAttack = true;
                    this.attackPower.X = 5f;
                    this.attackPower.Y = -14f;
                    this.hitActive = false;
                    this.ignoreGravity = true;
                    this.attackDamage = 20f;
                    this.spinAttack = true;
                    // The AI below 5 branch turns this into a rapid, non-power hit. It halves
                    // vertical speed, calls ComboMove, then adds 7 in the facing direction. Facing
                    // was just taken from the stick, so the 7 follows the stick when it is outside
                    // the dead zone.
                    if (this.AI < 5)
                    {
                        this.powerAttack = false;
                        this.attackBounce = false;
                        this.rapidAttack = true;
                        this.attackSound = 4;
                        this.velocity.Y = this.velocity.Y*0.5f;
                        this.ComboMove();
                        if (this.facingLeft)
                        {
                            this.velocity.X = this.velocity.X - 7f;
                        }
                        else
                        {
                            this.velocity.X = this.velocity.X + 7f;
                        }
                    }
                    break;
                case 5:
                    Audio.PlayCue("swingQuick");
                    // The voice cue depends on subType: 0 or 11 play ninja2attack2, and 1, 4, 5 or
                    // 9 play ninja1attack2. Any other subType hears only the swing.
                    if (this.subType == 0 || this.subType == 11)
                    {
                        Audio.PlayCue("ninja2attack2");
                    }
                    if (this.subType == 1 || this.subType == 4 || this.subType == 5 || this.subType == 9)
                    {
                        Audio.PlayCue("ninja1attack2");
                    }
                    break;
                case 8:
                    // For AI above 4 the actor is pushed 10 backwards against its facing, plus 7
                    // more while holdX is down. Facing right at velocity.X 0 with X held, it ends
                    // at -17.
                    if (this.AI > 4)
                    {
                        if (this.facingLeft)
                        {
                            this.velocity.X = this.velocity.X + 10f;
                        }
                        else
                        {
                            this.velocity.X = this.velocity.X - 10f;
                        }
                        if (this.holdX)
                        {
                            if (this.facingLeft)
                            {
                                this.velocity.X = this.velocity.X + 7f;
                            }
                            else
                            {
                                this.velocity.X = this.velocity.X - 7f;
                            }
                        }
                    }
                    break;
                case 10:
                    // The hit is live on frames 10 to 14, because frame 15 switches it off.
                    this.hitActive = true;
                    this.hitQuantity = 1;
                    this.attackStun = 20;
                    break;
                case 15:
                    // HitComboMove runs only on the AI below 5 path, on the same frame the hit
                    // closes.
                    if (this.AI < 5)
                    {
                        this.HitComboMove();
                    }
                    this.hitActive = false;
                    break;
                case 18:
                    // Gravity is ignored from frame 0 through frame 17.
                    this.ignoreGravity = false;
                    break;
                case 30:
                    // The AI below 5 path jumps to 39, skipping frames 31 to 38, so the ending at
                    // frame 40 comes sooner.
                    if (this.AI < 5)
                    {
                        this.curActionFrame = 39;
                    }
                    break;
                case 40:
                    this.hitConfirm = false;
                    this.canCancel = false;
                    this.acting = false;
                    this.curActionFrame = 0;
                    this.currentAction = 0;
                    break;
            }
    }
        public void NinjaPoseSlash()
        {
            // HitCancel(24) is applied every frame, before any of the frame logic below.
            this.HitCancel(24);
            // For AI above 4, frames 19 to 29 step currentFrame back on each call. This holds the
            // displayed frame in place if it is advanced elsewhere, while curActionFrame keeps
            // moving.
            if (this.curActionFrame > 18 && this.curActionFrame < 30 && this.AI > 4)
            {
                this.currentFrame--;
            }
            this.attackSpark = 6;
            this.acting = true;
            this.currentAction = 62;
            if (this.AI > 4)
            {
                this.boxAdjuster = new Vector2(20f, 60f);
            }
            if (this.AI < 5)
            {
                // Same animation hold on frames 19 to 29. Holding Y also steps curActionFrame
                // back, which keeps the action on its current frame in that window.
                if (this.curActionFrame > 18 && this.curActionFrame < 30)
                {
                    this.currentFrame--;
                    if (this.AI < 5)
                    {
                        if (this.holdY)
                        {
                            this.curActionFrame--;
                        }
                    }
                }
                // Emits one spark 154 for each frame left below 18. On frame 8 that is 10 sparks,
                // on frame 17 it is one, and from frame 18 on there are none.
                for (int i = this.curActionFrame; i < 18; i++)
                {
                    this.NewSpark(154);
                }
                // Adds 18 minus the frame in spark 112. Case 0 below jumps this path to frame 8,
                // so this runs only on the frame-0 call and spawns 18.
                if (this.curActionFrame < 8)
                {
                    for (int j = this.curActionFrame; j < 18; j++)
                    {
                        this.NewSpark(112);
                    }
                }
                if (this.curActionFrame < 60)
                {
                    this.SmashDust();
                }
            }
            // Frames 13 to 23. AI above 4 dashes at a fixed 28 in the facing direction. The AI
            // below 5 path replays storedVelocity each frame, holding the dash vector built on
            // frames 0, 11 and 15 constant.
            if (this.curActionFrame > 12)
            {
                if (this.curActionFrame < 24)
                {
                    if (this.AI > 4)
                    {
                        if (this.facingLeft)
                        {
                            this.velocity.X = -28f;
                        }
                        else
                        {
                            this.velocity.X = 28f;
                        }
                    }
                    else
                    {
                        this.velocity = this.storedVelocity;
                    }
                }
            }
            // After frame 24 the AI below 5 path loses 1 percent of its vertical speed per frame.
            if (this.curActionFrame > 24 && this.AI < 5)
            {
                this.velocity.Y = this.velocity.Y*0.99f;
            }
            this.hitQuantity = 1;
            int curActionFrame = this.curActionFrame;
            switch (curActionFrame)
            {
                case 0:
                    this.currentAnimation = 128;
                    this.ignoreGravity = true;
                    this.NewRegistry();
                    this.hitPause = 3;
                    this.velocity.Y = this.velocity.Y*0.2f;
                    this.attackPower.X = 5f;
                    this.attackPower.Y = -12f;
                    this.hitQuantity = 1;
                    this.attackStun = 20;
                    this.attackDamage = 50f;
                    this.attackBounce = true;
                    this.attackSlam = false;
                    this.attackHoming = false;
                    this.attackSound = 5;
                    this.highAttack = false;
                    this.powerAttack = true;
                    this.hitActive = false;
                    this.canCancel = false;
                    this.hitConfirm = false;
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    // The AI below 5 path skips to frame 8 and builds a dash direction from the
                    // stick as X = stickX*30 and Y = -stickY*5, so the dash is mostly horizontal.
                    // A stick of (1, 1) gives (30, -5). With the stick centred, a unit vector in
                    // the facing direction is used instead, so the vector has length.
                    if (this.AI < 5)
                    {
                        this.currentFrame = 8;
                        this.curActionFrame = 8;
                        this.velocity.X = this.leftStickX*30f;
                        this.velocity.Y = -this.leftStickY*5f;
                        if (this.velocity.X == 0f && this.velocity.Y == 0f)
                        {
                            if (this.facingLeft)
                            {
                                this.velocity.X = -1f;
                            }
                            else
                            {
                                this.velocity.X = 1f;
                            }
                        }
                        // After normalising, the length is 10 + comboString, then multiplied by 1
                        // + (Wild + POW)/100. With comboString 2 and Wild + POW 20, that is 12 *
                        // 1.2 = 14.4.
                        this.velocity.Normalize();
                        this.velocity = this.velocity*(float)(10 + this.comboString);
                        this.velocity *= 1 + (this.Wild + this.POW)*0.01f;
                        // The vector is parked in storedVelocity and velocity is zeroed. Nothing
                        // in this method sets velocity again before frame 13 replays the stored
                        // vector.
                        this.storedVelocity = this.velocity;
                        this.velocity = this.velocity*0f;
                        this.attackSound = 6;
                        this.attackPower.Y = -4f;
                        this.attackPower.X = Math.Abs(this.velocity.X)*1.4f;
                        this.attackPower.Y = this.attackPower.Y + this.velocity.Y*0.25f;
                        this.attackPower.X = -1f;
                        this.attackPower.Y = -15f;
                        // This path makes a rapid hit with no wild damage, no power and a stun of
                        // 30.
                        this.wildDamage = false;
                        this.rapidAttack = true;
                        this.powerAttack = false;
                        this.attackStun = 30;
                    }
                    this.spinAttack = false;
                    // XNA's Vector2.Normalize divides by the length, so a zero vector comes out as
                    // NaN. Any NaN component is cleared to 0 here before it can spread.
                    if (float.IsNaN(this.velocity.X))
                    {
                        this.velocity.X = 0f;
                    }
                    if (float.IsNaN(this.velocity.Y))
                    {
                        this.velocity.Y = 0f;
                    }
                    if (float.IsNaN(this.storedVelocity.X))
                    {
                        this.storedVelocity.X = 0f;
                    }
                    if (float.IsNaN(this.storedVelocity.Y))
                    {
                        this.storedVelocity.Y = 0f;
                    }
                    break;
                case 10:
                    // For AI above 4, holding Y restarts at frame 1 with animation frame 0. This
                    // loops frames 1 to 10 without repeating the frame-0 setup.
                    if (this.holdY)
                    {
                        if (this.AI > 4)
                        {
                            this.curActionFrame = 1;
                            this.currentFrame = 0;
                        }
                    }
                    break;
                case 11:
                    if (this.AI < 5)
                    {
                        // The AI below 5 path applies the Wild + POW multiplier a second time, so
                        // 14.4 becomes 17.28. Frame 15 re-normalises the vector, so this length
                        // lasts only frames 13 and 14.
                        this.storedVelocity *= 1 + (this.Wild + this.POW)*0.01f;
                    }
                    break;
                case 13:
                    if (this.subType == 0 || this.subType == 11)
                    {
                        Audio.PlayCue("ninja2attack2");
                    }
                    if (this.subType == 1 || this.subType == 4 || this.subType == 5 || this.subType == 9)
                    {
                        Audio.PlayCue("ninja1attack2");
                    }
                    // With dash held and AI above 4, Poof is called here, and frame 14 then moves
                    // the actor next to the target.
                    if (this.holdDash)
                    {
                        if (this.AI > 4)
                        {
                            Poof();
                        }
                    }
                    break;
                case 14:
                    if (this.holdDash)
                    {
                        if (this.AI > 4)
                        {
                            // The actor lands 170 units on the same side of the target it started
                            // on: to the right if it was to the right, otherwise to the left. Y is
                            // copied from the target.
                            if (this.position.X > Game1.GetActorPosition(this.attackTarget).X)
                            {
                                this.position = Game1.GetActorPosition(this.attackTarget);
                                this.position.X = this.position.X + 170f;
                            }
                            else
                            {
                                this.position = Game1.GetActorPosition(this.attackTarget);
                                this.position.X = this.position.X - 170f;
                            }
                        }
                    }
                    break;
                case 15:
                    Audio.PlayCue("chase");
                    // AI above 4 dashes at a fixed 36 in the facing direction, with vertical speed
                    // taken as stickY*30.
                    if (this.AI > 4)
                    {
                        if (this.facingLeft)
                        {
                            this.velocity.X = -36f;
                        }
                        else
                        {
                            this.velocity.X = 36f;
                        }
                        this.velocity.Y = this.leftStickY*30f;
                    }
                    else
                    {
                        // AI below 5 re-normalises storedVelocity to length 30 + 2*comboString,
                        // which is 34 for comboString 2. It stores the result, so frames 16 to 23
                        // replay it.
                        this.velocity = this.storedVelocity;
                        this.velocity.Normalize();
                        this.velocity = this.velocity*(float)(30 + this.comboString*2);
                        this.storedVelocity = this.velocity;
                    }
                    break;
                case 16:
                    // The hit opens at frame 16 for AI above 4 and at 17 for everyone. It closes
                    // at 28.
                    if (this.AI > 4)
                    {
                        this.hitActive = true;
                    }
                    break;
                case 17:
                    this.hitActive = true;
                    break;
                case 24:
                    // For AI above 4, upward speed is set to exactly -8, and zero or downward
                    // speed loses 8. For example, 5 becomes -3.
                    if (this.AI > 4)
                    {
                        if (this.velocity.Y < 0f)
                        {
                            this.velocity.Y = -8f;
                        }
                        else
                        {
                            this.velocity.Y = this.velocity.Y - 8f;
                        }
                    }
                    break;
                case 28:
                    this.hitActive = false;
                    break;
                case 46:
                    // Halves vertical speed and restores gravity. The AI below 5 path then jumps
                    // 21 ahead to 67, closer to the end at 82.
                    this.velocity.Y = this.velocity.Y*0.5f;
                    this.ignoreGravity = false;
                    if (this.AI < 5)
                    {
                        this.curActionFrame = this.curActionFrame + 21;
                    }
                    break;
                case 82:
                    this.canCancel = false;
                    this.acting = false;
                    this.currentAction = 0;
                    break;
            }
            // A NaN left in velocity is replaced by a unit vector in the facing direction rather
            // than zero, so the actor keeps a defined heading. storedVelocity gets the same
            // treatment below.
            if (float.IsNaN(this.velocity.X) || float.IsNaN(this.velocity.Y))
            {
                this.velocity = new Vector2(1f, 0f);
                if (this.facingLeft)
                {
                    this.velocity.X = this.velocity.X*-1f;
                }
            }
            if (float.IsNaN(this.storedVelocity.X) || float.IsNaN(this.storedVelocity.Y))
            {
                this.storedVelocity = new Vector2(1f, 0f);
                if (this.facingLeft)
                {
                    this.storedVelocity.X = this.storedVelocity.X*-1f;
                }
            }
    }
        /// <summary>
        /// Homes on Game1's attack target and, once close enough, removes itself and adds
        /// GameObject.healthGain through Game1.AddHealth.
        /// </summary>
        public void HealthTrack()
        {
            this.attackTarget = Game1.GetAttackTarget();
            this.attackPosition = new Vector2(0f, 0f);
            this.GetTargetDistance();
            // Collection needs both a distance under 75 and curActionFrame above 30, so it cannot
            // be collected during its first 31 frames however close it is. The rest of the method
            // still runs after Death.
            if (this.targetDistance < 75f)
            {
                if (this.curActionFrame > 30)
                {
                    this.Death();
                    this.NewSpark(167);
                    Game1.AddHealth(GameObject.healthGain);
                }
            }
            // Attributes are reset, and invincible, ethereal and wisp are set again, on every
            // call.
            this.ResetAttributes();
            this.currentAnimation = 63;
            this.invincible = true;
            this.ethereal = true;
            this.wisp = true;
            this.TargetVelocity();
            // storedVelocity is normalised and scaled to 5 + 0.3 per frame: 8 at frame 10 and 20
            // at frame 50. velocity then moves 1/20 of the way toward it each call, so it curves
            // toward the target instead of snapping.
            this.storedVelocity.Normalize();
            this.storedVelocity = this.storedVelocity*(5f + (float)this.curActionFrame*0.3f);
            this.velocity = this.velocity + (this.storedVelocity - this.velocity)/20f;
            this.ignoreFriction = true;
            this.ignoreGravity = true;
            this.NewSpark(166);
            // Frame 1 overrides the blend with a random direction at a speed from
            // Rand.GetRandomInt(10, 15), giving the object a scattered start before homing takes
            // over.
            if (this.curActionFrame == 1)
            {
                this.velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                this.velocity.Normalize();
                this.velocity = this.velocity*(float)Rand.GetRandomInt(10, 15);
            }
    }
        public void NinjaDirectSlash()
        {
            // Below frame 12, velocity is set directly from the stick rather than added to. X =
            // stickX*moveRate*8 and Y = -stickY*moveRate*8, so a full up-stick with moveRate 1
            // gives Y = -8.
            if (this.curActionFrame < 12)
            {
                this.velocity.X = this.leftStickX*this.moveRate*8f;
                this.velocity.Y = this.leftStickY*this.moveRate*-8f;
            }
            switch (this.curActionFrame)
            {
                case 0:
                    this.currentAnimation = 127;
                    this.acting = true;
                    this.attackSound = 5;
                    this.attackSpark = 58;
                    // Gravity is switched off on frame 0 only if R is not held at that moment.
                    // Frame 18 switches it back on either way.
                    if (!this.holdR)
                    {
                        this.ignoreGravity = true;
                    }
                    this.NewRegistry();
                    this.hitPause = 3;
                    this.attackPower.X = 3f;
                    this.attackPower.Y = -1f;
                    this.hitQuantity = 1;
                    this.attackStun = 20;
                    this.attackDamage = 10f;
                    this.attackBounce = false;
                    this.attackSlam = false;
                    this.attackHoming = false;
                    this.highAttack = true;
                    this.powerAttack = false;
                    this.hitActive = false;
                    this.canCancel = false;
                    this.hitConfirm = false;
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    break;
                case 1:
                    // While R is held the counter steps back and vertical speed is zeroed each
                    // call. The action waits at frame 1 while the stick still sets horizontal
                    // speed from above.
                    if (this.holdR)
                    {
                        this.curActionFrame--;
                        this.velocity.Y = this.velocity.Y*0f;
                    }
                    break;
                case 12:
                    // The hit is live on frames 12 to 17.
                    this.hitActive = true;
                    break;
                case 18:
                    this.hitActive = false;
                    this.ignoreFriction = false;
                    this.ignoreGravity = false;
                    // A confirmed hit opens a cancel at frame 18. Otherwise the action runs on to
                    // frame 36.
                    if (this.hitConfirm)
                    {
                        this.canCancel = true;
                    }
                    break;
                case 36:
                    this.hitConfirm = false;
                    this.canCancel = false;
                    this.acting = false;
                    this.currentAction = 0;
                    break;
            }
    }
        /// <summary>
        /// Sets action 58 every call and uses the same frame-0 attack setup as NinjaDirectSlash,
        /// ending at frame 25. It has no stick-driven movement and no hold.
        /// </summary>
        public void NinjaDirectSlash2()
        {
            this.currentAction = 58;
            switch (this.curActionFrame)
            {
                case 0:
                    this.acting = true;
                    this.attackSound = 5;
                    this.attackSpark = 58;
                    this.ignoreGravity = true;
                    this.NewRegistry();
                    this.hitPause = 3;
                    this.attackPower.X = 3f;
                    this.attackPower.Y = -1f;
                    this.hitQuantity = 1;
                    this.attackStun = 20;
                    this.attackDamage = 10f;
                    this.attackBounce = false;
                    this.attackSlam = false;
                    this.attackHoming = false;
                    this.highAttack = true;
                    this.powerAttack = false;
                    this.hitActive = false;
                    this.canCancel = false;
                    this.hitConfirm = false;
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    break;
                case 25:
                    this.hitConfirm = false;
                    this.canCancel = false;
                    this.acting = false;
                    this.currentAction = 0;
                    break;
            }
    }
        /// <summary>
        /// Job routine that approaches the attack target. While far away it holds jobFrame and
        /// feeds the stick; once close it runs its job frames and ends at 40.
        /// </summary>
        public void NinjaRegularAttack()
        {
            // holdDash is cleared before Chase runs, on every call.
            this.holdDash = false;
            this.Chase();
            if (this.AI > 4)
            {
                if (Game1.GetActorPosition(this.attackTarget).X > this.position.X)
                {
                    this.facingLeft = false;
                }
                else
                {
                    this.facingLeft = true;
                }
            }
            // storedVelocity is reused as the vector from the actor to the target. storeRot =
            // acos(-dy/length) - 1.57, so a horizontal target gives about 0 and a target straight
            // above gives -1.57. For dx 300 and dy -100 the result is about -0.32.
            this.storedVelocity = Game1.GetActorPosition(this.attackTarget) - this.position;
            this.storeRot = (float) Math.Acos((-1f*this.storedVelocity.Y)/Math.Sqrt((this.storedVelocity.X*this.storedVelocity.X + this.storedVelocity.Y*this.storedVelocity.Y)));
            this.storeRot -= 1.57f;
            // The tilt is clamped to between -0.5 and 0.5, then mirrored when the target is to the
            // left, so the lean follows the horizontal side.
            if (this.storeRot < -0.5f)
            {
                this.storeRot = -0.5f;
            }
            if (this.storeRot > 0.5f)
            {
                this.storeRot = 0.5f;
            }
            if (this.storedVelocity.X < 0f)
            {
                this.storeRot = this.storeRot*-1f;
            }
            // rotation eases a 1/80 share of the gap toward the tilt on each call.
            this.rotation += (this.storeRot - this.rotation)/80f;
            this.targetDistance = (float) Math.Sqrt((this.storedVelocity.X*this.storedVelocity.X + this.storedVelocity.Y*this.storedVelocity.Y));
            this.storedVelocity.Normalize();
            // While farther than approachDistance - 350, the normalised direction is written into
            // the stick. Y is negated to match the other methods, which move by velocity.Y =
            // -leftStickY * rate. jobFrame steps back, so the cases below wait until the actor is
            // close.
            if (this.targetDistance > this.approachDistance - 350f)
            {
                this.leftStickX = this.storedVelocity.X;
                this.leftStickY = this.storedVelocity.Y*-1f;
                this.jobFrame--;
            }
            int jobFrame = this.jobFrame;
            switch (jobFrame)
            {
                // Once close, currentInput.X is set to 1 on frames 4 and 23. Frame 40 ends the job
                // with jobFrame 0.
                case 4:
                    this.currentInput.X = 1f;
                    break;
                case 23:
                    this.currentInput.X = 1f;
                    break;
                case 40:
                    this.jobFrame = 0;
                    this.currentJob = 0;
                    break;
            }
    }
        public void NinjaRunSlash()
        {
            // AI above 4 uses HitCancel(16) and sound 5. AI below 5 uses HitCancel(18) and sound
            // 4.
            if (this.AI > 4)
            {
                this.HitCancel(16);
                this.attackSound = 5;
            }
            if (this.AI < 5)
            {
                this.HitCancel(18);
                this.attackSound = 4;
            }
            // The AI below 5 path fast-forwards. Frame 2 jumps to 5, and frames 6, 10, 14, 18 and
            // 22 each skip one. If the counter advances by one per call, the switch sees 0, 1, 5,
            // 7, 8, 9, 11 and so on, and never sees 10 or 18.
            if (this.AI < 5)
            {
                if (this.curActionFrame == 2)
                {
                    this.curActionFrame = this.curActionFrame + 3;
                    this.currentFrame = this.currentFrame + 3;
                }
                if (this.curActionFrame == 6)
                {
                    this.curActionFrame++;
                    this.currentFrame++;
                }
                // Case 10 below is then never reached, so the skip at 10 plays swingQuick itself.
                // The skip at 18 likewise clears hitActive.
                if (this.curActionFrame == 10)
                {
                    this.curActionFrame++;
                    this.currentFrame++;
                    Audio.PlayCue("swingQuick");
                }
                if (this.curActionFrame == 14)
                {
                    this.curActionFrame++;
                    this.currentFrame++;
                }
                if (this.curActionFrame == 18)
                {
                    this.curActionFrame++;
                    this.currentFrame++;
                    this.hitActive = false;
                }
                if (this.curActionFrame == 22)
                {
                    this.curActionFrame++;
                    this.currentFrame++;
                }
            }
            // Without R held and for AI above 4, horizontal stick input adds speed only in the
            // facing direction, so pushing backward does nothing. Vertical input is always
            // applied.
            if (!this.holdR)
            {
                if (this.AI > 4)
                {
                    if (this.facingLeft && this.leftStickX < 0f)
                    {
                        this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate;
                    }
                    if (!this.facingLeft && this.leftStickX > 0f)
                    {
                        this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate;
                    }
                    this.velocity.Y = this.velocity.Y + this.leftStickY*-this.moveRate;
                }
            }
            this.acting = true;
            this.currentAction = 60;
            this.boxAdjuster = new Vector2(10f, 0f);
            switch (this.curActionFrame)
            {
                // The zero damage, stun, quantity and knockback set here are filled in later:
                // damage becomes 11 below, and the rest are set when the hit opens at frame 16.
                case 0:
                    this.currentAnimation = 119;
                    this.attackSpark = 58;
                    this.ignoreGravity = false;
                    this.NewRegistry();
                    this.hitPause = 2;
                    this.attackPower.X = 0f;
                    this.attackPower.Y = 0f;
                    this.hitQuantity = 0;
                    this.attackStun = 0;
                    this.attackDamage = 0f;
                    this.attackBounce = false;
                    this.attackSlam = false;
                    this.attackHoming = false;
                    this.highAttack = true;
                    this.powerAttack = false;
                    this.hitActive = false;
                    this.canCancel = false;
                    this.hitConfirm = false;
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    this.attackDamage = 11f;
                    // The AI below 5 path lunges 6.5 in the facing direction, halves vertical
                    // speed and calls ComboMove. It then adds a little stick drift: +2 per unit of
                    // X and -5 per unit of Y.
                    if (this.AI < 5)
                    {
                        this.ignoreGravity = true;
                        this.rapidAttack = true;
                        if (this.facingLeft)
                        {
                            this.velocity.X = this.velocity.X - 6.5f;
                        }
                        else
                        {
                            this.velocity.X = this.velocity.X + 6.5f;
                        }
                        this.velocity.Y = this.velocity.Y*0.5f;
                        this.ComboMove();
                        this.velocity.X = this.velocity.X + this.leftStickX*2f;
                        this.velocity.Y = this.velocity.Y - this.leftStickY*5f;
                        this.hitPause = 2;
                    }
                    // This assignment comes last, so gravity is ignored for every AI value,
                    // despite the false set earlier in this case.
                    this.ignoreGravity = true;
                    this.spinAttack = false;
                    break;
                case 7:
                    if (this.subType == 0 || this.subType == 11)
                    {
                        Audio.PlayCue("ninja2attack1");
                    }
                    if (this.subType == 1 || this.subType == 4 || this.subType == 5 || this.subType == 9)
                    {
                        Audio.PlayCue("ninja1attack2");
                    }
                    break;
                case 10:
                    Audio.PlayCue("swingQuick");
                    break;
                case 16:
                    // The hit opens with stun 30 and knockback (-2, -8). Frame 19 closes it, so it
                    // is live on frames 16 to 18.
                    this.hitActive = true;
                    this.hitQuantity = 1;
                    this.attackStun = 30;
                    this.attackPower.Y = -8f;
                    this.attackPower.X = -2f;
                    break;
                case 19:
                    if (this.AI < 5)
                    {
                        this.HitComboMove();
                    }
                    this.hitActive = false;
                    break;
                case 40:
                    this.canCancel = false;
                    this.acting = false;
                    this.currentAction = 0;
                    break;
            }
    }
        public void NinjaMoonSault()
        {
            // Steers at 0.9 times moveRate per stick unit on every frame.
            this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate*0.9f;
            if (this.curActionFrame == 0)
            {
                // Frame 0 launches upward at -13 with animation 122 and takes facing from the
                // stick.
                this.velocity.Y = -13f;
                this.currentAnimation = 122;
                if (this.leftStickX > 0.05f)
                {
                    this.facingLeft = false;
                }
                if (this.leftStickX < -0.05f)
                {
                    this.facingLeft = true;
                }
            }
            // currentFrame wraps back to 0 once it passes 14, looping the first 15 animation
            // frames.
            if (this.currentFrame > 14)
            {
                this.currentFrame = 0;
            }
            // Spins 0.12 radians per call in the facing direction.
            if (this.facingLeft)
            {
                this.rotation -= 0.12f;
            }
            else
            {
                this.rotation += 0.12f;
            }
            // The landing check runs only after frame 2, so an actor that starts grounded has
            // frames 0 to 2 to leave the ground. After that, being on the ground resets attributes
            // and ends the action.
            if (this.curActionFrame > 2)
            {
                if (!this.arial)
                {
                    this.ResetAttributes();
                    this.currentAction = 0;
                }
            }
    }
        /// <summary>
        /// Sets the flip animation from actorType. Types 3, 4, 5, 26, 27 and any unlisted type keep
        /// the current animation. Type 25 uses the same subType below 4 split seen earlier.
        /// </summary>
        public void GetFlip()
        {
            int actorType = this.actorType;
            switch (actorType)
            {
                case 0:
                    this.currentAnimation = 157;
                    break;
                case 1:
                    this.currentAnimation = 185;
                    break;
                case 2:
                    this.currentAnimation = 177;
                    break;
                case 3:
                case 4:
                case 5:
                case 26:
                case 27:
                    break;
                case 6:
                    this.currentAnimation = 173;
                    break;
                case 17:
                    this.currentAnimation = 87;
                    break;
                case 25:
                    if (this.subType < 4)
                    {
                        this.currentAnimation = 315;
                    }
                    else
                    {
                        this.currentAnimation = 335;
                    }
                    break;
                case 28:
                    this.currentAnimation = 169;
                    break;
                case 29:
                    this.currentAnimation = 165;
                    break;
                case 30:
                    this.currentAnimation = 229;
                    break;
                case 75:
                    this.currentAnimation = 253;
                    break;
            }
    }
        public void NinjaBomber()
        {
            // Free steering on both axes each frame: 1.1 per unit of stick X, and -0.8 per unit of
            // stick Y so that up moves upward.
            this.velocity.X = this.velocity.X + this.leftStickX*1.1f;
            this.velocity.Y = this.velocity.Y + -this.leftStickY*0.8f;
            this.FlashMulti(Color.Red, new Vector4(-120f, -120f, -120f, -120f), 3, 0);
            // The hit box grows with Wild + POW by 40 + 0.3 per point on each axis. For example,
            // Wild + POW 50 gives 55.
            this.boxAdjuster = new Vector2(40f + (this.Wild + this.POW)*0.3f, 40f + (this.Wild + this.POW)*0.3f);
            this.HitCancel(20);
            switch (this.curActionFrame)
            {
                // Frame 0 ends with a -7 hop and gravity back on, because the later ignoreGravity
                // = false wins over the earlier true.
                case 0:
                    this.makeProjectile = true;
                    this.spinAttack = true;
                    this.wildDamage = true;
                    this.attackBounce = true;
                    this.attackSound = 3;
                    this.attackPower.X = 30f;
                    this.attackPower.Y = -10f;
                    this.NewRegistry();
                    this.hitConfirm = false;
                    this.hitPause = 5;
                    this.attackDamage = 80f;
                    this.attackStun = 50;
                    this.attackHoming = false;
                    this.highAttack = false;
                    this.powerAttack = true;
                    this.canCancel = false;
                    if (this.leftStickX > 0.05f)
                    {
                        this.facingLeft = false;
                    }
                    if (this.leftStickX < -0.05f)
                    {
                        this.facingLeft = true;
                    }
                    this.ignoreGravity = true;
                    this.currentAnimation = 416;
                    this.variaSmash = true;
                    this.attackSlam = true;
                    this.Poof();
                    this.velocity.Y = -7f;
                    this.ignoreGravity = false;
                    break;
                case 6:
                    Audio.PlayCue("swingMid");
                    break;
                case 10:
                    if (this.subType == 0 || this.subType == 11)
                    {
                        Audio.PlayCue("ninja2attack1");
                    }
                    // This voice check lists subTypes 1, 4 and 5 only. A subType 9 actor therefore
                    // gets no voice here.
                    if (this.subType == 1 || this.subType == 4 || this.subType == 5)
                    {
                        Audio.PlayCue("ninja1attack2");
                    }
                    break;
                case 16:
                    // The hit opens with attackBox copied from hitBox, so the blast covers the
                    // actor's own body. It stays live until frame 26.
                    this.hitActive = true;
                    this.attackBox = this.hitBox;
                    this.Explosion();
                    Audio.PlayCue("explosion2");
                    break;
                case 23:
                    // A second explosion on frame 23, followed by DampenAscent.
                    this.Explosion();
                    Audio.PlayCue("explosion2");
                    this.DampenAscent();
                    break;
                case 26:
                    // Closes the hit and returns to action 0 with canCancel true, leaving the
                    // counter as it is.
                    this.hitActive = false;
                    this.currentAction = 0;
                    this.canCancel = true;
                    break;
            }
    }
        public void NinjaFlip()
        {
            // Every call turns gravity on, zeroes storedVelocity and resets currentFrame to 0
            // before GetFlip chooses the animation for this actorType.
            this.ignoreGravity = false;
            this.storedVelocity *= 0f;
            this.currentFrame = 0;
            this.GetFlip();
            if (this.curActionFrame == 1)
            {
                // One jump is spent, on frame 1 only.
                this.jumps--;
            }
            if (this.curActionFrame == 2)
            {
                Audio.Play3DCue("swingQuick", this.index, 0);
                if (this.currentJob != 15)
                {
                    this.velocity.Y = -10f;
                }
                // actorType 0 overrides the launch with X = stickX*17 and Y = -16. It plays acehup
                // when GetRandomInt(0, 2) returns 0.
                if (this.actorType == 0)
                {
                    int randomInt = Rand.GetRandomInt(0, 2);
                    if (randomInt == 0)
                    {
                        Audio.PlayCue("acehup");
                    }
                    this.velocity.X = this.leftStickX*17f;
                    this.velocity.Y = -16f;
                }
                // actorType 6 launches at -17 instead.
                if (this.actorType == 6)
                {
                    this.velocity.Y = -17f;
                }
                int actorType = this.actorType;
                if (actorType == 1)
                {
                    if (this.subType == 0 || this.subType == 11)
                    {
                        Audio.Play3DCue("ninja2quip", this.index, 0);
                    }
                    if (this.subType == 1 || this.subType == 4 || this.subType == 5)
                    {
                        Audio.PlayCue("ninja1quip");
                    }
                }
                if (this.actorType == 28)
                {
                    Audio.PlayCue("ironquip2");
                }
                if (this.leftStickX > 0.05f)
                {
                    this.facingLeft = false;
                }
                if (this.leftStickX < -0.05f)
                {
                    this.facingLeft = true;
                }
            }
            // For actorType 2 with subType 1, holding jump on frames below 12 after frame 5
            // subtracts 10 from velocity.Y each frame. Frame 5 sets velocity.Y to -6 plus
            // storedVelocity.Y.
            if (this.actorType == 2 && this.subType == 1)
            {
                if (this.holdJump)
                {
                    if (this.curActionFrame < 5)
                    {
                        this.storedVelocity.Y = this.storedVelocity.Y - 1.7f;
                    }
                    else
                    {
                        if (this.curActionFrame < 12)
                        {
                            this.velocity.Y = this.velocity.Y - 10f;
                        }
                    }
                }
                if (this.curActionFrame == 5)
                {
                    this.velocity.Y = -6f + this.storedVelocity.Y;
                }
            }
            this.acting = true;
            if (this.curActionFrame == 12)
            {
                this.canCancel = true;
            }
            this.currentAction = 64;
            // actorType 0 steers at 0.7 times moveRate per stick unit whichever way it faces.
            // Other types steer at the full moveRate.
            if (this.actorType == 0)
            {
                if (this.facingLeft)
                {
                    this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate*0.7f;
                }
                else
                {
                    this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate*0.7f;
                }
            }
            else
            {
                this.velocity.X = this.velocity.X + this.leftStickX*this.moveRate*1f;
            }
            // Spins 0.25 radians per call in the facing direction. actorType 6 gets 0.12 back, for
            // a net 0.13.
            if (this.facingLeft)
            {
                this.rotation -= 0.25f;
                if (this.actorType == 6)
                {
                    this.rotation += 0.12f;
                }
            }
            else
            {
                this.rotation += 0.25f;
                if (this.actorType == 6)
                {
                    this.rotation -= 0.12f;
                }
            }
            // Frame 20 loops back to 10, so a long airtime keeps the counter between 10 and 19 and
            // re-enables the cancel each time it passes 12.
            if (this.curActionFrame == 20)
            {
                this.curActionFrame = 10;
            }
            // Landing after frame 2 sets the counter to -5. The block below catches that value on
            // the same call, clearing rotation and ending the action.
            if (this.curActionFrame > 2 && !this.arial)
            {
                this.curActionFrame = -5;
            }
            if (this.curActionFrame == -5)
            {
                this.canCancel = false;
                this.acting = false;
                this.rotation = 0f;
                this.currentAction = 0;
            }
    }
    }
}
