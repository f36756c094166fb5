/*
 * Per-frame handlers for character moves and scripted jobs. Each action method reads
 * curActionFrame and switches on exact frame numbers: frame 0 sets up the hit, later frames play
 * cues and open and close the hit window through hitActive, and the last case clears
 * currentAction. The job methods switch on jobFrame instead. Rather than attacking, they write
 * currentInput and the left stick fields, and they end by clearing or replacing currentJob. All
 * handlers share the object's fields. Holds work by stepping curActionFrame back one, so the same
 * case is reached again on the next call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        //Bernard Enemy

        public void BernardBodyBlow()
        {
            // Set on every call, not only at frame 0, so the move stays marked as running until
            // the switch ends it at frame 45.
            acting = true;
            currentAction = (int)Action.BernardBodyBlow;
            attackSound = (int)Sound.Strike;
            attackSpark = (int)Spark.Arcs;
            hitQuantity = 1;
            // A landed hit makes the move cancellable. At frame 0 this line runs before the setup,
            // but the setup then clears both hitConfirm and canCancel, so a hit left over from an
            // earlier move cannot unlock the cancel.
            if (hitConfirm == true) { canCancel = true; }
            boxAdjuster = new Vector2(50, 20);
            // The bounds are strict, so sparks are tested only on frames 10 to 13, with two calls
            // per frame. That gives four frames of effects before the hit opens at 17.
            if (curActionFrame > 9 && curActionFrame < 14)
            {
                SparkTest(154, 5);
                SparkTest(112, 5);
            }

            switch(curActionFrame)
            {
                // Frame 0 sets up the whole hit: stun, hit pause, knockback in attackPower,
                // damage, and a forward speed of 4 in the facing direction with ignoreFriction
                // set.
                case 0:
                    currentAnimation = (int)Frames.BernardBodyBlow;
                    spinAttack = true;
                    attackStun = 15;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 7;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = false;
                    attackBounce = true;
                    // The 0.05 dead zone means a stick between -0.05 and 0.05 leaves the previous
                    // facing unchanged.
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 3;
                    attackPower.Y = -6;
                    ignoreFriction = true;
                    if (facingLeft) { velocity.X = -4; }
                    else { velocity.X = 4; }
                    attackDamage = 40;
                    break;
                case 8:
                    // When AI is above 4, the turn toward the target happens at frame 8, well
                    // before the hit opens at 17.
                    if (AI > 4) { FaceTarget(); }
                    break;
                case 11:
                    Audio.PlayCue("ruterattack2");
                    Audio.PlayCue("swingMid");
                    break;
                case 17:
                    // The hit is live for a single frame: it is set at 17 and cleared at 18.
                    hitActive = true;
                    break;
                case 18:
                    hitActive = false;
                    break;
                case 40:
                    ignoreGravity = false;
                    break;
                case 45:
                    // Clearing currentAction and curActionFrame and calling ResetAttributes lets
                    // the next action start from frame 0.
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// A job script keyed on jobFrame rather than curActionFrame. It faces the target on every
        /// call and writes three currentInput values at jobFrame 1, 120 and 160. At 270 it clears
        /// currentJob and jobFrame to end the job. Because the checks use exact equality, each
        /// input is written on one frame only.
        /// </summary>
        public void BernardFallIntro()
        {
            hitBounce = false;
            powerAttack = false;
            FaceTarget();

            if (jobFrame == 1) { currentInput.X = 9; currentInput.Y = 2; }
            if (jobFrame == 120) { currentInput.X = 9; currentInput.Y = 5; }
            if (jobFrame == 160) { currentInput.X = 9; currentInput.Y = 8; }
            if (jobFrame == 270) { currentJob = 0; jobFrame = 0; }

        }

        /// <summary>
        /// A rising power hit. Velocity decays every call, and frame 7 can be held with holdY. An
        /// extra object is spawned at frame 17, the hit is live on frames 18 to 21, gravity is
        /// ignored from frame 0 until 40, and the move ends at 42.
        /// </summary>
        public void BernardAtlasUpper()
        {
            acting = true;
            currentAction = (int)Action.BernardAtlasUpper;
            attackSound = (int)Sound.Strike;
            attackSpark = (int)Spark.Arcs;
            hitQuantity = 1;
            if (hitConfirm == true) { canCancel = true; }
            // Multiplying on every call decays the carried speed geometrically. A speed of 10
            // falls to about 3.6 after 20 calls (0.95^20 ≈ 0.36).
            velocity *= 0.95f;
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = (int)Frames.BernardAtlasUpper;
                    attackStun = 30;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 15;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 5;
                    attackPower.Y = -33;
                    ignoreFriction = true;
                    attackDamage = 100;
                    break;
                case 7:
                    // Stepping both counters back while holdY is set keeps the move at frame 7, so
                    // the wind-up lasts as long as the flag stays set. The cues at 13, the spawn
                    // at 17 and the hit at 18 are all delayed by the same amount.
                    if (holdY == true)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;
                case 13:
                    Audio.PlayCue("ruterattack2");
                    Audio.PlayCue("swingMid");
                    break;
                case 17:
                    // The spawn happens once, one frame before the hit opens. Its point uses
                    // position.X and hitBox.Bottom, so it sits at the object's lower edge, and
                    // team, index and eventOrigin are handed to the new object.
                    Game1.GetNewObject(52, 0,new Vector2(position.X, hitBox.Bottom),team,index,(int)Frames.BernardUpperCrack,(int)ActionFrames.BernardUpperCrack,5, eventOrigin);
                    break;
                case 18:
                    hitActive = true;
                    break;
                case 22:
                    hitActive = false;
                    break;
                case 40:
                    ignoreGravity = false;
                    break;
                case 42:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// A forward punch. When AI is above 4 it turns toward the target at frame 9. Frame 16 adds
        /// a forward burst, the hit is live from 18 to 21, gravity returns at 30 and the move ends
        /// at 34.
        /// </summary>
        public void BernardStraight()
        {
            acting = true;
            currentAction = (int)Action.BernardStraight;
            attackSound = (int)Sound.Strike;
            attackSpark = (int)Spark.Arcs;
            hitQuantity = 1;
            if (hitConfirm == true) { canCancel = true; }
            boxAdjuster = new Vector2(30, 10);
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = (int)Frames.BernardStraight;
                    attackStun = 30;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 17;
                    attackPower.Y = 9;
                    ignoreFriction = true;
                    attackDamage = 60;
                    break;
                case 9:
                    if (AI > 4) { FaceTarget(); }
                    break;
                case 14:
                    Audio.PlayCue("ruterattack2");
                    break;
                case 16:
                    Audio.PlayCue("swingMid");
                    // This adds to velocity.X instead of replacing it, so a carried speed of 2 in
                    // the facing direction becomes 7.
                    if (facingLeft) { velocity.X -= 5; }
                    else { velocity.X += 5; }
                    break;
                case 18:
                    hitActive = true;
                    break;
                case 22:
                    hitActive = false;
                    break;
                case 30:
                    ignoreGravity = false;
                    break;
                case 34:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;

            }
        }

        /// <summary>
        /// A steerable dash. For frames 0 to 6, velocity is rebuilt from the stick on every call,
        /// frame 5 can be held with holdDash, and the move is cancellable from frame 2. This method
        /// never sets hitActive or attackDamage.
        /// </summary>
        public void BernardDash()
        {
            // Spawns 10 minus curActionFrame dust sparks per call: 10 at frame 0, 1 at frame 9 and
            // none from frame 10 on. While frame 5 is held, each call spawns 5.
            for (int i = curActionFrame; i < 10; i++) {NewSpark((int)Spark.Dust); }
            acting = true;
            currentAction = (int)Action.BernardDash;
            attackSound = (int)Sound.Strike;
            attackSpark = (int)Spark.Slash;
            hitQuantity = 1;
            if (hitConfirm == true) { canCancel = true; }
            if (curActionFrame < 7) 
            {
                // Stick X and negated stick Y are scaled by 20, so a stick of (0.5, -1) gives (10,
                // 20). The assignment overwrites any carried speed until frame 7.
                velocity.X = leftStickX;
                velocity.Y = -leftStickY;
                velocity *= 20;
            }

            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = (int)Frames.BernardDash;
                    attackStun = 30;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    ignoreFriction = true;
                    break;
                case 2:
                    Audio.PlayCue("ruterattack1");
                    Audio.PlayCue("swingMid");                    
                    canCancel = true;
                    break;
                case 5:
                    // Holding at frame 5 keeps curActionFrame below 7, so the stick keeps steering
                    // for as long as holdDash is set. LeslieTargetDash sets that flag while its
                    // target distance is still 20 or more.
                    if (holdDash == true)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;
                case 6:
                    // Friction is restored one frame before steering stops at frame 7.
                    ignoreFriction = false;
                    break;
                case 16:
                    ignoreGravity = false;
                    break;
                case 17:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// A short launch. Velocity is set only once, at frame 0, from the stick times 25.
        /// canCancel is forced true on every call, except at frame 0, where the setup clears it
        /// again afterwards.
        /// </summary>
        public void BernardDandy()
        {
            acting = true;
            currentAction = (int)Action.BernardDandy;
            attackSound = (int)Sound.Strike;
            attackSpark = (int)Spark.Slash;
            hitQuantity = 1;
            canCancel = true;
            // Spawns 5 minus curActionFrame dust sparks per call: 5 at frame 0, 1 at frame 4 and
            // none after that.
            for (int i = curActionFrame; i < 5; i++) { NewSpark((int)Spark.Dust); }

            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = (int)Frames.BernardDandy;
                    attackStun = 30;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    // Facing is mirrored compared with the other handlers: a stick pushed right
                    // sets facingLeft to true.
                    if (leftStickX > 0.05f) { facingLeft = true; }
                    if (leftStickX < -0.05f) { facingLeft = false; }
                    // A full-right stick gives (25, 0), and a stick of (0, 1) gives (0, -25)
                    // because Y is negated.
                    velocity.X = leftStickX;
                    velocity.Y = -leftStickY;
                    velocity *= 25;
                    ignoreFriction = true;
                    break;
                case 5:
                    Audio.PlayCue("ruterattack1");
                    Audio.PlayCue("swingMid");                    
                    break;
                case 6:
                    ignoreFriction = false;
                    break;
                case 22:
                    ignoreGravity = false;
                    break;
                case 26:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// A light cross with no power attack and the Swipe sound. Frame 3 sets a 3-unit forward
        /// step, the hit is live on frames 8 to 11, gravity returns at 17 and the move ends at 20.
        /// </summary>
        public void BernardCross()
        {
            acting = true;
            currentAction = (int)Action.BernardCross;
            attackSound = (int)Sound.Swipe;
            attackSpark = (int)Spark.Arcs;
            hitQuantity = 1;
            if (hitConfirm == true) { canCancel = true; }
            velocity *= 0.95f;

            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = (int)Frames.BernardCross;
                    attackStun = 25;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 5;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 3;
                    attackPower.Y = -5;
                    ignoreFriction = true;
                    attackDamage = 30;
                    break;
                case 3:
                    // The step is set here and then shrunk by the 0.95 decay on each call. By
                    // frame 8, when the hit opens, 3 has fallen to about 2.3 (3 × 0.95^5).
                    if (facingLeft) { velocity.X = -3; }
                    else { velocity.X = 3; }                    
                    break;
                case 5:
                    Audio.PlayCue("ruterattack1");
                    powerAttack = false;
                    Audio.PlayCue("swingMid");                    
                    break;
                case 8:
                    hitActive = true;
                    break;
                case 12:
                    hitActive = false;
                    break;
                case 17:
                    ignoreGravity = false;
                    break;
                case 20:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }
        /// <summary>
        /// A quick jab with 17 stun, a hit pause of 3 and friction left on. When AI is above 4 it
        /// turns toward the target at frame 4. It has the same 8 to 11 hit window and frame 20 end
        /// as BernardCross.
        /// </summary>
        public void BernardJab()
        {
            acting = true;
            currentAction = (int)Action.BernardJab;
            attackSound = (int)Sound.Swipe;
            attackSpark = (int)Spark.Arcs;
            hitQuantity = 1;
            if (hitConfirm == true) { canCancel = true; }
            velocity *= 0.95f;
            boxAdjuster = new Vector2(30, 10);

            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = (int)Frames.BernardJab;
                    attackStun = 17;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 3;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 2;
                    attackPower.Y = -5;
                    ignoreFriction = false;
                    attackDamage = 20;
                    break;
                case 4:
                    if (AI > 4) { FaceTarget(); }
                    break;
                case 5:
                    Audio.PlayCue("ruterattack1");
                    powerAttack = false;
                    Audio.PlayCue("swingMid");
                    break;
                case 8:
                    hitActive = true;
                    break;
                case 12:
                    hitActive = false;
                    break;
                case 17:
                    ignoreGravity = false;
                    break;
                case 20:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }

        //Crash

        public void CrashVelocity()
        {
            // Launch speed on the first frame. The stick direction is normalized so diagonal and
            // straight inputs start equally fast, then scaled by 9, its vertical part cut to 45
            // percent and the whole cut to 80 percent. A stick of (0.6, 0.8) gives (0.6, -0.8),
            // then (5.4, -7.2), (5.4, -3.24) and finally (4.32, -2.59). A centred stick skips
            // Normalize, which avoids normalizing a zero-length vector, and velocity stays zero.
            if (curActionFrame == 0)
            {
                velocity.X = leftStickX;
                velocity.Y = -leftStickY;
                if (velocity != Vector2.Zero) { velocity.Normalize(); }
                velocity *= 9;
                velocity.Y *= 0.45f;
                velocity *= 0.8f;
            }

            // While curActionFrame is below 8 and currentFrame is above 0, each call adds twice
            // the stick X and 0.2 of the negated stick Y, then calls CapVelocity(40). A full-right
            // stick adds 2 per call, so 7.2 becomes 9.2 after one call.
            if (curActionFrame < 8 && currentFrame > 0)
            {
                velocity.X += 2 * leftStickX;
                velocity.Y -= 0.2f * leftStickY;
                CapVelocity(40);
            }
        }
        
        //Ninja
        public void NinjaTurnSlashAlt()
        {
            // An alternate turn slash. Frame 0 launches along the stick and keeps a copy of that
            // velocity in storedVelocity. Frames 1 to 22 run at double speed, Charge is called at
            // 23, and the hit is live from 27 to 30, with DampenAscent called as it closes. The
            // attack box grows with Wild + POW.
            acting = true;
            currentAction = (int)Action.NinjaTurnSlashAlt;
            hitQuantity = 1;
            HitCancel(36);
            // Adds an extra step on each call for frames 1 to 22. If curActionFrame rises by one
            // between calls, the switch sees 2, 4 and so on up to 22, then 23. The cues at 14 and
            // 18 and the Charge at 23 are still reached, and the wind-up takes about half as many
            // calls.
            if (curActionFrame > 0 && curActionFrame < 23)
            {
                curActionFrame++;
                currentFrame++;
                skillTimer++;
            }

            // AI picks one of two steering profiles. Above 4, stick input adds 4 horizontally and
            // 0.4 vertically per call until frame 25, with a cap of 40. At 4 or below, it adds 3
            // and 0.3 until frame 23, with a cap of 20.
            if (curActionFrame < 25 && currentFrame > 0 && AI > 4)
            {
                velocity.X += 4 * leftStickX;
                velocity.Y -= 0.4f * leftStickY;
                CapVelocity(40);
            }

            if (curActionFrame < 23 && currentFrame > 0 && AI < 5)
            {
                velocity.X += 3 * leftStickX;
                velocity.Y -= 0.3f * leftStickY;
                CapVelocity(20);
            }

            // With Wild + POW = 50, the box offset is (35, 35): 20 + 15 horizontally and 30 + 5
            // vertically.
            boxAdjuster.X = 20 + ((Wild + POW) * 0.3f);
            boxAdjuster.Y = 30 + ((Wild + POW) * 0.1f);
            switch (curActionFrame)
            {
                case 0:
                    attackSound = (int)Sound.NinjaSlash;
                    attackSpark = 6;
                    currentAnimation = (int)Frames.NinjaTurnSlash;
                    attackStun = 38;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 14;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 5;
                    attackPower.Y = -15;
                    wildDamage = true;
                    makeProjectile = false;
                    rapidAttack = false;

                    // The normalized stick is scaled, then its Y cut to 70 percent, then
                    // everything halved. Full right gives 16.5, then 8.25. Full up gives -16.5,
                    // then -11.55, then -5.775.
                    velocity.X = leftStickX;
                    velocity.Y = -leftStickY;
                    if (velocity != Vector2.Zero) { velocity.Normalize(); }
                    velocity *= 16.5f;
                    velocity.Y *= .7f;
                    velocity *= 0.5f;
                    storedVelocity = velocity;
                    break;
                case 14:
                    Audio.PlayCue("ninja2attack2");                    
                    break;
                case 18:
                    Audio.PlayCue("swingMid");
                    break;
                case 23:
                    Charge();
                    break;
                case 27:
                    hitActive = true;
                    break;
                case 31:
                    hitActive = false;
                    DampenAscent();
                    break;
                case 40:
                    ignoreGravity = false;
                    break;
                case 61:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }
        
        /// <summary>
        /// A turn slash with two profiles chosen by AI. Above 4, the stick steers on every call and
        /// frame 0 switches to a light spinning hit with 30 damage. At 4 or below, frames 1 to 27
        /// run at double speed and the hit is a rapid attack. subType picks the voice cue at 22,
        /// and the hit is live from 28 to 30.
        /// </summary>
        public void NinjaTurnSlash()
        {
            acting = true;
            currentAction = (int)Action.NinjaTurnSlash;
            HitCancel(32);
            hitQuantity = 1;
            if (AI > 4)
            {
                // Stick input scaled by moveRate is added on every call, with Y negated. This
                // method applies no cap, so speed keeps growing while the stick is held.
                velocity.X += leftStickX * moveRate;
                velocity.Y += leftStickY * -moveRate;
            }

            if (hitConfirm == true) { canCancel = true; }
            // The same double-speed wind-up as the alternate slash, but up to frame 27. If
            // curActionFrame rises by one between calls, the switch sees even values through 26
            // and then 28, so the cues at 20 and 22 and the hit at 28 are all reached.
            if (AI < 5 && curActionFrame < 28 && currentFrame > 0)
            {
                curActionFrame++;
                currentFrame++;
                skillTimer++;
            }
            switch (curActionFrame)
            {
                case 0:
                    attackSound = (int)Sound.NinjaSlash;
                    attackSpark = 6;
                    currentAnimation = (int)Frames.NinjaTurnSlash;
                    attackStun = 38;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 14;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    attackPower.X = 5;
                    attackPower.Y = -15;
                    wildDamage = false;
                    makeProjectile = false;
                    rapidAttack = true;

                    // This block runs after the shared setup, so its values win: a spin hit with
                    // knockback (-1, -7) and a hit pause of 3, cut to 1 when ghost is set.
                    if (AI > 4)
                    {
                        rapidAttack = false;
                        ignoreFriction = true;
                        attackDamage = 30;
                        wildDamage = false;
                        attackPower.X = -1;
                        attackPower.Y = -7;
                        spinAttack = true;
                        hitPause = 3;
                        attackSound = 5;
                        attackSpark = 5;
                        powerAttack = false;
                        if (ghost) { hitPause = 1; }
                    }


                    break;

                case 20:
                    Audio.PlayCue("swingMid");
                    break;
                case 22:
                    // A subType in neither list plays no voice cue here, so only the swing cue at
                    // 20 is heard.
                    if (subType == 0 || subType == (int)Subtype.GeotryBeat) { Audio.PlayCue("ninja2attack1"); }
                    if (subType == (int)Subtype.Stallion || subType == (int)Subtype.Kite || subType == (int)Subtype.Shooting) { Audio.PlayCue("ninja1attack2"); }
                    break;
                case 28:
                    hitActive = true;
                    break;
                case 31:
                    hitActive = false;
                    break;
                case 40:
                    ignoreGravity = false;
                    break;
                case 61:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// A dive kick. Frame 0 sets velocity.Y to 5 with gravity ignored, holdX can freeze frame
        /// 4, and frame 8 adds 5 on each axis. At 13 the hit goes live with velocity (±20, 20).
        /// Frame 31 ends the move by clearing acting and currentAction directly, without calling
        /// ResetAttributes.
        /// </summary>
        public void NinjaDiveKick()
        {
            acting = true;
            currentAction = (int)Action.NinjaDiveKick;
            attackSound = (int)Sound.Swipe;

            switch (curActionFrame)
            {
                case 0:
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 6;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    velocity.Y = 5;
                    break;
                case 4:
                    // Stepping curActionFrame back keeps the switch at frame 4 while holdX is set.
                    // velocity.Y is zeroed on each held call.
                    if (holdX == true)
                    {
                        curActionFrame--;
                        velocity.Y = 0;
                    }
                    break;
                case 8:
                    Audio.PlayCue("chase");
                    if (facingLeft){velocity.X -= 5;}
                    else{velocity.X += 5;}
                    velocity.Y += 5;
                    break;
                // Stun, knockback and hit pause are set when the hit opens rather than at frame 0.
                // While arial is true, frame 13 repeats, the velocity is reapplied on each call
                // and the hit stays live until frame 14 closes it.
                case 13:
                    ignoreGravity = false;
                    hitActive = true;
                    hitQuantity = 1;
                    attackStun = 25;
                    attackPower.X = 12;
                    attackPower.Y = -12;
                    hitPause = 5;
                    if (facingLeft) { velocity.X = -20; }
                    else { velocity.X = 20; }
                    velocity.Y = 20;
                    if (arial == true)
                    {
                        curActionFrame--;
                    }
                    break;
                case 14:
                    hitActive = false;
                    ignoreGravity = false;
                    break;
                case 31:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// A pound with two forms chosen by AI. Above 4, the object is ethereal from frame 0 to 22,
        /// and holdY at 22 switches straight to currentAction 66. At 4 or below, it ignores gravity
        /// from frame 4, calls Charge at 14, bursts sparks at 18 and lands a stronger spinning
        /// smash with the wild damage and projectile flags set. The move ends at 47.
        /// </summary>
        public void NinjaPound()
        {
            attackSound = 3;
            acting = true;
            currentAction = (int)Action.NinjaPound;
            HitCancel(29);
            hitQuantity = 1;
            boxAdjuster = new Vector2(10, 40);
            // At 4 or below, the box is rebuilt on every call. boxAdjuster ends as ((Wild + POW) ×
            // 0.5, 100) and boxPusher as (0, -100), so Wild + POW = 40 gives an offset of (20,
            // 100).
            if (AI < 5)
            {
                boxAdjuster = new Vector2(0, 0);
                boxPusher = new Vector2(0, 0);
                boxAdjuster.X += (Wild + POW) * 0.5f;
                boxAdjuster.Y += (Wild + POW) * 0.5f;
                boxPusher.Y -= (Wild + POW) * 0.25f;
                boxPusher.Y = -100;
                boxAdjuster.Y = 100; 
            }

            int x;
            switch (curActionFrame)
            {
                case 0:
                    attackSound = 3;
                    attackSpark = 1;
                    currentAnimation = (int)Frames.NinjaKite;
                    NewRegistry();
                    hitActive = false;
                    hitPause = 4;
                    attackStun = 0;
                    attackDamage = 25;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    powerAttack = true;
                    highAttack = false;
                    canCancel = false;
                    if (leftStickX > 0.05f) { facingLeft = false; }
                    if (leftStickX < -0.05f) { facingLeft = true; }
                    if (AI > 4){ ethereal = true; }
                    if (AI < 5)
                    {
                        wildDamage = true;
                        makeProjectile = true;
                    }
                    break;
                case 4:
                    if (AI < 5)
                    {
                        ignoreGravity = true;
                    }
                    break;
                case 14:
                    if (AI < 5)
                    {
                        Charge();
                    }
                    break;
                case 15:
                    if (AI > 4)
                    {
                        velocity.Y *= 0.99f;
                    }
                    Audio.PlayCue("swingQuick");
                    break;
                case 18:
                    if (subType == 0 || subType == (int)Subtype.GeotryBeat) { Audio.PlayCue("ninja2attack2"); }
                    if (subType == (int)Subtype.Stallion || subType == (int)Subtype.Kite || subType == (int)Subtype.Shooting || subType == 9) { Audio.PlayCue("ninja1attack2"); }

                    if (AI < 5)
                    {
                        // Twelve passes of three SparkTest calls, making 36 calls on the single
                        // frame 18.
                        for (x = 0; x < 12; x++)
                        {
                            SparkTest((int)Spark.Sparkle, 2);
                            SparkTest((int)Spark.NinjaPound, 2);
                            SparkTest((int)Spark.Arc, 2);
                        }
                    }
                    break;
                case 21:
                    // The hit opens here and closes at 29, so it is live on frames 21 to 28 unless
                    // the holdY branch at 22 clears it first.
                    hitActive = true;
                    hitQuantity = 1;
                    attackBounce = true;
                    attackStun = 30;
                    attackPower.X = 14;
                    attackPower.Y = 12;
                    if (AI < 5)
                    {
                        attackPower.X = 25;
                        attackPower.Y = -1;
                        spinAttack = true;
                        attackStun = 40;
                        attackSlam = false;
                        variaSmash = true;
                    }
                    break;
                case 22:
                    // curActionFrame becomes -1, so if it rises by one before the next call, the
                    // new action starts at frame 0. hitActive is cleared first so the hit opened
                    // at 21 does not carry into the new action.
                    if (holdY == true && AI > 4)
                    {
                        hitActive = false;
                        curActionFrame = -1;
                        currentAction = 66;
                    }
                    // Cleared at 22 in both forms, ending the ethereal span that frame 0 starts
                    // when AI is above 4.
                    ethereal = false;
                    break;
                case 29:
                    hitActive = false;
                    ignoreGravity = true;
                    // Above 4, vertical speed is halved once; otherwise DampenAscent is called.
                    // ignoreGravity is set at 29 and not cleared again in this method.
                    if (AI > 4)
                    {
                        velocity.Y *= 0.5f;
                    }
                    else
                    {
                        DampenAscent();
                    }
                    break;
                case 47:
                    // Ends by clearing only canCancel, acting and currentAction.
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        // Leslie

        public void LeslieBossIntro()
        {
            // A boss intro action. It marks the object as a boss, keeps it acting and cancellable
            // on every call, and at frame 57 ends both the action and the current job.
            boss = true;
                acting = true;
                currentAction = (int)Action.IntroBoss;
                canCancel = true;
                switch (curActionFrame)
                {
                    case 57:
                        currentAction = 0;
                        acting = false;
                        currentJob = 0;
                        jobFrame = 0;
                        break;
                }
        }

        /// <summary>
        /// A steerable dash. Facing follows the stick on every call, velocity is rebuilt from the
        /// stick at 16 units for frames 0 to 8, frame 8 holds while holdDash is set, and frame 20
        /// clears the action. acting, currentAction and the hit values are only set inside the
        /// frame 0 case.
        /// </summary>
        public void LeslieDash()
            {
                // Forced true on every call and cleared only by the frame 0 setup, so the dash is
                // cancellable from frame 1.
                canCancel = true;
            
                if (curActionFrame < 9) 
                {
                    // A full up-right stick (1, 1) gives velocity (16, -16), since Y is negated.
                    velocity.Y = leftStickY * -16;
                    velocity.X = leftStickX * 16;
                }
                
                // Unlike the Bernard handlers, facing is updated on every frame, so the dash can
                // turn mid-move.
                if (leftStickX > 0.05f) { facingLeft = false; }
                if (leftStickX < -0.05f) { facingLeft = true; }

                switch (curActionFrame)
                {
                    case 0:
                        Audio.PlayCue("chase");
                        hitConfirm = false;
                        canCancel = false;
                        attackSpark = 1;
                        attackSound = 3;
                        NewRegistry();
                        acting = true;
                        currentAction = (int)Action.LeslieDash;
                        currentAnimation = (int)Frames.LeslieDash;
                        currentFrame = 0;
                        attackStun = 50;
                        attackDamage = 15;
                        ignoreFriction = false;
                        attackBounce = false;
                        attackSlam = false;
                        attackHoming = false;
                        spinAttack = false;
                        highAttack = false;
                        powerAttack = true;
                        hitActive = false;
                        attackPower.X = 4;
                        attackPower.Y = -7;
                        hitQuantity = 1;
                        acting = true;
                        hitPause = 5;
                        ignoreGravity = true;
                        ignoreFriction = true;
                        break;
                        case 8:
                            // Holding at 8 keeps curActionFrame below 9, so the stick keeps
                            // steering. LeslieTargetDash sets holdDash until it gets within 20
                            // units.
                            if (holdDash == true)
                            {
                                curActionFrame--;
                                currentFrame--;
                            }
                            break;
                        case 20:
                           // Frame 20 clears curActionFrame and currentAction only; acting is left
                           // as it is and ResetAttributes is not called.
                           curActionFrame = 0;
                           currentAction = 0;
                        break;
                }
            }

        /// <summary>
        /// A job that aims a dash at the target. Below jobFrame 40, and only while no hit is
        /// confirmed, StickTarget sets the stick and it is boosted by 1.4. At jobFrame 10 it writes
        /// currentInput and flips the vertical stick sign, and at 50 it ends the job.
        /// </summary>
        public void LeslieDashDuckhunt()
        {
            
            if (jobFrame < 40 && hitConfirm == false)
            {
                StickTarget();
                // No clamping is applied, so 0.7 becomes 0.98 and 1.0 becomes 1.4.
                leftStickX *= 1.4f;
                leftStickY *= 1.4f;
            }
            switch (jobFrame)
            {
                case 1:
                    // Keeps 70 percent of the incoming speed, once, at jobFrame 1.
                    velocity *= 0.7f;
                    break;
                case 10:
                    currentInput.X = 3;
                    currentInput.Y = 6;
                    // The flip runs after the boost above, so a boosted 0.98 becomes -0.98 on this
                    // frame.
                    leftStickY *= -1;
                    break;
                case 50:
                    currentJob = 0;
                    jobFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// A job that dashes toward a position. Each call refreshes targetDistance and sets the
        /// stick through StickPosition with a gain of 1.6, and keeps holdDash set while still
        /// travelling. It hands over to queuedJob once within 20 units or after 40 job frames.
        /// </summary>
        public void LeslieTargetDash()
        {
            // Spawns 18 minus jobFrame dust sparks per call: 18 at jobFrame 0 and none from 18 on.
            for (int i = jobFrame; i < 18; i++){NewSpark((int)Spark.Dust);}

            GetPositionDistance();
            StickPosition();
            // X is scaled and Y is scaled and negated, so a stick of (0.5, 0.5) becomes (0.8,
            // -0.8).
            leftStickY *= -1.6f;
            leftStickX *= 1.6f;
            // Either exit replaces the job, restarts jobFrame and zeroes velocity. Without the
            // jobFrame limit, a position the object never gets within 20 units of would keep the
            // dash held forever.
            if (targetDistance < 20 || jobFrame > 40)
            {
                currentJob = queuedJob;
                jobFrame = 0;
                velocity *= 0;
            }
            else
            {
                // holdDash keeps a dash action parked at its hold frame (frame 5 of BernardDash,
                // frame 8 of LeslieDash), so steering continues.
                holdDash = true;
            }

            switch (jobFrame)
            {
                // The dash input is written once, on jobFrame 1, while the hold flag above is
                // refreshed on every call.
                case 1:
                    currentInput.X = 5;
                    currentInput.Y = 6;
                    break;
            }
        }                                              

    }
}
