/*
 * Runs attack moves step by step. Each move method reads curActionFrame, does its setup in case 0,
 * turns hitActive on and off at fixed steps, and plays cues and adds velocity along the way; most
 * moves clear acting and reset currentAction to 0 in their last case. Outside the switch, most
 * moves also rewrite fields such as currentAnimation, currentAction, attackSound or boxAdjuster on
 * every call. The shared helpers tie the moves together: NewRegistry clears attackRegistry and
 * dodgeCounter when a swing starts, and ComboMove adds stick-driven momentum scaled by comboString
 * and Wild. HitComboMove chooses between dropping back to gravity and chaining, and FrameAdvance
 * or paired ++/-- lines skip or hold steps by moving both counters by the same amount.
 */
using Microsoft.DirectX.DirectInput;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        /// <summary>
        /// Reach attack with two variants picked by subType. Variant 0 dashes forward at step 8 and
        /// rises as its hitbox opens at step 12. Variant 1 launches with velocity.Y = -15 at step
        /// 8, and its hitbox grows with Wild + POW. The branches at steps 8 and 12 send every
        /// non-zero subType down the variant 1 path, but HitCancel and boxAdjuster are only set for
        /// 0 and 1.
        /// </summary>
        public void SamsReach()
        {
            hitQuantity = 1;
            attackSound = 5;
            acting = true;
            currentAction = 78;
            if (subType == 0)
            {
                HitCancel(18);
                boxAdjuster = new Vector2(40, 30);
            }
            else if (subType == 1)
            {
                HitCancel(26);
                // Recomputed on every call, so a change to Wild or POW mid-move resizes the box
                // right away; with Wild + POW = 100 the box is X = 1 + 5 = 6 and Y = 10 + 8.5 =
                // 18.5.
                boxAdjuster = new Vector2(1 + ((Wild + POW) * 0.05f), 10 + ((Wild + POW) * 0.085f));
            }
            // One spark per call on steps 5 through 29 inclusive, checked before the switch runs.
            if (curActionFrame > 4 && curActionFrame < 30)
            {
                NewSpark(261);
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 77;
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 3;
                    attackStun = 45;
                    // AI values below 5 get the longer stun, 60 instead of 45.
                    if (AI < 5)
                    {
                        attackStun = 60;
                    }
                    attackDamage = 20;
                    attackBounce = false;
                    attackHoming = false;
                    powerAttack = true;
                    highAttack = true;
                    canCancel = false;
                    // A 0.05 dead zone: a stick inside (-0.05, 0.05) keeps the current facing. The
                    // same test opens the other moves' first steps.
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    variaSmash = false;
                    ignoreGravity = false;
                    // attackBounce was set false a few lines up; this later assignment is the
                    // value that holds.
                    attackBounce = true;
                    spinAttack = true;
                    if (subType == 1)
                    {
                        wildDamage = true;
                    }
                    attackSpark = 6;
                    // A full stick (±1) adds ±5 to velocity.X on the first step only.
                    velocity.X += leftStickX * 5;
                    break;
                case 4:
                    if (subType == 1)
                    {
                        // Moves both counters from 4 to 6 within this call, so variant 1 reaches
                        // its step-8 launch two steps sooner.
                        FrameAdvance(2);
                    }
                    break;
                case 7:
                    Audio.PlayCue("geneattack1");
                    break;
                case 8:
                    Audio.PlayCue("swingQuick");
                    // Variant 0 adds 10 along the facing direction. Every other subType instead
                    // sets velocity.Y to -15, the same sign SamsRising uses for its climb.
                    if (subType == 0)
                    {
                        if (facingLeft == true)
                        {
                            velocity.X -= 10;
                        }
                        else
                        {
                            velocity.X += 10;
                        }
                    }
                    else
                    {
                        velocity.Y = -15;
                    }
                    break;
                case 12:
                        hitActive = true;
                        attackPower.X = 3f;
                        attackPower.Y = -10;
                        // Variant 0 pairs the hitbox with a -13 vertical velocity; every other
                        // subType keeps its vertical motion and replaces the (3, -10) knockback
                        // with (-10, -12).
                        if (subType == 0)
                        {
                            velocity.Y = -13;
                        }
                        else
                        {
                            attackPower.X = -10f;
                            attackPower.Y = -12;
                        }
                        break;
                case 14:
                        if (subType == 1)
                        {
                            // Clears attackRegistry partway through the 12–17 active window, so
                            // whatever it recorded on steps 12–13 no longer carries into the rest
                            // of the window.
                            NewRegistry();
                        }
                        break;
                case 18:
                        hitActive = false;
                        break;

                // Ends the move with canCancel left true, unlike SamsRising and SamsUSSk, which
                // end with it false.
                case 38:
                            hitConfirm = false;
                            canCancel = true;
                            acting = false;
                            currentAction = 0;
                            break;
            }
        }

        /// <summary>
        /// Rising attack. From step 19 through 29, velocity.Y is pinned at -20 on every call.
        /// Holding X stalls the move at step 13, and the hitbox is live from step 17 until step 20
        /// turns it off.
        /// </summary>
        public void SamsRising()
        {
            hitQuantity = 1;
            attackSound = 6;
            acting = true;
            currentAction = 76;
            if (curActionFrame > 18 && curActionFrame < 30)
            {
                velocity.Y = -20;
            }
            // Once a hit connects, canCancel is set true again on every later call; case 0 and
            // step 57 set it back to false.
            if (hitConfirm == true)
            {
                canCancel = true;
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 78;
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 3;
                    attackStun = 60;
                    attackDamage = 40;
                    attackBounce = true;
                    attackHoming = false;
                    powerAttack = true;
                    highAttack = true;
                    // This (30, 30) knockback is replaced at step 17 by (3, -20), on the same step
                    // hitActive turns on.
                    attackPower.X = 30;
                    attackPower.Y = 30;
                    canCancel = false;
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
                    if (facingLeft == true)
                    {
                        velocity.X -= 10;
                    }
                    else
                    {
                        velocity.X += 10;
                    }
                    break;
                case 13:
                    // Both counters step back by one. If they advance one per call, the move keeps
                    // returning to step 13 for as long as holdX stays true.
                    if (holdX == true)
                    {
                        currentFrame--;
                        curActionFrame--;
                    }
                    break;
                case 17:
                    hitActive = true;
                    attackPower.X = 3f;
                    attackPower.Y = -20;
                    break;
                case 20:
                    hitActive = false;
                    break;
                case 24:
                    ignoreGravity = false;
                    break;
                case 57:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Dash attack whose hitbox tracks its own speed. Every call sets boxPusher to velocity *
        /// -4 and boxAdjuster.X to |velocity.X|, so velocity (20, 0) gives boxPusher (-80, 0) and a
        /// box 20 wider. Damage is fixed at 100 on every call.
        /// </summary>
        public void SamsUSSk()
        {
            attackSound = 6;
            acting = true;
            currentAction = 71;
            if (curActionFrame < 16)
            {
                NewImage(0);
            }
            // Spark count per call is 15 minus the step: 15 at step 0, 5 at step 10, none from
            // step 15 on. Below step 8 the second loop adds 13 minus the step: 13 at step 0, 6 at
            // step 7.
            for (int i = curActionFrame; i < 15; i++)
            {
                NewSpark(154);
            }
            if (curActionFrame < 8)
            {
                for (int i = curActionFrame; i < 13; i++)
                {
                    NewSpark(112);
                }
            }
            boxPusher = velocity * -4;
            HitCancel(30);
            attackDamage = 100;
            boxAdjuster.X = Math.Abs(velocity.X) * 1f;
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 79;
                    hitQuantity = 1;
                    wildDamage = true;
                    hitBounce = false;
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 12;
                    attackStun = 0;
                    attackBounce = false;
                    attackHoming = false;
                    makeProjectile = true;
                    powerAttack = true;
                    highAttack = false;
                    attackPower.X = 0;
                    attackPower.Y = 0;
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
                    // AI above 4 becomes invincible from the first step; step 14 clears it
                    // whatever the AI value.
                    if (AI > 4)
                    {
                        invincible = true;
                    }
                    attackSpark = 6;
                    break;
               
                case 4:
                    // Facing is read from the stick again right after Charge, so the step-6 dash
                    // direction follows the stick as it was on step 4.
                    Charge();
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    break;

                case 6:
                        Audio.PlayCue("chase");
                        Audio.PlayCue("geneattack3");
                        // Worked example for subType 1 facing right, with leftStickX 0.5,
                        // leftStickY 0 and POW 50: X = 13 + 15 + 6.5 = 34.5, and Y drops by 4.
                        if(subType == 1)
                        {
                            if (facingLeft == true)
                            {
                                velocity.X = -13;
                            }
                            else
                            {
                                velocity.X = 13;
                            }
                            velocity.X += leftStickX * 30;
                            velocity.Y -= 4;
                            // Stick Y is inverted and scaled by 20, so leftStickY = 0.5 lowers
                            // velocity.Y by a further 10.
                            velocity.Y += leftStickY * -20;
                            if (facingLeft == true)
                            {
                                velocity.X -= POW * 0.13f;
                            }
                            else
                            {
                                velocity.X += POW * 0.13f;
                            }
                            
                        }
                        Audio.PlayCue("swingMid");
                        break;
                case 10:
                    attackBounce = true;
                    attackStun = 40;
                    // SubType 0 opens the hitbox here with knockback (-12, 15). SubType 1 switches
                    // to (-5, -13) and first becomes active at step 12, which turns the hitbox on
                    // for every subType.
                    attackPower.X = -12f;
                    attackPower.Y = 15;
                    if (subType == 0)
                    {
                        hitActive = true;
                    }
                    if (subType == 1)
                    {
                        attackPower.X = -5f;
                        attackPower.Y = -13;
                    }
                    break;
                case 12:
                    hitActive = true;
                    ignoreFriction = false;
                    break;
                case 18:
                    hitActive = false;
                    break;
                case 24:
                    ignoreGravity = false;
                    break;
                // Case order in the switch has no effect; invincibility ends at step 14 even
                // though this case is listed after 24.
                case 14:
                    invincible = false;
                    break;
                case 46:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Pulls the actor toward attackTarget while Game1.GetActorHealth reports it above 0. On
        /// even steps it re-faces the target. It then adds storedVelocity, normalized, times
        /// moveRate to velocity, so for any nonzero storedVelocity the pull per call has magnitude
        /// moveRate. The spark is spawned on every call, alive target or not.
        /// </summary>
        public void Homing()
        {
            NewSpark(136);
            if (Game1.GetActorHealth(attackTarget) > 0)
            {
                if (curActionFrame % 2 == 0)
                {
                    FaceTarget();
                }
                ignoreTerminal = true;
                SeekTarget();
                storedVelocity.Normalize();
                velocity += storedVelocity * moveRate;
            }
        }

        

        /// <summary>
        /// Hook punch. Unlike AceUpper, attackPower reads velocity before facing is re-read from
        /// the stick and before the 3.5 push.
        /// </summary>
        public void AceHook()
        {
            currentAnimation = 17;
            acting = true;
            currentAction = 23;
            attackSound = 2;
            HitCancel(14);
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    hitActive = false;
                    NewRegistry();
                    hitPause = 3;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    hitQuantity = 1;
                    canCancel = false;
                    attackDamage = 20;
                    highAttack = true;
                    attackStun = 15;
                    // Knockback carries momentum: facing right with velocity.X 4 gives 2 + 3.6 =
                    // 5.6. Facing left with velocity.X -4 gives 2 - (-3.6) = 5.6. Moving toward
                    // the facing side strengthens the hit either way, and moving away weakens it.
                    attackPower.X = 2f;
                    if (facingLeft)
                    {
                        attackPower.X -= (velocity.X * 0.9f);
                    }
                    else
                    {
                        attackPower.X += (velocity.X * 0.9f);
                    }
                    // Vertical knockback is -2 plus current vertical speed, so falling at
                    // velocity.Y 3 gives +1.
                    attackPower.Y = -2f;
                    attackPower.Y += velocity.Y;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    if (facingLeft == true)
                    {
                        velocity.X -= 3.5f;
                    }
                    else
                    {
                        velocity.X += 3.5f;
                    }
                    // Switching gravity off and halving vertical speed keeps an airborne hook
                    // hanging; ComboMove then adds stick momentum on top.
                    ignoreGravity = true;
                    velocity.Y *= 0.5f;
                    ComboMove();
                    break;
                case 7:
                    // The switch handles results 0 to 2; any other result plays no cue.
                    switch (Rand.GetRandomInt(0, 3))
                    {
                        case 0: Audio.PlayCue("aceha");
                            break;
                        case 1: Audio.PlayCue("acehoo2");
                            break;
                        case 2: Audio.PlayCue("acesss");
                            break;
                    }
                    break;
                case 12:
                            hitActive = true;
                            break;
                // Same branch as HitComboMove: a miss restores gravity, while a hit adds more
                // ComboMove momentum and opens canceling.
                case 16:
                            hitActive = false;
                            if (hitConfirm == false)
                            {
                                ignoreGravity = false;
                            }
                            else
                            {
                                ComboMove();
                                canCancel = true;
                            }
                            break;
                // Resets curActionFrame but not currentFrame, unlike AceCross.
                case 39:
                            acting = false;
                            currentAction = 0;
                            curActionFrame = 0;
                            hitConfirm = false;
                            break;
            }
        }

        /// <summary>
        /// Uppercut. The 3.5 push is applied before attackPower reads velocity, so it feeds the
        /// knockback. Facing right with velocity.X 4 becomes 7.5, giving attackPower.X = 2 + 6.75 =
        /// 8.75.
        /// </summary>
        public void AceUpper()
        {
            currentAnimation = 4;
            acting = true;
            currentAction = 20;
            attackSound = 2;
            HitCancel(14);
            switch (curActionFrame)
            {
                case 0:
                    rapidAttack = true;
                    hitConfirm = false;
                    hitActive = false;
                    NewRegistry();
                    hitPause = 3;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    hitQuantity = 1;
                    canCancel = false;
                    attackDamage = 20;
                    highAttack = true;
                    attackStun = 25;
                    attackPower.X = 2f;
                    if (facingLeft == true)
                    {
                        velocity.X -= 3.5f;
                    }
                    else
                    {
                        velocity.X += 3.5f;
                    }
                    if (facingLeft)
                    {
                        attackPower.X -= (velocity.X * 0.9f);
                    }
                    else
                    {
                        attackPower.X += (velocity.X * 0.9f);
                    }
                    attackPower.Y = -2f;
                    attackPower.Y += velocity.Y;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreGravity = true;
                    velocity.Y *= 0.5f;
                    ComboMove();
                    break;
                case 3:
                    switch (Rand.GetRandomInt(0, 3))
                    {
                        case 0: Audio.PlayCue("aceha");
                            break;
                        case 1: Audio.PlayCue("acehoo2");
                            break;
                        case 2: Audio.PlayCue("acesss");
                            break;
                    }
                    break;
                case 10:
                        hitActive = true;
                        break;
                case 12:
                    hitActive = false;
                    if (hitConfirm == false)
                    {
                        ignoreGravity = false;
                    }
                    else
                    {
                        ComboMove();
                        canCancel = true;
                    }
                    break;
                case 35:
                    acting = false;
                    currentAction = 0;
                    curActionFrame = 0;
                    hitConfirm = false;
                    break;
            }
        }

        /// <summary>
        /// Spawns _count sparks of one type and sets sparkCounter to each spark's index, 0 through
        /// _count - 1, before NewSpark reads it; afterwards it resets sparkCounter to 0. For the
        /// five listed types, countMax is set to _count first. A _count of 0 or less spawns nothing
        /// but still leaves sparkCounter at 0.
        /// </summary>
        public void SparkTest(int _type, int _count)
        {
            if (_type == 221 || _type == 152 || _type == 243 || _type == 248 || _type == 155)
            {
                countMax = _count;
            }
            for (int i = 0; i < _count; i++)
            {
                sparkCounter = i;
                NewSpark(_type);
            }
            sparkCounter = 0;
            return;
        }

        /// <summary>
        /// Run when an active window closes. On a miss it hands the actor back to gravity; on a
        /// confirmed hit it adds ComboMove momentum and allows canceling.
        /// </summary>
        public void HitComboMove()
        {
            if (hitConfirm == false)
            {
                ignoreGravity = false;
            }
            else
            {
                ComboMove();
                canCancel = true;
            }
        }

        /// <summary>
        /// Upward slash. The paired ++ lines at steps 0, 4 and 9 each skip the next step, so with
        /// one advance per call steps 1, 5 and 10 never start a call. The hitbox opens at 9 and
        /// stays on until 15. Unlike the Ace moves, acting and currentAction are only set on step
        /// 0.
        /// </summary>
        public void NinjaUpSlash()
        {
            HitCancel(19);
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    hitActive = false;
                    NewRegistry();
                    hitPause = 2;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    hitQuantity = 1;
                    canCancel = false;
                    attackDamage = 20;
                    highAttack = true;
                    attackStun = 15;
                    attackPower.X = 2f;
                    currentAnimation = 131;
                    acting = true;
                    currentAction = 321;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    attackSpark = 6;
                    attackSound = 4;
                    if (facingLeft == true)
                    {
                        velocity.X -= 3.5f;
                    }
                    else
                    {
                        velocity.X += 3.5f;
                    }
                    ignoreGravity = true;
                    velocity.Y *= 0.5f;
                    rapidAttack = true;
                    ComboMove();
                    currentFrame++;
                    curActionFrame++;
                    spinAttack = true;
                    break;
                case 4:
                    Audio.PlayCue("swingQuick");
                    currentFrame++;
                    curActionFrame++;
                    break;
                case 6:
                            Audio.PlayCue("ninja1attack2");
                            break;
                case 9:
                            hitActive = true;
                            currentFrame++;
                            curActionFrame++;
                            break;
                case 12:
                    // A second hit setup inside the same window: attackRegistry is cleared again,
                    // with a longer hitPause and attackSound 5.
                    hitPause = 3;
                    attackSound = 5;
                    NewRegistry();
                    break;
                case 15:
                    hitActive = false;
                    HitComboMove();
                    break;
                case 32:
                    acting = false;
                    currentAction = 0;
                    curActionFrame = 0;
                    hitConfirm = false;
                    break;
            }
        }

        /// <summary>
        /// Downward slash built like NinjaUpSlash, but with one registry per swing. Its ++ lines at
        /// steps 0, 4 and 12 skip steps 1, 5 and 13, and the hitbox is live from 12 until 15.
        /// </summary>
        public void NinjaDownSlash()
        {
            HitCancel(19);
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    hitActive = false;
                    NewRegistry();
                    hitPause = 2;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    hitQuantity = 1;
                    canCancel = false;
                    attackDamage = 20;
                    highAttack = true;
                    attackStun = 15;
                    attackPower.X = 2f;
                    currentAnimation = 130;
                    acting = true;
                    currentAction = 320;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    if (facingLeft == true)
                    {
                        velocity.X -= 3.5f;
                    }
                    else
                    {
                        velocity.X += 3.5f;
                    }
                    ignoreGravity = true;
                    velocity.Y *= 0.5f;
                    rapidAttack = true;
                    ComboMove();
                    attackSpark = 6;
                    attackSound = 5;
                    currentFrame++;
                    curActionFrame++;
                    break;
                case 4:
                    Audio.PlayCue("swingQuick");
                    currentFrame++;
                    curActionFrame++;
                    break;
                case 6:
                    Audio.PlayCue("ninja1attack2");
                    break;
                case 12:
                    hitActive = true;
                    currentFrame++;
                    curActionFrame++;
                    break;
                case 15:
                    hitActive = false;
                    HitComboMove();
                    break;
                case 37:
                    acting = false;
                    currentAction = 0;
                    curActionFrame = 0;
                    hitConfirm = false;
                    break;
            }
        }

        public void WildSpeed()
        {

        }

        /// <summary>
        /// Jab with a fixed box on every call: boxAdjuster (0, 10) and boxPusher (0, -15). On top
        /// of the usual forward push it adds raw stick input: X by leftStickX and Y by -5 ×
        /// leftStickY.
        /// </summary>
        public void AceJab()
        {
            currentAnimation = 35;
            acting = true;
            currentAction = 19;
            attackSound = 1;
            HitCancel(9);
            boxAdjuster = new Vector2( 0, 10);
            boxPusher = new Vector2(0, -15);
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    hitActive = false;
                    NewRegistry();
                    hitPause = 2;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    hitQuantity = 1;
                    canCancel = false;
                    attackDamage = 20;
                    highAttack = true;
                    attackStun = 15;
                    attackPower.X = 2f;
                    if (facingLeft)
                    {
                        attackPower.X -= (velocity.X * 0.9f);
                    }
                    else
                    {
                        attackPower.X += (velocity.X * 0.9f);
                    }
                    attackPower.Y = -2f;
                    attackPower.Y += velocity.Y;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    if (facingLeft == true)
                    {
                        velocity.X -= 3.5f;
                    }
                    else
                    {
                        velocity.X += 3.5f;
                    }
                    ignoreGravity = true;
                    velocity.Y *= 0.5f;
                    rapidAttack = true;
                    ComboMove();
                    velocity.X += (leftStickX * 1);
                    velocity.Y -= (leftStickY * 5);
                    // A jab that ends up moving downward gets 2 more. Starting from velocity.Y 0
                    // with leftStickY -1, 0 - (-5) = 5 becomes 7.
                    if (velocity.Y > 0)
                    {
                        velocity.Y += 2;
                    }
                    break;
                case 3:
                    switch (Rand.GetRandomInt(0, 3))
                    {
                        case 0: Audio.PlayCue("aceha");
                            break;
                        case 1: Audio.PlayCue("acehoo2");
                            break;
                        case 2: Audio.PlayCue("acesss");
                            break;
                    }
                    break;
                case 6:
                            hitActive = true;
                            break;
                case 8:
                    hitActive = false;
                    if (hitConfirm == false)
                    {
                        ignoreGravity = false;
                    }
                    else
                    {
                        ComboMove();
                        canCancel = true;
                    }
                    break;
                case 28:
                    acting = false;
                    currentAction = 0;
                    curActionFrame = 0;                    
                    hitConfirm = false;
                    break;
            }
            
        }

        /// <summary>
        /// Cross punch. highAttack ends false, unlike the other Ace jabs and hooks. This move's
        /// final step zeroes currentFrame as well as curActionFrame.
        /// </summary>
        public void AceCross()
        {
            currentAnimation = 1;
            HitCancel(12);
            acting = true;
            currentAction = 10;
            attackSound = 2;
            switch (curActionFrame)
            {
                case 0:
                    rapidAttack = true;
                    hitConfirm = false;
                    hitActive = false;
                    NewRegistry();
                    hitPause = 2;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    hitQuantity = 1;
                    canCancel = false;
                    attackDamage = 20;
                    highAttack = false;
                    attackStun = 20;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }

                    if (facingLeft == true)
                    {
                        velocity.X -= 3.5f;
                    }
                    else
                    {
                        velocity.X += 3.5f;
                    }
                    ignoreGravity = true;
                    velocity.Y *= 0.5f;
                    ComboMove();
                    break;
                case 5:
                            Audio.PlayCue("aceha2");
                            break;
                case 8:
                            hitActive = true;
                            break;
                case 12:
                    hitActive = false;
                    if (hitConfirm == false)
                    {
                        ignoreGravity = false;
                    }
                    else
                    {
                        ComboMove();
                        canCancel = true;
                    }
                    break;
                case 36:
                    acting = false;
                    currentAction = 0;
                    curActionFrame = 0;
                    currentFrame = 0;
                    hitConfirm = false;
                    break;
            }
        }

        /// <summary>
        /// Lunging short uppercut. attackDamage is set to 15 on every call; case 0 sets it to 0 and
        /// step 12 to 20, and each holds only until the next call rewrites it to 15. Knockback is
        /// taken from velocity at step 12, after the 12-unit lunge and the 0.9 vertical damping
        /// from step 0.
        /// </summary>
        public void AceShortUpper()
        {
            currentAnimation = 1;
            HitCancel(14);
            acting = true;
            currentAction = 22;
            attackSound = 2;
            attackDamage = 15;
            switch (curActionFrame)
            {
                case 0:
                    
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 3;
                    attackStun = 30;
                    attackDamage = 0;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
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
                    if (facingLeft == true)
                    {
                        velocity.X -= 12;
                    }
                    else
                    {
                        velocity.X += 12;
                    }
                    ignoreGravity = true;
                    velocity.Y *= 0.9f;
                    break;
                case 4:
                    Audio.PlayCue("aceha2");
                    break;
                case 12:
                        hitActive = true;
                        hitQuantity = 1;
                        attackPower.X = 2f;
                        if (facingLeft)
                        {
                            attackPower.X -= (velocity.X * 0.9f);
                        }
                        else
                        {
                            attackPower.X += (velocity.X * 0.9f);
                        }
                        attackPower.Y = -2.5f;
                        attackPower.Y += velocity.Y;
                        attackDamage = 20;
                        break;
                case 17:
                    hitActive = false;
                    break;
                case 21:
                    ignoreGravity = false;
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Adds stick momentum for combo steps. Horizontal input only counts when it points the way
        /// the actor faces. Its gain grows with comboString: facing right, leftStickX 1 and
        /// comboString 2 add 2.5 × 1.2 = 3. Vertical input is always added, inverted. With
        /// comboString 0 the stick adds nothing, but the scaling below still applies.
        /// </summary>
        public void ComboMove()
        {
            if (facingLeft == true)
            {
                if (leftStickX < 0)
                {
                    velocity.X += leftStickX * (2.5f * (comboString * 0.6f));
                }
            }
            else
            {
                if (leftStickX > 0)
                {
                    velocity.X += leftStickX * (2.5f * (comboString * 0.6f));
                }
            }
            velocity.Y -= leftStickY * (1f * (comboString * 0.6f));

            // Scales the whole velocity by Wild: Wild 100 gives a 1.1× boost, so (10, -5) becomes
            // (11, -5.5).
            velocity *= 1 + (Wild * 0.001f);
            // actorType 0, 1 and 2 each get an extra 1.09× on X, and the Y factor of 1 leaves it
            // unchanged. Any other actorType skips this step.
            if (actorType == 0)
            {
                velocity.X *= 1.09f;
                velocity.Y *= 1f;
            }
            if (actorType == 1)
            {
                velocity.X *= 1.09f;
                velocity.Y *= 1f;
            }
            if (actorType == 2)
            {
                velocity.X *= 1.09f;
                velocity.Y *= 1f;
                
            }
        }

        /// <summary>
        /// Straight punch. It pushes 5 forward with gravity off until step 5, then the hitbox is
        /// live from 9 until 12. Canceling opens at step 12 only if a hit was confirmed, and the
        /// move ends at 21 without clearing hitConfirm.
        /// </summary>
        public void AceStraight()
        {
            currentAnimation = 2;
            acting = true;
            currentAction = 24;
            attackSound = 2;
            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    NewRegistry();
                    hitPause = 4;
                    attackStun = 21;
                    attackDamage = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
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

                    if (facingLeft == true)
                    {
                        velocity.X -= 5;
                    }
                    else
                    {
                        velocity.X += 5;
                    }
                    ignoreGravity = true;
                    break;
                case 5:
                    hitActive = false;
                    ignoreGravity = false;
                    break;
                case 7:
                            Audio.PlayCue("aceha");
                            break;
                case 9:
                            hitActive = true;
                            hitQuantity = 1;
                            attackPower.X = 4f;
                            attackPower.Y = -1f;
                            attackDamage = 10;
                            break;
                case 12:
                    hitActive = false;
                    ignoreGravity = false;
                    if (hitConfirm == true)
                    {
                        canCancel = true;
                    }
                    break;
                case 21:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Invincible launcher. Step 0 adds 7 along the facing, then scales all velocity by 0.2 and
        /// sets velocity.Y to -1. Facing right at velocity.X 10 gives 17, then 3.4. The hitbox
        /// opens at step 16 with a straight-up knockback of -31 and stun 60, and closes at step 20.
        /// </summary>
        public void AceDandy()
        {
            currentAnimation = 13;
            hitQuantity = 1;
            attackDamage = 20;
            attackSound = 3;
            boxAdjuster.X = 20;
            boxAdjuster.Y = 0;
            acting = true;
            currentAction = 25;
            HitCancel(20);
            switch (curActionFrame)
            {
                case 0:
                    invincible = true;
                    attackSound = 3;
                    hitConfirm = false;
                    canCancel = false;
                    if (leftStickX > 0.05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -0.05f)
                    {
                        facingLeft = true;
                    }
                    if (facingLeft == true)
                    {
                        velocity.X -= 7;
                    }
                    else
                    {
                        velocity.X += 7;
                    }
                    NewRegistry();
                    hitPause = 5;
                    attackBounce = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    attackPower.X = 10;
                    attackPower.Y = -16; 
                    hitActive = false;
                    variaSmash = false;
                    ignoreGravity = true;
                    // This scaling runs after the 7-unit push above, so the push is damped with
                    // the rest of the velocity.
                    velocity *= 0.2f;
                    rapidAttack = false;
                    attackBounce = true;
                    wildDamage = true;
                    velocity.Y = -1;
                    velocity.Y = -1;
                    attackSlam = true;
                    makeProjectile = true;
                    ignoreGravity = true;
                    break;
                case 8:
                            // Picks one of two voice cues for results 0 and 1; the swing cue plays
                            // every time.
                            switch (Rand.GetRandomInt(0, 2))
                            {
                                case 0: Audio.PlayCue("aceha2");
                                    break;
                                case 1: Audio.PlayCue("aceyeah1");
                                    break;
                            }
                            Audio.PlayCue("swingMid");
                            break;
                case 14:
                    velocity.Y = -6f;
                    break;
                case 16:
                    attackPower.X = 0f;
                    attackPower.Y = -31f;
                    hitActive = true;
                    attackStun = 60;
                    attackSpark = 1;
                    break;
                case 20:
                    hitActive = false;
                    ignoreGravity = false;
                    break;
                case 21:
                    ignoreGravity = false;
                    break;
                case 48:
                    hitConfirm = false;
                    canCancel = false;
                    acting = false;
                    curActionFrame = 0;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Resets hit bookkeeping for a new swing by zeroing dodgeCounter and setting every
        /// attackRegistry entry to false. Each move calls it in its first step. SamsReach (subType
        /// 1) and NinjaUpSlash call it again mid-window.
        /// </summary>
        public void NewRegistry()
        {
            dodgeCounter = 0;

            for (int i = 0; i < attackRegistry.Length; i++)
            {
                attackRegistry[i] = false;
            }
        }

        /// <summary>
        /// Holds the grappling state. Every call turns gravity off, clears hitConfirm and
        /// canCancel, and sets acting with currentAction 44. It has no exit step of its own.
        /// </summary>
        public void Grappling()
        {
            ignoreGravity = true;
            hitConfirm = false;
            canCancel = false;
            acting = true;
            currentAction = 44;
        }

        /// <summary>
        /// Moves both counters by the same amount so animation and move step stay aligned; a
        /// negative _count steps both back.
        /// </summary>
        public void FrameAdvance(int _count)
        {
            curActionFrame += _count;
            currentFrame += _count;
        }
    }
}
