/*
 * Runs per-frame scripts for thrown-projectile attacks and for Bernard's attacks and AI routines;
 * each method is called once per update and switches on a frame counter. Action methods read
 * curActionFrame: frame 0 loads the attack's settings and takes facing from leftStickX, later
 * frames play cues and open and close hitActive, and a final frame sets currentAction back to 0.
 * Job methods read jobFrame instead and steer through leftStickX, velocity and currentInput. A job
 * ends by zeroing jobFrame and setting currentJob to 0, 100 or queuedJob. Fields such as
 * targetDistance, chargeTime and attackPosition carry values between the helpers and the jobs, and
 * WildBossCharge and WildBossFrame scale timing from player 0's Wild and bonus values.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        #region Combatant Step

        /// <summary>
        /// Rapid-throw action that spawns a stream of projectiles with gravity off. From frame 17
        /// it can loop back to its start while skillTimer is under 100, spending Wild and gaining
        /// POW on each loop.
        /// </summary>
        public void NinjaRapidToss()
        {
            // Even counts from 8 to 24 each spawn object type 15 at this object's position for its
            // team and index. This test runs before the jump block below, so it sees the count
            // before any advance.
            if (curActionFrame > 6 && curActionFrame % 2 == 0 && curActionFrame < 26)
            {
                
                Game1.GetNewObject(15, 0, position, team, index);
            }
            // Counts 13 and 20 are exempt from the jump. Any other even count below 30, with
            // currentFrame above 0, moves both counters ahead by two together, which keeps the
            // animation frame in step with the action frame. The switch then reads the new value:
            // a throw spawns at count 12, the counters become 14, and case 13 is not matched on
            // that call.
            if(!(curActionFrame == 13 || curActionFrame == 20)){

              if(curActionFrame % 2 == 0 && currentFrame > 0 && curActionFrame < 30)
              {
                  curActionFrame+=2;
                  currentFrame+=2;
              }
            }
            switch (curActionFrame)
            {
                // Setup frame: marks the object as acting, calls NewRegistry, clears hitConfirm
                // and the attack flags and turns gravity off. The stick sets facing only when it
                // is past a 0.05 dead zone either way, and velocity keeps 30% of its value, so the
                // throw nearly stops existing momentum.
                case 0:
                    currentAnimation = 147;
                    acting = true;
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
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    velocity *= .3f;
                    break;
                case 13:
                    Audio.PlayCue("arrowswish");
                    break;
                // Loop point: while skillTimer is below 100, both counters restart at 0 and the
                // cost grows with skillTimer. Example: skillTimer 50 gives c = 1.2, so Wild drops
                // by 3.2 and POW rises by 5.4 + 1.44 × 6.1 ≈ 14.18, and velocity keeps 90% on each
                // loop. The switch has already matched 17, so case 0's setup does not run again on
                // this call.
                case 17:
                    if (skillTimer < 100)
                    {
                        currentFrame = 0;
                        curActionFrame = 0;
                        float c = (float)skillTimer * .024f;
                        Wild -= 2 + c;
                        POW += 5.4f + (c*c*6.1f);
                        velocity *= .9f;
                    }
                    break;
                    
                // Gravity comes back from frame 20, so the object falls for the rest of the throw.
                case 20:
                    ignoreGravity = false;
                    break;
                    
                // End frame: clearing acting and setting currentAction to 0 releases the object
                // from this action.
                case 36:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                 break;
           }
        }

        /// <summary>
        /// Same sequence as NinjaRapidToss, with two differences: spawning starts at count 14, and
        /// the loop at frame 17 needs holdY held and Wild at 2 or more instead of a skillTimer
        /// check.
        /// </summary>
        public void NinjaRapidTossOLD()
        {
            if (curActionFrame > 13 && curActionFrame % 2 == 0 && curActionFrame < 26)
            {
                
                Game1.GetNewObject(15, 0, position, team, index);
            }
            if(!(curActionFrame == 13 || curActionFrame == 20)){

              if(curActionFrame % 2 == 0 && currentFrame > 0 && curActionFrame < 30)
              {
                  curActionFrame+=2;
                  currentFrame+=2;
              }
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 147;
                    acting = true;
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
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    velocity *= .3f;
                    break;
                case 13:
                    Audio.PlayCue("arrowswish");
                    break;
               
                case 17:
                    // Example: with Wild at 2.5 and skillTimer 0, c is 0 and Wild falls to 0.5.
                    // The next time frame 17 is reached, the gate fails because it needs 2.
                    if (holdY && Wild >=2)
                    {
                        currentFrame = 0;
                        curActionFrame = 0;
                        float c = (float)skillTimer * .024f;
                        Wild -= 2 + c;
                        POW += 5.4f + (c*c*6.1f);
                        velocity *= .9f;
                    }
                    break;


                case 20:
                    ignoreGravity = false;
                    break;

                case 36:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;
            }
        }

        /// <summary>
        /// Single-speed throw with no frame jumping. Every even count from 14 to 24 that is reached
        /// spawns object type 15, gravity comes back at 20, and the action ends at 36.
        /// </summary>
        public void NinjaSlowToss()
        {
            if (curActionFrame > 13 && curActionFrame % 2 == 0 && curActionFrame < 26)
            {
                
                Game1.GetNewObject(15, 0, position, team, index);
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 147;
                    acting = true;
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
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    velocity *= .3f;
                    break;
                case 13:
                    Audio.PlayCue("arrowswish");
                    break;
                case 20:
                    ignoreGravity = false;
                    break;
                case 36:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;


            }
        }


        /// <summary>
        /// On every call, whatever the frame, this sets acting and currentAction 341 and spawns one
        /// object type 15. Only case 0 applies setup, and case 23 ends the action.
        /// </summary>
        public void EagleToss()
        {
            acting = true;
            currentAction = 341;
            Game1.GetNewObject(15, 0, position, team, index);
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 125;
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
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    velocity *= .3f;
                    break;
                // Frame 1 plays a positional cue tied to this object's index, and frame 7 plays
                // the whoosh the same way.
                case 1:
                    Audio.Play3DCue("ninja2attack1", index);
                    break;
                case 7:
                    Audio.Play3DCue("arrowswish", index);
                    break;
                case 11:
                    ignoreGravity = false;
                    break;
                case 23:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;


            }
        }


        /// <summary>
        /// Spawning depends on AI. At 5 or more, object 70 spawns on every third frame below 13
        /// while holdX is set, and object 15 on odd frames from 1 to 13 while holdB is set. Below
        /// 5, object 15 spawns on every frame from 1 to 12 with no button checks.
        /// </summary>
        public void NinjaToss()
        {
            acting = true;
            currentAction = 68;
            
                if (AI > 4)
                {

                    // The multiples of three below 13 are 0, 3, 6, 9 and 12, so a throw gives at
                    // most five type-70 objects.
                    if (curActionFrame % 3 == 0 && holdX && curActionFrame < 13)
                    {
                        Game1.GetNewObject(70, 0, position, team, index);
                    }

                }
            
            // Frame 0 is excluded here, so the type-15 spawns in both branches start at frame 1.
            if (curActionFrame > 0)
            {


                if (AI < 5)
                {


                    if (curActionFrame < 13)
                    {
                        
                        Game1.GetNewObject(15, 0, position, team, index);
                    }

                }
                else if (curActionFrame % 2 == 1 && curActionFrame < 15 && holdB)
                {

                    Game1.GetNewObject(15, 0, position, team, index);

                }
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 125;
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
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    velocity *= .3f;
                    
                    break;
                // Frame 1 picks the voice cue by subType. 0 and 11 use the positional cue, 1, 4, 5
                // and 9 use a plain cue, and any other subType plays none.
                case 1:
                    if (subType == 0 || subType == 11)
                    {
                        Audio.Play3DCue("ninja2attack1", index);
                    }
                    if (subType == 1 || subType == 4 || subType == 5 || subType == 9)
                    {
                        
                        Audio.PlayCue("ninja1attack2");
                    }


                    break;
                case 7:
                    Audio.Play3DCue("arrowswish", index);
                    break;
                case 11:
                    ignoreGravity = false;
                    break;
                case 23:
                    canCancel = false;
                    acting = false;
                    currentAction = 0;
                    break;


            }
        }


        #endregion
        #region Bernard Step

        /// <summary>
        /// Bernard's lunging spin attack: 45 damage, 15 stun, attackPower (3, -6), active on frames
        /// 16 and 17. It becomes cancelable on any call after hitConfirm is set.
        /// </summary>
        public void BernardGuts()
        {
            acting = true;
            currentAction = 216;
            attackSound = 3;
            attackSpark = 1;
            hitQuantity = 1;
            if (hitConfirm)
            {
                canCancel = true;
            }
            // boxAdjuster is reassigned on every call. On frames 11 to 14, SparkTest runs for
            // types 154 and 112 on each call.
            boxAdjuster = new Vector2(50, 20);
            if (curActionFrame > 10 && curActionFrame < 15)
            {

                SparkTest(154, 5);
                SparkTest(112, 5);
            }
            switch (curActionFrame)
            {
                case 0:
                    spinAttack = true;
                    currentAnimation = 272;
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
                    // attackBounce is set false above and true here. The later assignment wins, so
                    // this attack bounces.
                    attackBounce = true;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower.X = 3;
                    attackPower.Y = -6;
                    ignoreFriction = true;
                    // Lunge direction follows the facing just chosen: +4 facing right, -4 facing
                    // left.
                    if (facingLeft)
                    {
                        velocity.X = -4;
                    }
                    else
                    {
                        velocity.X = 4;
                    }

                    attackDamage = 45;
                    break;
                // Only when AI is above 4 does frame 8 turn toward the target; at lower AI the
                // facing chosen at frame 0 holds.
                case 8:
                    if (AI >4)
                    {
                        FaceTarget();
                    }
                    break;
                case 12:
                    Audio.PlayCue("ruterattack2");
                    Audio.PlayCue("swingMid");
                    break;
                case 16:
                    hitActive = true;
                    break;
                case 18:
                    hitActive = false;
                    break;
                case 30:
                    ignoreGravity = false;
                    break;
                // End frame: ResetAttributes runs and curActionFrame is zeroed. acting is not
                // cleared in this method.
                case 36:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;


            }
        }

        /// <summary>
        /// Dashing spin attack: 40 damage, 22 stun, airborne with gravity off until frame 33,
        /// active on frames 18 to 22, ending at 40.
        /// </summary>
        public void BernardCruiser()
        {
            acting = true;
            currentAction = 215;
            attackSound = 3;
            attackSpark = 1;
            hitQuantity = 1;
            if (hitConfirm)
            {
                canCancel = true;
            }
            // Velocity loses 5% on every call, so the 7-unit dash set at frame 6 fades. Example:
            // ten calls later it is 7 × 0.95^10 ≈ 4.2.
            velocity *= .95f;
            boxAdjuster = new Vector2(30, 10);
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 271;
                    
                    attackStun = 22;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 7;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    spinAttack = true;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower.X = 3;
                    attackPower.Y = -6;
                    ignoreFriction = true;
                    
                    attackDamage = 40;
                    break;
                case 6:
                    if (facingLeft)
                    {
                        velocity.X = -7;
                    }
                    else
                    {
                        velocity.X = 7;
                    }

                    break;
                case 12:
                    Audio.PlayCue("ruterattack2");
                    Audio.PlayCue("swingMid");
                    break;
                case 18:
                    hitActive = true;
                    break;
                case 23:
                    hitActive = false;
                    break;
                case 33:
                    ignoreGravity = false;
                    break;
                case 40:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;


            }
        }


        /// <summary>
        /// Chargeable flying tackle. Holding B pauses it at frame 7, and from frame 8 the stick
        /// steers a fast flight. Holding B again at frame 22 replays active frames, so the hitbox
        /// stays out longer: 100 damage, 60 stun, straight-up attackPower of -14.
        /// </summary>
        public void BernardDuckHunting()
        {
            // Trail: each call past frame 7 spawns 30 minus curActionFrame copies of effect 112.
            // Frame 10 gives 20, frame 29 gives 1, and from 30 on there are none.
            if (curActionFrame > 7)
            {
                for (int i = curActionFrame; i < 30; i++)
                {
                    NewSpark(112);
                }
            }
            // Frames 8 to 27: each stick axis adds 0.85 per unit to speed. Then any nonzero
            // horizontal speed smaller than 15 in magnitude is raised to 15 with its own sign,
            // while exactly zero stays zero. NewImage(11) is called on each of these frames.
            if (curActionFrame < 28 && curActionFrame > 7)
            {
                velocity.X += leftStickX * .85f;
                velocity.Y += leftStickY * .85f;
                if (velocity.X > 0 && velocity.X < 15)
                {
                    velocity.X = 15;
                }
                if (velocity.X < 0 && velocity.X > -15)
                {
                    velocity.X = -15;
                }
                NewImage(11);
            }

            acting = true;
            currentAction = 214;
            attackSound = 3;
            attackSpark = 1;
            if (hitConfirm)
            {
                canCancel = true;
            }
            // On top of ignoreGravity, 0.01 is added to vertical speed on every call, a slight
            // downward drift.
            velocity.Y += .01f;
            if (curActionFrame > 14 && curActionFrame < 23)
            {
                // SparkTest for type 257 runs on frames 15 to 22, overlapping the hit window that
                // opens at 18.
                SparkTest(257, 1);
            }
            boxPusher.X = -velocity.X;
            boxPusher.Y = -20;
            switch (curActionFrame)
            {
                case 0:

                    currentAnimation = 270;
                    attackStun = 60;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 7;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    spinAttack = true;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower.X = 0;
                    attackPower.Y = -14;
                    ignoreFriction = true;
                    attackDamage = 100;
                    hitQuantity = 1;
                    break;
                // Charge hold: while holdB is true, both counters step back by one on every call,
                // so the action stays at frame 7 until the button is released.
                case 7:
                    if (holdB)
                    {
                        curActionFrame--;
                        currentFrame--;

                    }
                    break;
                // Launch frame: the switch runs after the steering block, so on this call speed
                // ends at exactly ±10. From frame 9 the 15-unit floor above takes over.
                case 8:
                    if (facingLeft)
                    {
                        velocity.X = -10;
                    }
                    else
                    {
                        velocity.X = 10;
                    }
                    break;
                case 12:
                    Audio.PlayCue("ruterattack2");
                    break;
                case 16:
                    Audio.PlayCue("swingMid");
                    Audio.PlayCue("chase");
                    break;
                case 18:
                    wisp = true;
                    hitActive = true;
                    break;
                // Holding B rewinds the counters to 20, inside the window opened at 18. wisp and
                // hitActive stay true until B is released and frame 23 is reached. NewSpark(131)
                // fires only when arial is false.
                case 22:
                    if (holdB)
                    {
                        curActionFrame -= 2;
                        currentFrame -= 2;
                    }
                    if (!arial)
                    {
                        NewSpark(131);
                    }
                    break;
                case 23:
                    wisp = false;
                    hitActive = false;
                    break;
                case 38:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;


            }
        }

        public void BernardWeakened()
        {
            acting = true;
            currentAction = 217;
            // canCancel is set true at the top of every call and frame 0 then sets it false. The
            // action is therefore cancelable on every call except the first.
            canCancel = true;
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 273;
                    attackStun = 60;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = false;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = false;
                    attackBounce = false;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }
                    ignoreFriction = false;
                    break;
            }
        }

        /// <summary>
        /// Heavy straight punch: 80 damage, 60 stun, 10-frame hit pause, attackPower (1, 8). It is
        /// active on frames 16 to 19, gravity returns at 40, and the action resets at 44.
        /// </summary>
        public void BernardHaymaker()
        {
            acting = true;
            currentAction = 213;
            attackSound = 3;
            attackSpark = 1;
            hitQuantity = 1;
            if (hitConfirm)
            {
                canCancel = true;
            }
            // Velocity loses 5% per call, so the 10-unit step set at frame 6 shrinks steadily:
            // after ten calls it is 10 × 0.95^10 ≈ 6.
            velocity *= .95f;
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 269;
                    attackStun = 60;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = false;
                    powerAttack = true;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = true;
                    attackBounce = true;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower *= 10;
                    attackPower.X = 1;
                    attackPower.Y = 8;
                    ignoreFriction = true;
                    attackDamage = 80;
                    break;
                case 6:
                    if (facingLeft)
                    {
                        velocity.X = -10;
                    }
                    else
                    {
                        velocity.X = 10;
                    }
                    break;
                case 8:
                    Audio.PlayCue("swingMid");
                    break;
                case 12:
                    Audio.PlayCue("ruterattack2");
                    break;
                case 16:
                    hitActive = true;
                    break;
                case 20:
                    hitActive = false;
                    break;
                case 40:
                    ignoreGravity = false;
                    break;
                case 44:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// Boss job: a jump toward the target that lands heavily. It writes input (2, 3) at frame
        /// 30, and at frame 75 hands off to job 100 with chargeTime recomputed.
        /// </summary>
        public void BernardJumpingHaymaker()
        {
            // Until jobFrame 38 the object faces its target and steers, adding 1.6 per stick unit
            // to horizontal speed on each call.
            if (jobFrame < 38)
            {
                FaceTarget();
                StickTarget();
                velocity.X += leftStickX * 1.6f;
            }
            // Effect 147 spawns three times per call on frames 0 to 2, and effect 149 once per
            // call up to frame 24.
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
            // Gravity is added here on every call. ignoreGravity and ignoreFriction are cleared on
            // every call, so the job always runs with both in effect.
            velocity.Y += gravity;
            ignoreGravity = false;
            ignoreFriction = false;
            switch (jobFrame)
            {
                case 0:
                    SparkTest(148, 5);
                    FaceTarget();
                    ignoreGravity = false;
                    break;
                case 4:
                    // The jump fires at frame 4 as a fixed upward speed of 16, which replaces
                    // whatever vertical speed the object had.
                    velocity.Y = -16;
                    break;
                // Landing wait: while arial is true, jobFrame steps back one so the job stays at
                // 29. The first call with arial false runs HeavyLanding.
                case 29:
                    if (arial)
                    {
                        jobFrame -= 1;
                    }
                    else
                    {
                        HeavyLanding();
                    }
                    break;
                // currentInput is written as an X, Y code pair, here (2, 3), as in the other jobs
                // in this file.
                case 30:
                    FaceTarget();
                    currentInput.X = 2;
                    currentInput.Y = 3;
                    break;
                // Recharge: chargeTime starts at 100 and WildBossCharge adds to it from player 0's
                // values. currentJob then becomes 100 and jobFrame restarts at 0.
                case 75:
                    chargeTime = 100;
                    WildBossCharge();
                    currentJob = 100;
                    jobFrame = 0;
                    break;

            }
        }

        
        /// <summary>
        /// Boss job: leap toward the arena edge on the far side from the target, land heavily at
        /// 45, then write input (2, 5) at 50 and end at 100.
        /// </summary>
        public void BernardShock()
        {
            if (jobFrame < 50)
            {
                FaceTarget();
                StickPosition();
            }
            // On every call the stick's X adds twice its value to horizontal speed, on top of the
            // StickPosition steering before frame 50.
            velocity.X += leftStickX * 2;
            
            if (jobFrame > 60 && jobFrame < 80)
            {
                StickTarget();
            }
            switch (jobFrame)
            {
                case 1:
                    currentInput.X = 9;
                    currentInput.Y = 8;

                    // Picks the edge opposite the target. A target right of the bounds' center
                    // sends attackPosition.X to currentBounds.X, otherwise to currentBounds.Right.
                    // StickPosition is called after that assignment, and the stick it leaves is
                    // multiplied by 20 and added to horizontal speed, with a fixed upward speed of
                    // 12.
                    if (Game1.GetActorPosition(attackTarget).X > Game1.currentBounds.Center.X)
                    {
                        attackPosition.X = Game1.currentBounds.X;
                    }
                    else
                    {
                        attackPosition.X = Game1.currentBounds.Right;
                    }
                    StickPosition();
                    velocity.X += leftStickX * 20;
                    velocity.Y = -12;
                    

                    break;
                // Same landing wait as the jumping haymaker: the job holds at 45 while airborne
                // and lands once arial is false.
                case 45:
                    if (arial)
                    {
                        jobFrame -= 1;
                    }
                    else
                    {
                        HeavyLanding();
                    }
                    break;

                case 50:
                    canCancel = true;
                    currentInput.X = 2;
                    currentInput.Y = 5;
                    FaceTarget();
                    break;

                // Frame 100 ends the job with chargeTime fixed at 100. WildBossCharge is not
                // called here.
                case 100:
                    chargeTime = 100;
                    currentJob = 0;
                    jobFrame = 0;
                    break;
            }

        }

        /// <summary>
        /// Boss job: a grounded slip toward the target, invincible for the first 30 frames, with
        /// two input pairs and a closing dash scaled by distance.
        /// </summary>
        public void BernardSlipStraight()
        {
            canCancel = true;

            StickTarget();
            velocity.X += leftStickX * .01f;
            velocity.X *= friction.X;
            // leftStickY is zeroed on every call, so only the horizontal stick reaches the motion.
            leftStickY = 0;

            if (jobFrame < 12)
            {
                holdDash = true;
                StickTarget();
            }
            // invincible is set on every call below 30 and cleared by case 30.
            if (jobFrame < 30)
            {
                invincible = true;
            }
            ignoreGravity = false;
            if (jobFrame > 28 && jobFrame < 40)
            {
                FaceTarget();
            }
            ignoreFriction = true;
            switch (jobFrame)
            {
                // Opening burst: after StickTarget and GetTargetDistance, horizontal speed gains 8
                // per stick unit and input (7, 6) is written.
                case 0:
                    canCancel = true;
                    StickTarget();
                    leftStickY = 0;
                    currentInput.X = 7;
                    currentInput.Y = 6;
                    GetTargetDistance();
                    velocity.X += leftStickX * 8;
                    break;
                case 18:
                    FaceTarget();
                    StickTarget();
                    velocity.X += leftStickX * 8;
                    currentInput.X = 3;
                    currentInput.Y = 5;
                    break;
                case 19:
                    FaceTarget();
                    StickTarget();
                    velocity.X += leftStickX * 8;
                    break;

                case 30:
                    invincible = false;
                    break;
                // Closing dash: the added speed is the stick times targetDistance, so a target 100
                // away with leftStickX at 1 adds 100. The job then ends with chargeTime 1000.
                case 65:
                    StickTarget();
                    leftStickY = 0;
                    currentInput.X = 7;
                    currentInput.Y = 6;
                    GetTargetDistance();
                    velocity.X += leftStickX * 1 * targetDistance;
                    jobFrame = 0;
                    currentJob = 0;
                    chargeTime = 1000;
                    break;

            }
        }
        public void BernardPop()
        {

        }

        public void BernardObjects()
        {

        }

        public void BernardComboStomp()
        {

        }

        public void BernardDynamicDuck()
        {

        }

        /// <summary>
        /// Dash job toward attackPosition that hands over to queuedJob when it arrives or times
        /// out.
        /// </summary>
        public void BernardPositionDash()
        {
            // Effect 112 spawns 18 minus jobFrame times: 18 at frame 0, 13 at frame 5, and none
            // from frame 18.
            for (int i = jobFrame; i < 18; i++)
            {
                NewSpark(112);
            }
            GetPositionDistance();
            StickPosition();
            // The stick from StickPosition is scaled by 1.6, and its Y sign is flipped.
            leftStickY *= -1.6f;
            leftStickX *= 1.6f;
            // Ends when within 20 units or past frame 40: it switches to queuedJob, jobFrame
            // restarts at 0 and velocity is zeroed. Otherwise holdDash stays set.
            if (targetDistance < 20 || jobFrame > 40)
            {
                currentJob = queuedJob;
                jobFrame = 0;
                velocity *= 0;
            }
            else
            {
                holdDash = true;
            }
            switch (jobFrame)
            {
                case 1:
                    currentInput.X = 5;
                    currentInput.Y = 6;
                    break;
            }
        }

        /// <summary>
        /// Chases attackTarget and hands over to queuedJob at under 220 units or past frame 80,
        /// keeping 30% of velocity. Until then it calls SeekTarget, normalizes storedVelocity to
        /// unit length and uses it as the stick, with Y negated.
        /// </summary>
        public void BernardTargetDash()
        {
            GetTargetDistance();
            if (targetDistance < 220 || jobFrame > 80)
            {
                currentJob = queuedJob;
                jobFrame = 0;
                velocity *= .3f;
            }
            else
            {

                for (int i = jobFrame; i < 18; i++)
                {
                    NewSpark(112);
                }
                SeekTarget();
                storedVelocity.Normalize();
                holdDash = true;
                leftStickX = storedVelocity.X * 1;
                leftStickY = -storedVelocity.Y * 1;
            }
            switch (jobFrame)
            {
                case 1:
                    currentInput.X = 5;
                    currentInput.Y = 6;
                    break;
            }
        }

        /// <summary>
        /// Rolling job: three input pairs 36 frames apart with FaceTarget on each, a jump from
        /// frame 124 to 190, a random side step at 195 and the end at 200.
        /// </summary>
        public void BernardRolling()
        {
            if (jobFrame < 45)
            {
                FaceTarget();
            }
            switch (jobFrame)
            {
                case 1:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 9;
                    break;
                case 36:
                    FaceTarget();
                    canCancel = true;
                    currentInput.X = 1;
                    currentInput.Y = 3;
                    break;
                case 72:
                    FaceTarget();
                    canCancel = true;
                    currentInput.X = 1;
                    currentInput.Y = 9;
                    break;
                case 108:
                    FaceTarget();
                    canCancel = true;
                    break;
                // Setting jobFrame to 190 skips frames 125 to 189.
                case 124:
                    jobFrame = 190;
                    break;
                case 195:
                    StickTarget();
                    // When the roll returns 1, the stick is mirrored, which reverses the
                    // horizontal direction StickTarget gave.
                    if (Rand.GetRandomInt(0, 2) == 1)
                    {
                        leftStickX *= -1;
                    }
                    leftStickY = 0;
                    currentInput.X = 7;
                    currentInput.Y = 6;
                    break;
                // chargeTime grows with difficulty: difficulty 2 gives 100 + 600 = 700.
                case 200:
                    chargeTime = 100 + (Game1.difficulty * 300);
                    currentJob = 0;
                    jobFrame = 0;
                    break;
            }
        }

        /// <summary>
        /// Three distance-scaled lunges at frames 1, 20 and 40, then input pairs every 20 frames
        /// from 60 and a final pair at 148. The job ends at 150.
        /// </summary>
        public void BernardBruiser()
        {
            canCancel = true;
            ignoreGravity = false;

            // After frame 60, a drift of 0.25 per stick unit toward the target is added on every
            // call.
            if (jobFrame > 60)
            {
                StickTarget();
                velocity.X += leftStickX * .25f;
            }
            switch (jobFrame)
            {

                // Horizontal speed gains stick × targetDistance: a target 150 away with leftStickX
                // at 1 adds 150 in one call.
                case 1:
                    StickTarget();
                    leftStickY = 0;
                    currentInput.X = 7;
                    currentInput.Y = 6;
                    GetTargetDistance();
                    velocity.X += leftStickX * targetDistance;
                    break;
                case 20:
                    StickTarget();
                    leftStickY = 0;
                    currentInput.X = 7;
                    currentInput.Y = 6;
                    GetTargetDistance();
                    velocity.X += leftStickX * targetDistance;
                    break;
                case 40:
                    StickTarget();
                    leftStickY = 0;
                    currentInput.X = 7;
                    currentInput.Y = 6;
                    GetTargetDistance();
                    velocity.X += leftStickX * targetDistance;
                    break;
                case 60:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 5;
                    break;
                case 80:
                    currentInput.X = 1;
                    currentInput.Y = 5;
                    break;
                case 100:
                    currentInput.X = 1;
                    currentInput.Y = 6;
                    break;
                case 120:
                    currentInput.X = 1;
                    currentInput.Y = 8;
                    break;
                case 148:
                    currentInput.X = 2;
                    currentInput.Y = 3;
                    StickTarget();
                    break;
                case 150:
                    jobFrame = 0;
                    currentJob = 0;
                    break;


            }
        }

        /// <summary>
        /// Horizontal speed gains stick × targetDistance on every call and is then multiplied by
        /// friction.X. targetDistance is not refreshed in this method, so it uses whatever value
        /// the field already holds.
        /// </summary>
        public void BernardAmazing()
        {
            canCancel = true;
            StickTarget();
            velocity.X += leftStickX * targetDistance;
            velocity.X *= friction.X;

            switch (jobFrame)
            {

                case 1:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 5;
                    break;
                case 20:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 5;
                    break;
                case 40:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 6;
                    break;
                case 60:
                    FaceTarget();
                    currentInput.X = 1;
                    currentInput.Y = 8;
                    break;
                case 88:
                    FaceTarget();
                    currentInput.X = 2;
                    currentInput.Y = 3;
                    StickTarget();
                    break;
                // Random side at 105 as in the rolling job, then the job idles until 165 ends it.
                case 105:
                    StickTarget();
                    if (Rand.GetRandomInt(0, 2) == 1)
                    {
                        leftStickX *= -1;
                    }
                    leftStickY = 0;
                    break;
                case 165:
                    currentJob = 0;
                    jobFrame = 0;
                    break;


            }
        }


        /// <summary>
        /// Fall-landing action: it holds at frame 3 while arial is true, lands with HeavyLanding at
        /// frame 4 and ends at 28. canCancel follows the same top-then-frame-0 pattern as the
        /// weakened action.
        /// </summary>
        public void BernardFallLanding()
        {
            acting = true;
            currentAction = 218;
            attackSound = 3;
            attackSpark = 3;
            hitQuantity = 1;
            canCancel = true;
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 278;
                    
                    attackStun = 30;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = false;
                    attackBounce = false;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower.X = 17;
                    attackPower.Y = 9;
                    ignoreFriction = false;
                    break;
                
                // Stepping both counters back by one while airborne keeps the action at frame 3
                // until arial clears.
                case 3:
                    if (arial)
                    {
                        curActionFrame--;
                        currentFrame--;
                    }
                    break;
                case 4:

                    HeavyLanding();
                    
                    break;

                case 28:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;


            }
        }

        /// <summary>
        /// Get-up action: a small hop of -5 at frame 12, ending at 48. canCancel is true on every
        /// call after the first.
        /// </summary>
        public void BernardGetup()
        {
            acting = true;
            currentAction = 219;
           
            
            canCancel = true;
           
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 279;

                    attackStun = 30;
                    NewRegistry();
                    hitConfirm = false;
                    hitPause = 10;
                    attackBounce = false;
                    attackSlam = false;
                    attackHoming = false;
                    highAttack = true;
                    powerAttack = false;
                    canCancel = false;
                    canCancel = false;
                    ignoreGravity = false;
                    attackBounce = false;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower.X = 17;
                    attackPower.Y = 9;
                    ignoreFriction = false;
                    break;

                case 12:
                    velocity.Y = -5;
                    break;

                case 48:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;


            }
        }

        /// <summary>
        /// Shared landing effect: CollisionEffect at the bottom of hitBox under this object's X,
        /// with 12 as its second argument, then the slam cue, SparkTest 131 and NewSpark 18.
        /// Several actions and jobs call it on their landing frame.
        /// </summary>
        public void HeavyLanding()
        {
            Game1.CollisionEffect(new Vector2(position.X, hitBox.Bottom), 12);
          
            Audio.PlayCue("slam");
            SparkTest(131, 10);
            NewSpark(18);
        }

        /// <summary>
        /// Stomp: 30 stun and attackPower (17, 9). The hitbox opens at frame 12 together with
        /// HeavyLanding, closes at 16, and the action resets at 40.
        /// </summary>
        public void BernardStomp()
        {
            acting = true;
            currentAction = 212;
            attackSound = 3;
            attackSpark = 3;
            hitQuantity = 1;
            if (hitConfirm)
            {
                canCancel = true;
            }
            switch (curActionFrame)
            {
                case 0:
                    currentAnimation = 268;
                    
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
                    ignoreGravity = false;
                    attackBounce = true;
                    if (leftStickX > .05f)
                    {
                        facingLeft = false;
                    }
                    if (leftStickX < -.05f)
                    {
                        facingLeft = true;
                    }

                    attackPower.X = 17;
                    attackPower.Y = 9;
                    ignoreFriction = false;
                    break;
                case 8:
                    Audio.PlayCue("swingMid");
                    break;
                case 12:
                    hitActive = true;
                    HeavyLanding();
                    break;
                case 16:
                    hitActive = false;
                    break;
                case 36:
                    ignoreGravity = false;
                    break;
                case 40:
                    currentAction = 0;
                    ResetAttributes();
                    curActionFrame = 0;
                    break;


            }
        }
        #endregion
        #region Single Step Decisions

        /// <summary>
        /// Returns true when this object's X is at or left of the target's X; a tie counts as left.
        /// </summary>
        public bool LeftOfTarget()
        {
            if (position.X > Game1.GetActorPosition(attackTarget).X)
            {

                return false;
            }
            return true;
        }



        /// <summary>
        /// Boss job: a 20-unit lunge away from the target at frame 1, a heavy landing at 36 and
        /// input (3, 6) at 38. Between frames 53 and 77 it holds B while the target is more than 80
        /// units away.
        /// </summary>
        public void BernardBlazing()
        {
            GetTargetDistance();
            if (jobFrame < 20)
            {
                FaceTarget();
            }
            if (jobFrame < 62)
            {
                StickTarget();
            }
            if (jobFrame > 52 && jobFrame < 78)
            {
                if (targetDistance > 80)
                {
                    holdB = true;
                }
            }
            switch (jobFrame)
            {
                case 1:
                    currentInput.X = 9;
                    currentInput.Y = 8;
                    if (LeftOfTarget())
                    {
                        // When LeftOfTarget is true, speed is -20, which moves left and away from
                        // a target on the right.
                        velocity.X = -20;
                    }
                    else
                    {
                        velocity.X = 20;
                    }
                    break;

                case 36:
                    // The landing effect plays when arial is false or stepDown is above 0.
                    if (!arial || stepDown > 0)
                    {
                        HeavyLanding();
                    }
                    break;
                case 38:
                    canCancel = true;
                    StickTarget();
                    FaceTarget();
                    currentInput.X = 3;
                    currentInput.Y = 6;
                    break;
                case 100:
                    FaceTarget();
                    break;
                // Ends by calling WildBossCharge on whatever chargeTime already holds; unlike
                // other jobs, no base value is set first.
                case 118:
                    FaceTarget();
                    WildBossCharge();
                    currentJob = 0;
                    jobFrame = 0;
                    break;
            }

        }

        public void BernardComboCross()
        {

        }

        /// <summary>
        /// Speeds up job timing by adding a tenth of player 0's Wild to jobFrame, truncated. Wild
        /// 25 adds 2, and anything below 10 adds 0.
        /// </summary>
        public void WildBossFrame()
        {
            jobFrame += ((int)(Game1.GetPlayerWild(0) * .1f));
        }
        /// <summary>
        /// Adds (int)(2 × Wild + 2 × bonus) for player 0 to chargeTime. Example: Wild 10 and bonus
        /// 5 add 30, so a base of 100 becomes 130.
        /// </summary>
        public void WildBossCharge()
        {
            chargeTime += ((int)(Game1.GetPlayerWild(0) * 2f + Game1.GetPlayerBonus(0) * 2f));
        }
        #endregion

    }
}
