/*
 * Runs the per-frame health, targeting and special-actor logic for game objects: health-threshold
 * breaks for bosses, AI charge build-up, hitbox placement, projectile flashing, scripted clone,
 * flame and hazard actions, and the tutorial state machine. CheckHealthThreshold must run after
 * health changes for the frame, because it computes oldPercentHealth and percentHealth that
 * HealthTrigger then compares against each boss's thresholds. HealthTrigger both detects a
 * crossing and rewrites health, so the boss routines depend on calling thresholds from highest to
 * lowest. The scripted actions are keyed on curActionFrame and assume it advances by one per
 * update elsewhere. UpdateBonus holds the clamps and regeneration that every AI gets each frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Aces_Wild_Proto;

namespace Aces_Wild_Proto
{
    partial class GameObject
    {
        //Sets who the AI attacks
        public void SetAttackTarget(int _target)
        {
            // Stores an actor index; -1 is treated by GetValidTarget as having no target.
            attackTarget = _target;
        }

        //If the Attack Target is no longer valid, change targets.
        public void GetValidTarget()
        {
            // Only living actors that are not type 26 and not on team 0 pick a new target; others
            // keep whatever index they hold.
            if (health > 0 && actorType != 26 && team != 0)
            {

                // A target of -1 is replaced as well, so an actor that lost its target asks Game1
                // for a fresh one each frame until it gets one.
                if (!Game1.ValidTarget(attackTarget, team, index) || attackTarget == -1)
                    attackTarget = Game1.GetAttackTarget();
            }

            // This check runs even for actors skipped above, so any actor left with -1 is pushed
            // back to job 0 with jobFrame -1.
            if (attackTarget == -1)
            {
                currentJob = 0;
                jobFrame = -1;
            }

        }

        //Keeps the object ethereal while ForcedEthereal counts down, pulling it toward the center of the bounds
        public void UpdateForcedEthereal()
        {
            // Values above 1 hold the object ethereal and add 2 units per call toward the center
            // of Game1.currentBounds, so the pull builds up over frames unless friction removes
            // it.
            if (forcedEthereal > 1)
            {
                ethereal = true;
                float pullSpeed = 2;
                Vector2 boundsCenter = new Vector2(Game1.currentBounds.Center.X, Game1.currentBounds.Center.Y);
                this.velocity += Vector2.Normalize(boundsCenter - this.position) * pullSpeed;
            }
            // Clears ethereal on the last counted frame only, so the flag is released once rather
            // than every idle frame.
            if (forcedEthereal == 1)
            {
                ethereal = false;
            }
            // A negative counter is reset to 0 and then decremented below, so an idle counter
            // settles at -1 after each call.
            if (forcedEthereal < 0)
            {
                forcedEthereal = 0;
            }

            forcedEthereal--;
        }

        //Projectiles look cool
        public void ProjectileFlash()
        {
            // No flash while in action 99, in hitstun, or while the hit is inactive, so only an
            // armed projectile blinks.
            if (currentAction == 99 || hitStun > 0 || !hitActive)
            {
                flash = new Color(0, 0, 0, 0);
            }
            else
            {
                // A five-frame cycle on objectTimer: remainder 0 is near-opaque white, 1 cyan, 2
                // red, and 3 and 4 fully transparent; for example timer 12 gives red.
                if (objectTimer % 5 == 0)
                {
                    flash = new Color(255, 255, 255, 240);
                }
                else
                {
                    if (objectTimer % 5 == 1)
                    {
                        flash = new Color(0, 255, 255, 210);
                    }
                    else
                    {
                        if (objectTimer % 5 == 2)
                        {
                            flash = new Color(255, 0, 0, 190);
                        }
                        else
                        {
                            flash = new Color(0, 0, 0, 0);
                        }
                    }
                }
            }
        }

        //Eagle Clone Movements
        public void EagleCloneDashAct()
        {
            // During frames 0 to 5 the clone is re-aimed each frame at its owner's target with
            // speed 20; from frame 6 it keeps its last velocity.
            if (curActionFrame < 6)
            {
                // GetActorTarget(owner) gives the owner's target index and GetActorPosition its
                // position, so the clone homes on what its owner attacks.
                velocity = Vector2.Normalize(Game1.GetActorPosition(Game1.GetActorTarget(owner)) - position)*20;            
            }

            // After frame 12 the clone blinks by toggling invisible on odd frames and friction is
            // switched back on, slowing it before it is removed at frame 21.
            if (curActionFrame > 12)
            {
                if (curActionFrame % 2 == 0)
                {
                    invisible = false;
                }
                else
                    invisible = true;

                ignoreFriction = false;
            }
            switch (curActionFrame)
            {
                ////////Start Up///////
                case 0:            
                    // Takes the owner's palette so the clone matches the actor that spawned it.
                    colorPal = Game1.GetActorColorPal(owner);
                    SparkTest(137, 16);
                    currentAnimation = 419;
                    ignoreGravity = true;
                    NewRegistry();
                    hitPause = 3;
                    // On frame 0 this runs after the aim above, so the first frame's vertical
                    // speed is cut to 20 percent; frames 1 to 5 re-aim at full speed.
                    velocity.Y = velocity.Y * .2f;

                    //Attack Descriptors          
                    attackPower.X = 5;
                    attackPower.Y = -12;
                    hitQuantity = 1;
                    attackStun = 20;
                    attackDamage = 5;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    FaceTarget();         
                    // The attack power ends this frame at (1, -7), as later assignments override
                    // the earlier ones.
                    attackPower.X = Math.Abs(velocity.X);
                    attackPower.Y = velocity.Y;
                    attackPower.X = 1;
                    attackPower.Y = -7;
                    attackSound = 5;
                    highAttack = false;
                    powerAttack = false;
                    hitActive = false;
                    canCancel = false;
                    hitConfirm = false;

                    // The clone is invincible, ethereal and frictionless so it passes through the
                    // arena and actors untouched until its hit becomes active at frame 8.
                    spinAttack = false;

                    //Projectile Settings
                    invincible = true;
                    invisible = false;
                    ethereal = true;
                    wisp = true;
                    ignoreFriction = true;

                    break;

                // The hit turns on at frame 8, after the homing phase has ended, and stays active
                // until Death at frame 21.
                case 8:
                    hitActive = true;
                    break;

                case 21:
                    Death();
                    break;

            }
        }        
        /// <summary>
        /// A slower clone attack: it homes on the owner's target for 18 frames, arms its hit at
        /// frame 24 and is removed at frame 60.
        /// </summary>
        public void EagleCloneTurnAct()
        {
            //Cool Momentum that acts like a projectile speed to victory script
            if (curActionFrame < 18)
            {
                FaceTarget();
                // Adding the aimed vector minus the current velocity sets velocity to exactly the
                // aimed vector of length 20 each frame.
                velocity += (Vector2.Normalize(Game1.GetActorPosition(Game1.GetActorTarget(owner)) - position) * 20) - velocity;
            }
             
            switch (curActionFrame)
            {
                ////////Start Up///////
                case 0:
                    colorPal = Game1.GetActorColorPal(owner);
                    SparkTest(137, 16);
                    currentAnimation = 133;
                    ignoreGravity = true;
                    NewRegistry();
                    hitPause = 3;
                    velocity.Y = velocity.Y * .2f;

                    //Attack Descriptors          
                    attackPower.X = 5;
                    attackPower.Y = -12;
                    hitQuantity = 1;
                    attackStun = 20;
                    attackDamage = 5;
                    attackBounce = true;
                    attackSlam = false;
                    attackHoming = false;
                    FaceTarget();
                    attackPower.X = 15;
                    attackPower.Y = -15;
                    attackSound = 6;
                    highAttack = false;
                    powerAttack = true;
                    hitActive = false;
                    canCancel = false;
                    hitConfirm = false;

                    spinAttack = false;

                    //Projectile Settings
                    invincible = true;
                    invisible = false;
                    ethereal = true;
                    wisp = true;
                    ignoreFriction = true;
                    // Overrides the aimed vertical speed on frame 0 only with an upward kick of
                    // -16; from frame 1 the homing above replaces it.
                    velocity.Y = -16;
                    break;

                // Between frames 18 and 23 the clone keeps its last homing velocity with no
                // friction or gravity, then becomes harmful at 24.
                case 24:
                    hitActive = true;
                    break;

                case 60:
                    Death();
                    break;
            }
        }

        //Places the Hitbox from the current animation frame
        public void UpdateHitbox()
        {
            // Type 80 keeps whatever hitBox and attackBox it already has.
            if (actorType == 80)
                return;

            if (actorType != 26)
            {
                // Uses the first hitbox of the current animation frame; the frame data is assumed
                // to hold at least one box.
                var frameBox = animations[currentAnimation].frames[currentFrame].hitBoxes[0].hitBox;

                // Mirrors the box about position.X: with position 100, box X 10, width 20 and
                // scale 1, facing left gives 110 to 130 and facing right gives 70 to 90.
                if (facingLeft)
                    hitBox.X = (int)position.X + (int)(frameBox.X * scale.X);
                else
                    hitBox.X = (int)position.X - (int)(frameBox.X * scale.X) - (int)(frameBox.Width * scale.X);

                hitBox.Y = (int)position.Y + (int)(frameBox.Y * scale.Y);
                hitBox.Width = (int)(frameBox.Width * scale.X);
                hitBox.Height = (int)(frameBox.Height * scale.Y);
            }
            else
            {
                // Type 26 keeps its current width and height and only centers the box on position
                // plus hitOffset, using the source rectangle size as the centering span.
                hitBox.X = (int)(position.X + hitOffset.X - sourceRect.Width / 2);
                hitBox.Y = (int)(position.Y + hitOffset.Y - sourceRect.Height / 2);
            }

            //Projectiles attack with a slightly bigger box
            if (projectiled)
            {
                // Inflate grows the box 9 pixels on every side, so the attack box is 18 pixels
                // wider and taller than the hitbox.
                attackBox = hitBox;
                attackBox.Inflate(9, 9);
            }
        }

        //Restarts the current action
        public void ResetAction()
        {
            // Restarting at 0 makes the action scripts above rerun their frame 0 setup on the next
            // update.
            curActionFrame = 0;
        }

        //Builds up charge until the AI picks an attack
        public void UpdateCharge()
        {
            // Charge only builds while the AI has no job, is not in hitstun and is alive.
            if (currentJob == 0 && hitStun < 1 && health > 0)
            {
                //Lower health charges faster
                chargeTime += speed + (15 - health / maxHealth * 15) + Game1.currentZone;

                if (Game1.influenceCharge == 1)
                    chargeTime += Game1.KOChargeInfluence;

                // The player's charge influence lowers the bar, and reaching it resets charge to 0
                // before GetAttack picks the next attack.
                if (chargeTime >= chargeMax - Game1.GetPlayerChargeInfluence())
                {
                    chargeTime = 0;
                    GetAttack();
                }
            }
        }

        /// <summary>
        /// Keeps a flame hazard permanently invincible, on team 2 and facing left, and rearms its
        /// hit every four frames so it can strike repeatedly.
        /// </summary>
        public void FlameUpdate()
        {
            invincible = true;
            forcedInvincible = 10;
            invisible = false;
            team = 2;
            ethereal = true;   
            facingLeft = true;
            // When the frame counter passes 3 it is reset to 0 with a new hit registry, so the
            // same target can be struck again on each cycle.
            if (curActionFrame > 3)
            {
                NewRegistry();
                curActionFrame = 0;
                hitQuantity = 1;
                attackBox = hitBox;
                boxAdjuster.X = 10;
                boxAdjuster.Y = 10;
                hitActive = true;
                powerAttack = true;
                attackDamage = 50;
                variaSmash = true;
                attackPower.X = 13;
                // The division is on integer literals and gives -5.
                attackPower.Y = -750 / 150;
                spinAttack = true;
                highAttack = false;
                invincible = true;
                attackSpark = 1;
                attackSound = 3;
                attackStun = 25;
                FaceTarget();
                cantDodge = true;
                hitPause = 1;
            }
            // Frames 0 and 1 of each cycle, including the reset frame just above, hide the flame.
            if (curActionFrame < 2)
            {
                invisible = true;
                hitQuantity = 1;
            }
        }

        //Boss 1
        public void RexBossUpdate()
        {

            // Thresholds are checked from highest to lowest; since HealthTrigger leaves health
            // just under the crossed threshold, a single big hit triggers only the first one
            // crossed in a frame.
            if (HealthTrigger(.8f))
            {
                // Each break calls GetNewObject with actor type 55 at the boss's own position,
                // team and index.
                int type1 = Game1.GetNewObject(55, 1, position, team, index, 0, 0, 5, -1);
                Poof();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(176);

            }
            if (HealthTrigger(.6f))
            {
                Poof();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(176);
                // Places a further GetNewObject call at a random point inside the current bounds,
                // with extra arguments 98 and 173.
                int mortar1 = Game1.GetNewObject(55, 1, Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top,Game1.currentBounds.Bottom), team, index, 98, 173, 5, -1);
                // Higher difficulties add another spawn at the boss position on the 60 and 50
                // percent breaks.
                if (Game1.difficulty > 1)
                {
                    int type1 = Game1.GetNewObject(55,1,position,team,index,0,0,5,-1);
                }
            }
            if (HealthTrigger(.5f))
            {
                Poof();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(176);
                if (Game1.difficulty > 1)
                {
                    int type1 = Game1.GetNewObject(55, 1, position, team, index, 0, 0, 5, -1);
                }
            }
            if (HealthTrigger(.3f))
            {
                int type1 = Game1.GetNewObject(55, 1, position, team, index, 0, 0, 5, -1);
                Poof();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(176);
            }

            // The 20 percent break forces job 179 instead of 176 and spawns nothing.
            if (HealthTrigger(.2f))
            {
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(179);

            }

            // The last break at 10 percent makes three GetNewObject calls at the boss position.
            if (HealthTrigger(.1f))
            {
                int type1 = Game1.GetNewObject(55, 1, position, team, index, 0, 0, 5, -1);
                int type2 = Game1.GetNewObject(55, 1, position, team, index, 0, 0, 5, -1);

                int type3 = Game1.GetNewObject(55, 1, position, team, index, 0, 0, 5, -1);

                Poof();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(176);

            }

        }
        

        //Boss 2
        public void RenaBossUpdate2()
        {
            // Single break at half health that speeds this variant up by 10.
            if (HealthTrigger(.5f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(121); //Angry
                speed += 10;
            }
        }
        public void RenaBossUpdate()
        {
            // Each of the three breaks adds 4 to speed and advances stage, so stage grows by one
            // per break.
            if (HealthTrigger(.75f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(121); //Angry
                speed += 4;
                stage++;
            }
            if (HealthTrigger(.5f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(121); //Angry
                speed += 4;
                stage++;
            }
            if (HealthTrigger(.15f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(121); //Angry
                speed += 4;
                stage++;
            }
        }

        //Joan
        public void JoanBossUpdate()
        {
            // Keeps the boss inside the bounds only when not in hitstun.
            if (hitStun < 1)
                StayInBounds2(1.1f);          

            if (HealthTrigger(.75f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(134); //Slide 
                stage++;
                // For example on difficulty 2 each break adds 28 to speed.
                speed += 12 + 8 * Game1.difficulty;
            }
            if (HealthTrigger(.55f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(135); //Leap

                stage++;
                // Set after ForceJob so the leap is followed by job 147.
                queuedJob = 147;
                speed += 12 + 8 * Game1.difficulty;

            }
            if (HealthTrigger(.25f))
            {
                KOEffect();
                forcedInvincible = 60;
                chargeTime = 0;
                ForceJob(140);

                queuedJob = 146;
                // The target point sits on the right edge of the current bounds at the arena's
                // vertical center.
                attackPosition = new Vector2(Game1.currentBounds.Right, Game1.arenaBounds.Center.Y);
                speed += 12 + 8 * Game1.difficulty;
            }

        }

        //Barkley
        public void BarkleyBossUpdate1()
        {
            // Called every frame, so the boss is held inside the bounds throughout the fight.
            StayInBounds();            

            
            if (HealthTrigger(.65f))
            {
                KOEffect();
                // On the ship2 map each break raises a map event trigger (5, 6 and 7 in turn)
                // instead of spawning; elsewhere it spawns one, two and then three type 25 enemies
                // at the boss position.
                if (Game1.GetMapPath() == "ship2")
                    Aces_Wild_Proto.map.Map.eventTriggers[5] = true;
                else
                    Game1.SpawnEnemy(25, 5, 96, position, eventOrigin);
                forcedInvincible = 60;
                ForceJob(95);
            }
            if (HealthTrigger(.4f))
            {
                KOEffect();
                if (Game1.GetMapPath() == "ship2")
                    Aces_Wild_Proto.map.Map.eventTriggers[6] = true;
                else
                {
                    Game1.SpawnEnemy(25, 5, 96, position, eventOrigin);
                    Game1.SpawnEnemy(25, 5, 96, position, eventOrigin);
                }
                
                forcedInvincible = 60;
                ForceJob(95);
            }
            if (HealthTrigger(.15f))
            {
                KOEffect();
                if (Game1.GetMapPath() == "ship2")
                    Aces_Wild_Proto.map.Map.eventTriggers[7] = true;
                else
                {
                    Game1.SpawnEnemy(25, 5, 96, position, eventOrigin);
                    Game1.SpawnEnemy(25, 5, 96, position, eventOrigin);
                    Game1.SpawnEnemy(25, 5, 96, position, eventOrigin);
                }
                
                forcedInvincible = 60;
                ForceJob(95);
            }

        }
        
        //Ruter
        public void LeslieBossUpdate2()
        {
            // Single break at 45 percent that advances stage and raises map event trigger 5.
            if (HealthTrigger(.45f))
            {
                KOEffect();
                forcedInvincible = 60;
                ForceJob(104);
                stage++;
                Aces_Wild_Proto.map.Map.eventTriggers[5] = true;
                // jobStep is zeroed after ForceJob so the forced job 104 starts at its first step.
                jobStep = 0;
            }
        }
        public void LeslieBossUpdate1()
        {
                if (HealthTrigger(.75f))
                {
                    KOEffect();
                    forcedInvincible = 60;
                    ForceJob(104);
                    stage++;
                    Aces_Wild_Proto.map.Map.eventTriggers[5] = true;
                    jobStep = 0;
                }
                if (HealthTrigger(.45f))
                {
                    KOEffect();
                    forcedInvincible = 60;
                    ForceJob(104);
                    stage++;
                    Aces_Wild_Proto.map.Map.eventTriggers[5] = true;
                    jobStep = 0;
                }
                // The difficulty check comes first, so on lower difficulties HealthTrigger is
                // never evaluated and health is not held at the 20 percent mark.
                if (Game1.difficulty > 1 && HealthTrigger(.2f))
                {
                    KOEffect();
                    forcedInvincible = 60;
                    ForceJob(104);
                    stage++;
                    Aces_Wild_Proto.map.Map.eventTriggers[5] = true;
                    jobStep = 0;
                }
        }
        
        //When a health threshold is reached
        public void CheckHealthThreshold()
        {
            //Health Threshold Calculator
            oldPercentHealth = oldHealth / maxHealth;
            // Both ratios must be set here before any boss routine runs, because HealthTrigger
            // compares them to detect a crossing.
            percentHealth = health / maxHealth;

            //Boss Updates when their stage level is reached
            if (actorType == 55 && subType == 0)
            {
                RexBossUpdate();
            }

            if (actorType == 29 && subType == 0)
            {
                RenaBossUpdate();
            }

            if (actorType == 29 && subType == 1)
            {
                RenaBossUpdate2();
            }

            if (actorType == 25 && subType == 0)
            {
                BarkleyBossUpdate1();
            }

            if (actorType == 40 && subType == 0)
            {
                LeslieBossUpdate1();
            }

            if (actorType == 40 && subType == 1)
            {
                LeslieBossUpdate2();
            }

            if (actorType == 41 && subType == 0)
            {
                CyboBossUpdate();
            }

            if (actorType == 49 && subType == 0)
            {
                JoanBossUpdate();
            }

            if (actorType == 2 && subType == 0)
            {
                SamsonBossUpdate();
            }

           
        }

        //Health Stage Action
        public void StandardHealthStageResponse()
        {
            // Common reaction to a health break: a KO effect, 40 frames of forced invincibility
            // and an immediate new attack.
            KOEffect();
            forcedInvincible = 40;
            
            GetAttack();               
        }

        //Standard Enemy Health Threshold Counts
        public void HealthStageUpdate()
        {
            // healthStage gives the number of breaks: 1 breaks at half health, 2 at two thirds and
            // one third, 3 at three quarters, half and a quarter; any other value has none.
            switch (healthStage)
            {
                case 1:
                    if (HealthTrigger(.5f))
                    {
                        StandardHealthStageResponse();
                    }
                    break;
                case 2:
                    if (HealthTrigger(.666f))
                    {
                        StandardHealthStageResponse();
                    }
                    if (HealthTrigger(.333f))
                    {
                        StandardHealthStageResponse();

                    }
                    break;
                case 3:
                    // The first break of stage 3 only sets angry and invincibility, without
                    // forcing a new attack.
                    if (HealthTrigger(.75f))
                    {
                        KOEffect();
                        forcedInvincible = 60;
                        angry = true;
                    }
                    if (HealthTrigger(.5f))
                    {
                        StandardHealthStageResponse();

                    }
                    if (HealthTrigger(.25f))
                    {
                        StandardHealthStageResponse();

                    }
                    break;
                default:
                    break;
                    
            }
        }

        //Player won quips
        public void WinQuip()
        {
            // Plays the voice cue for the actor types that have one; other types stay silent.
            switch (actorType)
            {
                case 2:
                    Audio.PlayCue("genewin");
                    break;
                case 29:
                    Audio.PlayCue("renawin");
                    break;
                case 40:
                    Audio.PlayCue("ruterwin");
                    break;
                case 49:
                    Audio.PlayCue("joanwin");
                    break;
                case 55:
                    Audio.PlayCue("rexwin");
                    break;
                default:
                    break;
            }
        }
        public void HazardAct()
        {
            // Wraps the counter back to 1 so the modulo rearm below keeps working and frame 0
            // setup never repeats.
            if (curActionFrame > 1000)
            {
                curActionFrame = 1;
            }
            // After landing a hit the cycle restarts at 1, so the next rearm comes ten frames
            // after the hit.
            if (hitConfirm)
            {
                hitConfirm = false;
                curActionFrame = 1;
            }
            // Every tenth frame opens a new hit registry, letting the hazard strike the same
            // target again.
            if (curActionFrame % 10 == 0)
            {
                NewRegistry();
                hitQuantity = 1;
                hitActive = true;
            }
            switch (curActionFrame)
            {

                case 0:

                    attackSpark = 1;
                    currentAnimation = 63;
                    invisible = true;
                    ignoreFriction = true;
                    ignoreGravity = true;
                    powerAttack = true;
                    spinAttack = true;                    
                    attackPower.Y = 0;
                    attackPower.X = 16;
                    attackStun = 20;
                    attackDamage = 40;                    
                    NewRegistry();
                    // The second registry below sets hitQuantity back to 1, which is the value
                    // that stays.
                    hitQuantity = 100;
                    hitPause = 0;
                    hitActive = true;
                    attackSound = 3;


                    NewRegistry();
                    hitQuantity = 1;
                    hitActive = true;
                    // On team 11 the hazard keeps its damage but carries almost no stun and no
                    // push.
                    if (team == 11)
                    {
                        attackStun = 1;
                        attackPower.X = 0;
                        attackPower.Y = 0;
                        attackBounce = false;
                        powerAttack = false;
                    }
                    variaSmash = true;
                    ignoreCamera = true;
                    makeProjectile = true;
                    cantDodge = true;

                    // Very small draw depth value for the hazard.
                    zLayer = .01f;

                    hazard = true;
                    ignoreHazards = true;
                    invincible = true;

                    wisp = true;
                    ethereal = true;

                    break;
                case 1:
                    break;
                default:
                    break;
            }
        }
        //Player Gets Health Quips
        public void HealthQuip()
        {
            // Called from HealthTrigger on each break, with the same actor-type to cue mapping as
            // WinQuip.
            switch (actorType)
            {
                case 2:
                    Audio.PlayCue("genehp");
                    break;
                case 29:
                    Audio.PlayCue("renahp");
                    break;
                case 40:
                    Audio.PlayCue("ruterhp");
                    break;
                case 49:
                    Audio.PlayCue("joanhp");
                    break;
                case 55:
                    Audio.PlayCue("rexhp");
                    break;
            }
        }
        //Whether or not the Character has crossed a certain health threshold
        public bool HealthTrigger(float _threshold)
        {
            // Fires only on the frame the ratio drops from at or above the threshold to below it.
            if (oldPercentHealth >= _threshold && percentHealth < _threshold)
            {
                hitStun = 0;
                currentAction = (int)GameObject.Action.Null;
                curActionFrame = -1;
                canCancel = true;
                // Replaces health with just under the threshold: maxHealth 200 at 0.5 gives 99, so
                // damage past the mark is discarded and even a lethal blow leaves the actor alive.
                health = (maxHealth * _threshold) - 1;
                oldHealth = health;
                // Resyncing both ratios makes the old ratio sit below this threshold, so it cannot
                // fire again, and lower thresholds checked in the same frame stay uncrossed.
                oldPercentHealth = oldHealth / maxHealth;
                percentHealth = health / maxHealth;
                // Each break also restores armor to full.
                armorHealth = armorHealthMax;
                // Type 40 stays silent until stage reaches 1; its routines raise stage only after
                // the trigger returns.
                if (actorType != 40 || stage >= 1)
                    HealthQuip();
                // Type 55 gets a 15 frame global pause, all others 32.
                if (actorType == 55)
                {
                    Game1.hitPause = 15;
                }
                else
                {
                    Game1.hitPause = 32;
                }
                return true;
            }
            return false;
        }
        //Whether or not the Character has crossed a stage health threshold, but can't be defeated  by it, thus a reversal
        public bool ReversalTrigger(float _threshold)
        {
            // Same crossing test as HealthTrigger, but health is kept as it is and only raised to
            // 1 when the hit would have reached 0 or below.
            if (oldPercentHealth >= _threshold && percentHealth < _threshold)
            {
                hitStun = 0;
                currentAction = (int)GameObject.Action.Null;
                curActionFrame = -1;
                canCancel = true;

                if (health <= 0)
                    health = 1;

                oldHealth = health;
                oldPercentHealth = oldHealth / maxHealth;
                percentHealth = health / maxHealth;
                
                return true;
            }
            return false;
        }
        //Flashes multi color, used in an update though
        public void FlashMulti(Color _color, Vector4 _rate, int _speed, int _speedOffset)
        {
            // Applies the flash once per period: speed 4 with offset 1 fires at timer values 1, 5,
            // 9 and so on.
            if (objectTimer % _speed == _speedOffset)
            {
                Flash(_color, _rate);
            }
        }

        //Changes Colors, used in updates
        public void Flash(Color _color, Vector4 _rate)
        {
            flash = _color;
            flashRate = _rate;
        }

        //Certain global logic that should always happen every frame of every AI
        public void UpdateBonus()
        {
            //Only The AI Part
            if (AI > 4)
            {
                // Only AI values above 4 that are independent build charge here.
                if(independent)
                    UpdateCharge();

            }

                //every attack AI

                //Dodge Dissuading Doesn't Dissipate During Drivebys
                if (currentAction != (int)Action.DriveBy)
                {
                    // Dodge decay drops by 1 per frame, but only by 0.01 during a DriveBy, then is
                    // floored at 0.
                    dodgeDecay--;
                }
                else
                {
                    dodgeDecay -= .01f;
                }

                if (dodgeDecay < 0)
                    dodgeDecay = 0;

                // A landed hit refills dashes, jumps and dodges to their maxima at once.
                if (hitConfirm)
                {
                    dashes = dashMax;
                    jumps = jumpMax;
                    dodges = dodgeMax;
                }
            // Health, Wild and armor are clamped each frame so values pushed out of range
            // elsewhere are pulled back.
            if(health > maxHealth)
            {
                health = maxHealth;
            }

            //WILD managing

            if (Wild <= 0)
                Wild = 0;
            if (Wild > 100)
                Wild = 100;

            //Armor is glitching
            if (armorHealth > armorHealthMax)
            {
                armorHealth = armorHealthMax;
            }

            // An armor value of exactly -1 is refilled to the maximum.
            if (armorHealth == -1)
                armorHealth = armorHealthMax;

            //Update Dodges
            dodges++;
            // Dodges, dashes and jumps each regain one unit per frame up to their maximum.
            if (dodges > dodgeMax)
                dodges = dodgeMax;
            

            //Update Dashes
            dashes++;
            if (dashes > dashMax)
                dashes = dashMax;

            //Update Jumps
            jumps++;
            if (jumps > jumpMax)
                jumps = jumpMax;

        }

        //The tutorial is annoying and requires my own specific manager unlike every other mode in the game thanks to not using registries
        public void UpdateTutorial()
        {

            #region Tutorial Text Logic
            #region Tutorial Text Logic
            // Even tutorial values show the text for a step and then advance to the next odd
            // value, so each text box is created once.
            if (Game1.tutorial % 2 == 0)
            {
                switch (Game1.tutorial)
                {
                    case 0:
                        Game1.InitializeTextBox(new string[] { "Press the Jump Button to leap", "into the Air.", 
                            "Hold the button to Jump higher.", "You can jump off of Walls", "and in the Air.",
                            "", "Perform a Jump!" }, tutorialTextPosition); break;

                    
                    case 2:
                        Game1.InitializeTextBox(new string[] { "Press the Dash Button and any direction", 
                            "to Dash.", "Holding no direction is a homing Dash.", "",
                                "Jumping, Dashing and Dodging require a", "moment to be used again.", "You can use them immediately after", 
                                "Hitting an Enemy, Getting Hit or", "Successfully Dodging.", "",
                            "Perform a Dash!"}, tutorialTextPosition); break;
                        case 4:
                            Game1.InitializeTextBox(new string[] { "Mash Rapid Button and Hold Any Direction", "to do a Rapid Combo.",
                                "", "Attack the dummy with a full Rapid Combo!"}, tutorialTextPosition); break;
                    case 6:
                        Game1.InitializeTextBox(new string[] { "Striking enemies with a Rapid Combo","builds your Wild Meter.",
                            "", "The Wild Meter increases the damage you", "deal and receive.",
                            "", "Attack the dummy until you", "have a bit of Wild!"}, tutorialTextPosition);
                        break;
                    case 8:
                        Game1.InitializeTextBox(new string[] { "Hold Any Direction or None and", "Press Crash to do a Crash Attack.",
                            "", "These are very strong and use", "a bit of Wild.", "You can also knock enemies into eachother.",
                            "", "Strike the dummy with a",
                            "Crash Attack!" }, tutorialTextPosition);
                        break;
                    case 10:
                        Game1.InitializeTextBox(new string[] { "You can Charge Crash Attacks", "by pressing and holding the Crash Button",
                            "", "This uses up Wild and is", "extremely powerful!","",
                            "Strike the dummy with a",
                            "Charged Crash Attack!" }, tutorialTextPosition);
                        break;
                    case 12:
                        stage = 1;
                        // Resets the counters the next odd step checks, so progress from earlier
                        // steps cannot pass it.
                        dodgeCount = 0; //Dodge Counter
                        Game1.InitializeTextBox(new string[] { "Press the Dodge Button", "to Dodge enemy attacks.",
                            "", "The best Dodges pass through",
                            "the attack.", "",
                            "Dodge the Dummy's attacks!" }, tutorialTextPosition);
                        break;
                    case 14:
                        stage = 1;
                        dodgeCount = 0; //Dodge Counter
                        counterCount = 0; //Counter Counter
                        Game1.InitializeTextBox(new string[] { "Press and Hold The Dodge Button",
                            "then Press Rapid or Crash while", "Dodging an enemy attack.", "", "This is a Wild Counter.",
                            "", "Perform a Wild Counter!" }, tutorialTextPosition);
                        break;
                    case 16:
                        stage = 0;
                        dodgeCount = 0; //Dodge Counter
                        counterCount = 0; //Counter Counter
                        panicCount = 0; //Panic Counter
                        Game1.InitializeTextBox(new string[] { "Press the Panic Button",
                            "to Panic.", "", "This can be used when your Wild reaches", 
                                "the Panic threshold.", "", "Panicking uses all your Wild",
                            "and restores health.", "Use it when the game gets too crazy.", 
                            "", "Perform a Panic!" }, tutorialTextPosition);
                        break;
                    case 18:
                        stage = 0;
                        // Zeroes the timer that step 19 waits on.
                        objectTimer = 0; //Time for Score!!!!
                        Game1.InitializeTextBox(new string[] { "Above your health and wild meter",
                            "is your Score and Rank.",
                            "", "Rank is an indicator of how well",
                            "you're playing. It will give you more", "points, make enemies stronger and",
                            "build your Wild Faster.", "",
                            "Getting hit and Panicking lowers your Rank.", "",
                            "Charged attacks raise it quickly", "",
                            "Getting KOed will penalize future scoring." }, tutorialTextPosition); break;
                        
                    case 20:
                        stage = 3;
                        // The final dummy gets 300 health at full.
                        maxHealth = 300;
                        health = maxHealth;
                        Game1.InitializeTextBox(new string[] { "Defeat the Dummy to", "complete the Tutorial!" }, tutorialTextPosition);
                        break;

                    default:
                        break;
                }

                // Even values without a case still advance, so the state always moves to the odd
                // value after.
                Game1.tutorial++;
                return;
            }

            #endregion
            #region Tutorial Text Timer
            // Odd values wait for the player's action (via attackTarget) or the dummy's own state
            // to meet the step's goal, then move to the next even value; 21 has no case, so the
            // tutorial stays there.
            if (Game1.tutorial % 2 == 1)
                switch (Game1.tutorial)
                {
                    case 1:
                        // Either a jump or an air dash by the targeted player counts.
                        if (Game1.GetActorAction(attackTarget) == (int)Action.Jump || Game1.GetActorAction(attackTarget) == (int)Action.Airdash)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 3:
                        //Dash
                        if (Game1.GetActorAction(attackTarget) == (int)Action.Dash || Game1.GetActorAction(attackTarget) == (int)Action.AirStep || Game1.GetActorAction(attackTarget) == (int)Action.DashTrack)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 5:
                        //Release Combo Attack
                        if (hitStun > 0 && comboHits > 6)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 7:
                        //Gain some Wild
                        if (Game1.GetActorWild(attackTarget) > 40 )
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 9:
                        //Hit with Crash Attacks
                        if (hitStun > 0 && smashed && attackerAttack != (int)Action.Thrust && attackerAttack != (int)Action.FireDash && attackerAttack != (int)Action.BattleMode)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 11:
                        //Charged Attack is Valid if the WILD bonus is post expiration
                        if (hitStun > 0 && Game1.GetActorPOW(attackTarget) > 30)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 13:
                        //Dodge Part 1
                        if (dodgeCount > 0)
                        {
                            // The first dodge moves stage from 1 to 2 with a cue; a second dodge
                            // completes the step.
                            if (stage == 1)
                            {
                                stage = 2;
                                Audio.PlayCue("cursor2");
                            }
                            //Dodge Part 2
                            if (dodgeCount > 1)
                            {
                                Audio.PlayCue("cursor1");
                                Game1.tutorial++;
                            }
                        }
                        break;
                    case 15:
                        //Dodge Counter
                        if (counterCount > 0)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;
                    case 17:
                        //Panic
                        if (panicCount > 0)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;

                    case 19:
                        //Time Manager
                        //15 seconds
                        if (objectTimer > 15 * 60)
                        {
                            Audio.PlayCue("cursor1");
                            Game1.tutorial++;
                        }
                        break;


                    default:
                        break;
                }

            #endregion
            #endregion

        }
    }
}
