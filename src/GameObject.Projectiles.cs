/*
 * Per-tick behaviour routines for boss phase changes, sword and thrown-blade projectiles, homing
 * missiles, bouncing bombs and spark-and-sound explosion bursts. Each routine is called once per
 * update and reads a frame counter (curActionFrame or jobFrame). It sometimes rewrites that
 * counter to jump ahead, hold in place or restart, with switch cases doing one-shot setup at frame
 * 0 and teardown at an end frame. Projectiles resolve their owner and attackTarget indices through
 * Game1 lookups for position, facing, hitbox, input and job state. The missiles reuse negative
 * counter values as a post-impact blast sequence, and the cases from -10 up to -2 run as the
 * counter advances toward zero.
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
        /// Checks three health thresholds each tick: two-thirds, one-third and one-tenth. Each one
        /// that reports true plays the KO effect, grants 60 ticks of forced invincibility, forces
        /// job 153, sets stage to an explicit value, restarts jobStep and adds 40 to speed. If more
        /// than one threshold fires in the same tick, the blocks run in order, so stage ends at the
        /// last one and speed gains 40 for each.
        /// </summary>
        public void SamsonBossUpdate()
        {
           
                if (HealthTrigger(0.6666f))
                {
                    KOEffect();
                    forcedInvincible = 60;
                    ForceJob(153);
                    stage = 1;
                    jobStep = 0;
                    speed += 40f;
                }
                if (HealthTrigger(0.3333f))
                {
                    KOEffect();
                    forcedInvincible = 60;
                    ForceJob(153);
                    stage = 2;
                    jobStep = 0;
                    speed += 40f;
                }
                if (HealthTrigger(0.1f))
                {
                    KOEffect();
                    forcedInvincible = 60;
                    ForceJob(153);
                    stage = 3;
                    jobStep = 0;
                    // The last phase also gives the boss 2000 points of armor. The max is set
                    // first so that the current value can be filled from it.
                    armorHealthMax = 2000f;
                    armorHealth = armorHealthMax;
                    speed += 40f;
                }
        }

        /// <summary>
        /// Boss phase changes at 66% and 20% health, each with 120 ticks of forced invincibility.
        /// Unlike the boss routine above, stage is incremented rather than assigned, so its value
        /// depends on how many triggers have fired. The two phases add 20 and then 40 to speed.
        /// </summary>
        public void CyboBossUpdate()
        {
            if (HealthTrigger(0.66f))
            {
                KOEffect();
                forcedInvincible = 120;
                // The first phase also clears chargeTime before forcing job 166.
                chargeTime = 0;
                ForceJob(166);
                stage++;
                speed += 20f;
            }
            if (HealthTrigger(0.2f))
            {
                KOEffect();
                forcedInvincible = 120;
                ForceJob(163);
                stage++;
                jobStep = 0;
                // The spawned object is placed 85 units on the side opposite the boss's facing:
                // +85 when facing left, -85 otherwise. The boss's own team and index are passed
                // in.
                if (facingLeft)
                   Game1.GetNewObject(38, 4, new Vector2(position.X + 85, position.Y), team, index, 229, 14, 5, -1);
                else
                   Game1.GetNewObject(38, 4, new Vector2(position.X - 85, position.Y), team, index, 229, 14, 5, -1);
               
                speed += 40f;
            }
        
        }


        /// <summary>
        /// A job driven by jobFrame that lasts 210 ticks. It damps velocity slightly every tick and
        /// steers toward attackTarget during the middle of the job.
        /// </summary>
        public void SamsSwordSlash()
        {
            // For jobFrame 61 to 182, velocity gains 0.72 per tick along the unit vector to the
            // target. holdX is set for the whole window.
            if (jobFrame > 60 && jobFrame < 183)
            {
                Vector2 toTarget = Game1.GetActorPosition(attackTarget) - position;

                toTarget.Normalize();

                holdX = true;

                velocity += toTarget * 0.72f;
            }

            // Damping of 0.1% per tick applies on every frame, including outside the steering
            // window.
            velocity *= 0.999f;

            switch (jobFrame)
            {

                case 0:
                    canCancel = true;

                    currentInput.X = 1f;

                    break;
                // Ending the job returns to job 0 and resets jobFrame so the next job starts from
                // its own frame 0.
                case 210:
                    currentJob = 0;
                    jobFrame = 0;
                    break;

            }
            
        }

        /// <summary>
        /// A spinning, steerable sword object. During frames 0 to 59 its stored speed grows, and
        /// from frame 60 it holds a looping hit animation while holdX is true. Once holdX drops, it
        /// winds down and ends at frame 180.
        /// </summary>
        public void SamsSwordSpin()
        {
            currentAnimation = 405;

            if (curActionFrame < 150)
              {
                if (curActionFrame < 60)
                {
                    // Grows storedVelocity.X by 6.9% per tick. Starting from the 0.01 set at frame
                    // 0, 59 ticks give about 0.01 × 51 ≈ 0.51.
                    storedVelocity.X *= 1.069f;

                }
                else
                {
                    if (holdX == true)
                    {
                        // Decrementing the counter each tick keeps the action below frame 150 for
                        // as long as holdX stays true. Because of this, frame 180 can only be
                        // reached after the hold ends.
                        curActionFrame--;

                        currentAnimation = 406;

                        loopAnimation = true;

                        hitActive = true;

                        hitQuantity = 1;

                        // Re-registers the hit every 12 skillTimer ticks so the same target can be
                        // struck repeatedly during the hold. dodgeCounter is also cleared at that
                        // moment.
                        if (skillTimer % 12 == 0)
                        {
                            NewRegistry();

                            dodgeCounter = 0;
                        }
                        
                    
                    }
                    else
                    {
                        storedVelocity.X *= 0.95f;

                        hitActive = false;
                    
                    }


                }
              }

            // Steering from the left stick adds 1.1 per unit of stick. Y is subtracted because
            // stick-up is positive while screen Y grows downward.
            velocity.X += leftStickX * (6.6f/6f);

            velocity.Y -= leftStickY * (6.6f / 6f);

            // With full stick, the 5% damping caps speed where (v + 1.1) × 0.95 = v, which is v =
            // 20.9 units per tick.
            velocity *= 0.95f;

            // These two run before the switch every tick. The frame-0 hitPause of 1 therefore
            // lasts a single tick, and from frame 1 onward damage is 6.5 rather than the 5 set in
            // case 0.
            hitPause = 0;

            attackDamage = 6.5f;

           switch (curActionFrame)
           {
               // Several fields are assigned more than once in this case, and the later value is
               // the one that holds: attackSound 7, attackDamage 5 and hitActive false.
               // NewRegistry is called while hitActive is briefly true.
               case 0:

                attackSpark = 6;

                attackSound = 5;

               rotation = 0f;
               hitConfirm = false;
               attackSound = 7;
               attackDamage = 5;
               attackStun = 11;
               hitQuantity = 1;
               if (Rand.GetRandomInt(0,2) == 1)
               {
                   highAttack = false;
               }
               else
               {
                   highAttack = true;
               }

               attackPower.X = 0;
               attackPower.Y = 0;

               hitActive = true;
               NewRegistry();

               velocity *= 0.8f;
               ignoreFriction = true;
               ignoreGravity = true;

               attackDamage = 5f;
               powerAttack = false;
               attackBounce = false;

               hitActive = false;

               invincible = false;

               // Seeds the growth multiplied in frames 1 to 59 above.
               storedVelocity.X = 0.01f;

               hitPause = 1;

               break;
               // Ending the action clears currentAction and the counter and hands control back by
               // clearing acting.
               case 180:

               currentAction = 0;
               curActionFrame = 0;
               canCancel = true;
               acting = false;
               break;

           }
        }

        /// <summary>
        /// A thrown sword that spins while its spin speed decays geometrically. It is ethereal and
        /// invincible on every tick and ends at frame 150.
        /// </summary>
        public void SamsSwordEntry()
        {
            canCancel = false;
            
            currentFrame = 0;

            // storedVelocity.X starts at 1 in case 0 and shrinks by about 5% per tick. The
            // rotation added over frames 1 to 149 sums to about 0.94955 / 0.05045 ≈ 18.8 radians,
            // roughly three turns.
            storedVelocity.X *= 0.94955f;
            
            if (curActionFrame < 150)
                rotation += storedVelocity.X;

            ethereal = true;

            // This multiplies by the friction field directly, so the object slows even though
            // ignoreFriction is set in case 0.
            velocity *= friction;

            invincible = true;

            switch (curActionFrame) 
            {
                case 0:
                    rotation = 0f;
                    hitConfirm = false;
                    attackSound = 7;
                    currentAnimation = 390;
                    // Spawns at the owner's position and snaps X to the left edge of the owner's
                    // hitbox when GetActorFacing is true, otherwise to the right edge. It then
                    // lifts 25 units.
                    position = Game1.GetActorPosition(owner);
                    if (Game1.GetActorFacing(owner))
                        position.X = Game1.GetActorHitBox(owner).Left;
                    else
                        position.X = Game1.GetActorHitBox(owner).Right;
                    attackStun = 10;
                    hitQuantity = 1;
                    if (Rand.GetRandomInt(0, 2) == 1)
                    {
                        highAttack = false;
                    }
                    else
                    {
                        highAttack = true;
                    }

                    attackPower.X = 0;
                    attackPower.Y = 0;

                    hitActive = true;
                    NewRegistry();

                    position.Y -= 25;

                    storedVelocity.X = 1f;

                    // Random launch with X in [-20, 20] and Y in [-20, -10], then scaled by 0.8.
                    // The object therefore always starts moving upward.
                    velocity.X = Rand.GetRandomFloat(-20f, 20f);

                    velocity.Y = Rand.GetRandomFloat(-20f, -10f);

                    velocity *= 0.8f;
                    ignoreFriction = true;
                    ignoreGravity = true;

                    attackDamage = 5;
                    powerAttack = false;
                    attackBounce = false;

                    hitActive = false;

                    invincible = true;
                    break;
               
                // Ends the action exactly as the other sword routines do.
                case 150: 

                currentAction = 0;
                curActionFrame = 0;
                canCancel = true;
                acting = false;
                break;

            }
        }

        


        /// <summary>
        /// A thrown blade aimed from the owner's left stick. Owners with AI below 5 get a separate
        /// aiming model, a larger hitbox, fixed knockback and the ability to keep flying through
        /// hits. The blade stops on timeout, collision, low speed or hit, and then switches to
        /// action 99.
        /// </summary>
        public void Kunai()
        {
            currentFrame = 0;

            // Reapplied every tick, so the hitbox enlargement for these owners cannot be lost to
            // another assignment.
            if (Game1.GetActorAI(owner) < 5)
            {
                boxAdjuster = new Vector2(10, 10);
            }

            switch (curActionFrame)
            {
                case 0:
                    hitConfirm = false;
                    attackSound = 7;
                    currentAnimation = 205;
                    position = Game1.GetActorPosition(owner);
                    if (Game1.GetActorFacing(owner))
                        position.X = Game1.GetActorHitBox(owner).Left;
                    else
                        position.X = Game1.GetActorHitBox(owner).Right;
                    attackStun = 20;
                    hitQuantity = 1;
                    if (Rand.GetRandomInt(0, 2) == 1)
                    {
                        highAttack = false;
                    }
                    else
                    {
                        highAttack = true;
                    }

                    attackPower.X = 0;
                    attackPower.Y = 0;

                    hitActive = false;
                    NewRegistry();

                    position.Y -= 25;

                    // Stick Y is negated to convert to screen coordinates. A zero stick makes the
                    // normalized vector NaN, which the next check catches.
                    velocity = Vector2.Normalize(new Vector2(Game1.GetActorLeftStickX(owner), -Game1.GetActorLeftStickY(owner)));

                    if (float.IsNaN(velocity.X) && float.IsNaN(velocity.Y))
                    {

                        
                        // Fallback direction is straight right, flipped to left when the owner's
                        // facing flag is true.
                        velocity = new Vector2(1f, 0f);

                        if (Game1.GetActorFacing(owner))
                            velocity.X *= -1;

                    }

                    // Base speed is 15 × kunaiSpeed. Owner type 55 triples it, so with kunaiSpeed
                    // 1 the speed is 45.
                    velocity *= 15f * kunaiSpeed;
                    if (Game1.GetActorType(owner) == 55)
                    {
                        velocity *= 3;
                    }
                    ignoreFriction = true;
                    ignoreGravity = true;
                    

                    powerAttack = false;
                    attackBounce = false;

                    attackDamage = 5;



                    // For these owners, velocity is rebuilt from the raw stick and replaces the
                    // direction computed above.
                    if (Game1.GetActorAI(owner) < 5)
                    {
                        velocity.X = Game1.GetActorLeftStickX(owner);

                        velocity.Y = -Game1.GetActorLeftStickY(owner);

                        // A dead zone of ±0.01 on both axes counts as no input. The blade then
                        // goes horizontally, rotated by half a radian per owner animation frame:
                        // frame 2 facing right turns it by -1 radian.
                        if (velocity.X < 0.01f && velocity.X > -0.01f && velocity.Y < 0.01f && velocity.Y > -0.01f)
                        {


                            velocity.X = 1f;

                            velocity.Y = 0f;

                            if (Game1.GetActorFacing(owner))
                                velocity.X = -1f;

                            Matrix rotation;

                             rotation = Matrix.CreateRotationZ(Game1.GetActorFrame(owner) * -0.5f);

                            if (Game1.GetActorFacing(owner))
                            {
                                rotation = Matrix.CreateRotationZ(Game1.GetActorFrame(owner) * 0.5f);
                            }

                            velocity = Vector2.Transform(velocity, rotation);

                            velocity *= 20;

                        }
                        else
                        {
                            // With stick input, the aim is tilted by 0.04 radians per owner frame
                            // away from frame 9. For example, frame 14 facing right tilts by -0.2
                            // radians, and facing left by +0.2.
                            velocity.Normalize();

                            Matrix rotation;

                            rotation = Matrix.CreateRotationZ((Game1.GetActorFrame(owner)-9) * -0.04f);

                            if (Game1.GetActorFacing(owner))
                            {
                                rotation = Matrix.CreateRotationZ((Game1.GetActorFrame(owner) - 9) * 0.04f);
                            }

                            velocity = Vector2.Transform(velocity, rotation);

                            velocity *= 20;

                            velocity += Rand.GetRandomVector2(0, 0, -1, 1);
                            
                        }
                        
                            
                        // attackPower is assigned several times here. Only the last pair holds,
                        // leaving (0, -16.5) regardless of velocity.
                        attackPower.X = velocity.X;

                        attackPower.Y = -6f;

                        attackPower.X *= 0.7f;

                        attackPower.Y *= 2.5f;

                        // Damage scales with the owner's WildPlusPOW: a value of 40 gives 1 + 40 ×
                        // 0.05 = 3.
                        attackDamage = 1 + Game1.GetActorWildPlusPOW(owner) * 0.05f;

                        
                        

                        hitActive = true;

                        attackStun = 60;

                        attackPower.X = -velocity.X;
                        attackPower.Y = -velocity.Y;

                        attackPower *= 0.5f;
                        attackPower.X = 0;
                        attackPower.Y = -16.5f;

                        powerAttack = false;

                        spinAttack = true;

                        scale = new Vector2(1.25f, 1.25f);
                    }
                    

                    // Other owners' blades start at 35% speed. The 5% per-tick boost below for
                    // frames 0 to 19 gives 1.05^20 ≈ 2.65, bringing them back to about 93% of the
                    // base speed.
                    if (Game1.GetActorType(owner) != 55 && Game1.GetActorAI(owner) > 4) 
                    { 
                    velocity *= 0.35f; 
                    }
                    // While the owner is in job 83, the spawn point moves down 30 and then up 8
                    // per owner frame. Frame 5 gives a net rise of 10.
                    if (Game1.GetActorJob(owner) == 83) 
                    { 
                    position.Y += 30; 
                    
                    position.Y -= Game1.GetActorFrame(owner) * 8;
                    }

                    // Blades from owner type 55 are hot from frame 0 and again at frame 4. Other
                    // blades turn hitActive on at frame 8.
                    if (Game1.GetActorType(owner) == 55) 
                    { 
                    
                    hitActive = true;
                    
                    }

                       
                    attackSpark = 7;
                    
                    break;
                    
                case 4:
                    if (Game1.GetActorType(owner) == 55)
                    {
                        hitActive = true;
                    }
                    
                    break;
                case 8:

                    hitActive = true;

                    break;

            }

            if (Game1.GetActorType(owner) != 55 && Game1.GetActorAI(owner) > 4 && curActionFrame < 20) 
            { 
               velocity *= 1.05f; 
            }

            // A NaN component zeroes the axis, flags a collision and jumps to frame 7. Frame 7 is
            // past the six-frame grace check, so the blade ends this same tick.
            if (float.IsNaN(velocity.X))
            {
                velocity.X = 0;
                collision = true;
                curActionFrame = 7;
            }
            if (float.IsNaN(velocity.Y))
            {
                velocity.Y = 0;
                collision = true;
                curActionFrame = 7;
            }

            // Trail spark on every odd frame from 3.
            if (curActionFrame % 2 == 1 && curActionFrame > 2)
                NewSpark(195);

            // End conditions: a confirmed hit, frame 281 or later, a collision, or speed under 5
            // after frame 16.
            if (hitConfirm || curActionFrame > 280 || collision || (velocity.Length() < 5 && curActionFrame > 16))
            {
                // During frames 0 to 6, both flags are cleared and the blade keeps going.
                if (curActionFrame <= 6)
                {
                    collision = false;
                    hitConfirm = false;
                    return;
                }

                // For these owners a hit does not end the blade: both flags are cleared and it
                // continues. Timeout, collision and low speed still end it.
                if (Game1.GetActorAI(owner) < 5)
                {

                    if (hitConfirm == true)
                    {
                        collision = false;
                        hitConfirm = false;
                        return;
                    }

                }

                Audio.PlayCue("footstep");

                hitActive = false;
                velocity *= 0;
                curActionFrame = 0;
                currentAction = 99;
                return;

            }

            // acos(-vy / |v|) is the angle from straight up: 0 moving up, π/2 moving sideways, π
            // moving down. It is mirrored for leftward motion so the sprite points along its path.
            // This step is only reached while the blade is moving, since the stop path returns
            // first.
            rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

            if (velocity.X < 0)
                rotation *= -1;
            
        }



        /// <summary>
        /// A large burst: one 129 spark, 20 of 128, 10 of 127 (even loop indices), five each of 15
        /// and 198, one 31, and the explosion1 sound.
        /// </summary>
        public void MicroExplosion()
        {
            NewSpark(129);

            for (int index = 0; index < 20; index++)
            {
                NewSpark(128);
               
                if (index % 2 == 0)
                {
                    NewSpark(127);
                }

            }

            for (int index = 0; index < 5; index++)
            {

                NewSpark(15);
                NewSpark(198);

            }

            NewSpark(31);

            Audio.PlayCue("explosion1");
        }

        /// <summary>
        /// A smaller burst with no sound: 10 of 128, four of 127 (indices 0, 3, 6 and 9), three
        /// each of 15 and 198, and one 31.
        /// </summary>
        public void LowExplosion2()
        {
            NewSpark(129);

            for (int index = 0; index < 10; index++)
            {
                NewSpark(128);
                
                if (index % 3 == 0)
                {
                    NewSpark(127);
                }

            }

            for (int index = 0; index < 3; index++)
            {

                NewSpark(15);
                NewSpark(198);

            }

            NewSpark(31);
        }

        public void Explosion()
        {
            NewSpark(129);

            // The bound is drawn again on every loop test, so the number of 125 sparks is not a
            // single draw. The loop stops the first time index reaches whichever bound was just
            // drawn.
            for (int index = 0; index < Rand.GetRandomInt(3,7); index++)
            {
                NewSpark(125);
            }

            for (int index = 0; index < 20; index++)
            {
                 NewSpark(128);
            }

            for (int index = 0; index < 5; index++)
            {

                NewSpark(15);
                NewSpark(198);

            }

            NewSpark(31);

            Audio.PlayCue("explosion1");
        }

        /// <summary>
        /// Bouncing object forced onto team 1 every tick. It loses 1.5% speed per tick and spins
        /// 0.02 radians per unit of horizontal speed.
        /// </summary>
        public void BouncyBall()
        {
            hitBounce = true;
            ignoreFriction = true;
            velocity *= 0.985f;
            team = 1;

            rotation += (velocity.X * 0.02f);
            
            currentAnimation = 219;
        }

        
        /// <summary>
        /// A lobbed bomb with a random fuse. It sparks while flying, detonates at frame 294 or on
        /// its first hit, and then removes itself after frame 301.
        /// </summary>
        public void BounceBomb()
        {
            hitBounce = true;
            ignoreFriction = true;

            // While actionCount is above 1, it is counted down instead of damping. The 0.3%
            // per-tick damping only starts once it reaches 1.
            if (actionCount <= 1)
            {
                velocity *= 0.997f;
            }
            else
            {
                actionCount--;
            }


            // Gravity is added here each tick, so this bomb does not depend on the shared gravity
            // step.
            velocity.Y += gravity;

            team = 1;

            rotation += (velocity.X * 0.02f);

            // Launched away from the owner's facing side with Y in [-7, -5], then multiplied by a
            // random 3 to 6. For example, -6 × 4 gives -24.
            if (curActionFrame == 0)
            {
                if (Game1.GetActorFacing(owner))
                    velocity = Rand.GetRandomVector2(-13, -3, -7, -5);
                else
                    velocity = Rand.GetRandomVector2(3, 13, -7, -5);

                velocity.Y *= Rand.GetRandomFloat(3, 6);
              
            }
            
            
            if (curActionFrame > 210 && curActionFrame % 9 == 0)
                NewSpark(3);

             
            
            if (currentFrame > 10)
            {
                currentFrame = 0;
            }

            currentAnimation = 211;


            boxAdjuster = new Vector2(10, 10);


            // A hit before the fuse runs out jumps straight to the detonation frame, which the
            // next check then runs in the same tick.
            if (curActionFrame < 294 && hitConfirm == true)
            {
                curActionFrame = 294;
            }

            // The blast re-registers hits and allows up to 100 of them. It deals 50 damage with
            // upward knockback of 20 and a random horizontal kick in [-10, 10].
            if (curActionFrame == 294)
            {
                hitPause = 7;
                NewRegistry();
                hitQuantity = 100;
                LowExplosion();
                NewSpark(31);
                for (int index = 0; index < 12; index++)
                {
                    NewSpark(253);
                    NewSpark(252);
                    NewSpark(254);
                }
                
                hitActive = true;
                attackDamage = 50;
                attackBounce = true;
                powerAttack = true;

                attackSound = 3;
                attackSpark = 1;
                attackStun = 40;

     
                attackPower.X = Rand.GetRandomInt(-10, 10);
                attackPower.Y = -20;
            }

           // Sparks on frames 6 to 69 in steps of 3.
           if (curActionFrame < 72 && curActionFrame % 3 == 0 && curActionFrame > 5)
           {
               NewSpark(40);
           }

           if (curActionFrame == 72)
           {

               // Randomizes the fuse by jumping 50 to 200 frames forward. The largest jump lands
               // on 272, so detonation at 294 is never skipped.
               curActionFrame += Rand.GetRandomInt(50, 200);
            
           }

           // After the blast frames, it resets its attributes and sets actorType to -1.
           if (curActionFrame > 301)
            {

            
                Audio.PlayCue("explosion1");

                ResetAttributes();

                actorType = -1;

            }



        }

        /// <summary>
        /// A homing missile. Homing runs at positive frames. An end condition sets the counter to
        /// -11, the blast case runs at -10, and at -5 the missile ends by switching to action 99.
        /// </summary>
        public void MicroMissileOLD()
        {
            attackSound = 3;

            if (currentFrame >= 5)
            {
                currentFrame = 0;
            }
            

            currentAnimation = 204;


            if (curActionFrame % 3 == 0)
            {
                NewSpark(42);
            }

            // toTarget is only used for rotation and facing, so the sprite faces the target even
            // while velocity is still turning.
            Vector2 toTarget = Game1.GetActorPosition(attackTarget) - position;

            toTarget.Normalize();

            if (curActionFrame < 0)
            {
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                    rotation *= -1;

                hitActive = false;

            }
            else
            {
                hitActive = true;

                Vector2 toTarget2 = Game1.GetActorPosition(attackTarget) - position;

                toTarget2.Normalize();

                // Blends velocity 2% per tick toward 10 units toward the target. From rest, the
                // first tick moves it 0.2 units toward the target.
                velocity += (toTarget2 * 10 - velocity) / 50;

                rotation = (float)Math.Acos(-1f * toTarget.Y / Math.Sqrt(toTarget.X * toTarget.X + toTarget.Y * toTarget.Y));


                if (toTarget.X < 0)
                {
                    rotation *= -1;
                    facingLeft = true;
                }
                else facingLeft = false;
            }

           switch (curActionFrame)
           {
               case -10:
                       
                       Explosion();
                       hitActive = true;
                  
                       break;
               case -5:

                       hitActive = false;

                       curActionFrame = 0;
               
                       currentAction = 99;
                       break;
               // Later assignments win here: damage 5, stun 50, knockback X in [-15, 15] and Y in
               // [-20, -15]. The hit is registered twice.
               case 0:


               attackSpark = 1;

               attackDamage = 5;
               attackStun = 15;

               attackDamage = 5;
               attackStun = 50;
               attackBounce = true;
               hitQuantity = 1;

               NewRegistry();

               attackPower.X = Rand.GetRandomInt(-10, 10);
               attackPower.Y = -20;

               
               powerAttack = true;

               velocity.Y = Rand.GetRandomFloat(-7f, 7f);

               velocity.X = Rand.GetRandomFloat(-7f, 7f);

               hitQuantity = 100;

               if (Rand.GetRandomInt(0, 1) > 0)
               {
                   highAttack = true;
               }
               else
               {
                   highAttack = false;
               }

               attackPower.X = Rand.GetRandomInt(-15, 15);
               attackPower.Y = Rand.GetRandomInt(-20, -15);


               NewRegistry();

               ignoreFriction = true;

               ignoreGravity = true;
               break;

           }

           if (curActionFrame > 0)
           {
               // Checked only at positive frames. Health reaching 0 is also an end condition, not
               // just hits, collisions and the 200-frame timeout.
               if (hitConfirm || curActionFrame > 200 || collision || health <= 0f)
               {

                   hitActive = false;

                   velocity.X = 0;

                   velocity.Y = 0f;

                           curActionFrame = -11;

               }
           
           }

        }
 
        /// <summary>
        /// A homing missile with a blast phase. It launches at speed 5 in a random direction, homes
        /// while not in hitstun, and explodes on hit, collision or timeout. The blast runs from -10
        /// to -2 and the missile then calls Death.
        /// </summary>
        public void MicroMissile()
        {
            attackSound = 3;

            if (currentFrame >= 5)
            {
                currentFrame = 0;
            }
            

            currentAnimation = 204;


            if (curActionFrame % 2 == 0)
            {
                NewSpark(42);
            }

            Vector2 toTarget = Game1.GetActorPosition(attackTarget) - position;

            toTarget.Normalize();

            if (curActionFrame < 0)
            {
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                    rotation *= -1;

            }
            else
            {
                // While hitStun is positive, homing and hit activation are skipped and the missile
                // coasts on its current velocity.
                if (hitStun <= 0)
                {
                    
                
                
                
                hitActive = true;

                Vector2 toTarget2 = Game1.GetActorPosition(attackTarget) - position;

                toTarget2.Normalize();

                // Closes 1/27 of the gap to a velocity of 12 toward the target each tick, which
                // halves the difference in about 18 ticks.
                velocity += (toTarget2 * 12f - velocity) / 27f;

                rotation = (float)Math.Acos(-1f * toTarget.Y / Math.Sqrt(toTarget.X * toTarget.X + toTarget.Y * toTarget.Y));


                if (toTarget.X < 0)
                {
                    rotation *= -1;
                    facingLeft = true;
                }
                else facingLeft = false;


                }
            }


            // This check runs before the switch, so the -10 blast case fires in the same tick.
            // Collision is cleared here, so at -10 only a confirmed hit enlarges the blast box,
            // and a timeout does not. A hit confirmed during the blast frames sends the counter
            // back to -10.
            if (hitConfirm || curActionFrame > 200 || collision)
            {

                if (collision == true)
                    collision = false;

                velocity.X = 0;

                velocity.Y = 0f;


                curActionFrame = -10;
                   

            }

            switch (curActionFrame)
            {
                case -10:
                    // The blast hurts on frames -10 and -9 only. hitActive is turned off at -8.
                    invisible = true;

                    MicroExplosion();
                    hitActive = true;

                    if (hitConfirm == true || collision == true)
                    {
                        boxAdjuster = new Vector2(70, 70);
                    }

                    hitConfirm = false;

                    invincible = true;

                    ethereal = true;

                    collision = false;

                    velocity *= 0f;

                    ignoreGravity = true;

                    hitConfirm = false;

                    collision = false;

                    break;
                case -8:

                    NewSpark(198);

                    hitActive = false;

                    break;
                case -6:

                    NewSpark(198);

                    break;
                case -4:

                    NewSpark(198);

                    break;
                case -3:

                    Audio.PlayCue("explosion1");

                    break;
                // Resets the counter before Death so the object does not carry a negative frame.
                case -2:

                    NewSpark(198);

                    curActionFrame = 0;
                    Death();
                   

                    break;
                // Later assignments win: damage 15, stun 30 and randomized knockback. wisp is set
                // and the spin rate is drawn from ±0.1 radians per tick.
                case 0:


                    attackSpark = 1;

                    attackStun = 15;

                    attackDamage = 15;
                    attackStun = 30;
                    attackBounce = true;
                    hitQuantity = 1;

                    NewRegistry();

                    attackPower.X = Rand.GetRandomInt(-10, 10);
                    attackPower.Y = -20;


                    powerAttack = true;

                    velocity.Y = Rand.GetRandomFloat(-7f, 7f);

                    velocity.X = Rand.GetRandomFloat(-7f, 7f);

                    hitQuantity = 100;

                    if (Rand.GetRandomInt(0, 1) > 0)
                    {
                        highAttack = true;
                    }
                    else
                    {
                        highAttack = false;
                    }

                    attackPower.X = Rand.GetRandomInt(-15, 15);
                    attackPower.Y = Rand.GetRandomInt(-20, -15);


                    NewRegistry();

                    ignoreFriction = true;

                    ignoreGravity = true;

                    // Random direction scaled to length 5. A zero draw would normalize to NaN,
                    // which the guards at the end zero out.
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    velocity *= 5f;

                    spinPower = Rand.GetRandomFloat(-0.1f, 0.1f);

                    wisp = true;

                    break;

            }

            if (curActionFrame > 140 && curActionFrame % 3 == 0)
                NewSpark(3);

            // In the blast phase the missile spins by spinPower and falls under gravity added
            // here, since velocity was zeroed at -10.
            if (curActionFrame < 0)
            {
                rotation += spinPower;
                velocity.Y += gravity;
            }

            // Every 10th positive frame with no confirmed hit, it re-registers so targets can be
            // struck again and resets dodgeCounter.
            if (curActionFrame % 10 == 0 && hitConfirm == false)
                if (curActionFrame > 0 || curActionFrame < -10)
                {

                    NewRegistry();
                    dodgeCounter = 0;
                }

            
            // Zeroes NaN axes, which come from normalizing a zero vector, for example when the
            // missile sits exactly on its target.
            if (float.IsNaN(velocity.X))
                {
                    velocity.X = 0;
                    
                }
            if (float.IsNaN(velocity.Y))
                {
                    velocity.Y = 0;
                    
                }
        }


        /// <summary>
        /// Follows the same sequence as MicroMissile, with several differences. Homing is weaker
        /// (1/60 of the gap per tick), the blast uses Explosion with a 10-unit box on hit, damage
        /// is 5 with stun 50, and trail sparks appear every third frame.
        /// </summary>
        public void MicroMissileNOTasOLD()
        {
            attackSound = 3;

            if (currentFrame >= 5)
            {
                currentFrame = 0;
            }
            

            currentAnimation = 204;


            if (curActionFrame % 3 == 0)
            {
                NewSpark(42);
            }

            Vector2 toTarget = Game1.GetActorPosition(attackTarget) - position;

            toTarget.Normalize();

            if (curActionFrame < 0)
            {
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                    rotation *= -1;

                hitActive = false;

            }
            else
            {

                if (hitStun <= 0)
                {

                hitActive = true;

                Vector2 toTarget2 = Game1.GetActorPosition(attackTarget) - position;

                toTarget2.Normalize();

                // With 1/60 of the gap closed per tick, the difference to a velocity of 12 toward
                // the target halves in about 41 ticks.
                velocity += (toTarget2 * 12 - velocity) / 60;

                rotation = (float)Math.Acos(-1f * toTarget.Y / Math.Sqrt(toTarget.X * toTarget.X + toTarget.Y * toTarget.Y));


                if (toTarget.X < 0)
                {
                    rotation *= -1;
                    facingLeft = true;
                }
                else facingLeft = false;
                }
            }


            if (hitConfirm || curActionFrame > 200 || collision)
            {

                if (collision == true)
                    collision = false;
                

                velocity.X = 0;

                velocity.Y = 0f;


                curActionFrame = -10;
                   

            }

            switch (curActionFrame)
            {
                case -10:
                    invisible = true;

                    Explosion();
                    hitActive = true;

                    if (hitConfirm == true || collision == true)
                    {
                        boxAdjuster = new Vector2(10, 10);
                    }

                    hitConfirm = false;

                    invincible = true;

                    ethereal = true;

                    collision = false;

                    velocity *= 0f;

                    ignoreGravity = true;

                    hitConfirm = false;

                    collision = false;

                    break;
                case -8:

                    NewSpark(198);

                    hitActive = false;

                    break;
                case -6:

                    NewSpark(198);

                    break;
                case -4:

                    NewSpark(198);

                    break;
                case -3:

                    Audio.PlayCue("explosion1");

                    break;
                case -2:

                    NewSpark(198);

                    curActionFrame = 0;
                    Death();
                   

                    break;
                case 0:

                   
                    attackSpark = 1;

                    attackDamage = 5;
                    attackStun = 15;

                    attackDamage = 5;
                    attackStun = 50;
                    attackBounce = true;
                    hitQuantity = 1;

                    NewRegistry();

                    attackPower.X = Rand.GetRandomInt(-10, 10);
                    attackPower.Y = -20;

                    
                    powerAttack = true;

                    velocity.Y = Rand.GetRandomFloat(-7f, 7f);

                    velocity.X = Rand.GetRandomFloat(-7f, 7f);

                    hitQuantity = 100;

                    if (Rand.GetRandomInt(0, 1) > 0)
                    {
                        highAttack = true;
                    }
                    else
                    {
                        highAttack = false;
                    }

                    attackPower.X = Rand.GetRandomInt(-15, 15);
                    attackPower.Y = Rand.GetRandomInt(-20, -15);


                    NewRegistry();

                    ignoreFriction = true;

                    ignoreGravity = true;

                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    velocity *= 5;

                    spinPower = Rand.GetRandomFloat(-0.1f, 0.1f);

                    wisp = true;

                    break;

            }

            if (curActionFrame > 140 && curActionFrame % 3 == 0) 
            {
                NewSpark(3);
            }
                

            if (curActionFrame < 0)
            {
                rotation += spinPower;
                velocity.Y += gravity;
            }

            if (curActionFrame % 10 == 0 && hitConfirm == false)
                if (curActionFrame > 0 || curActionFrame < -10)
                {

                    NewRegistry();
                    dodgeCounter = 0;
                }

            
            if (float.IsNaN(velocity.X)) 
                { 
                    velocity.X = 0; 
                    
                }
            if (float.IsNaN(velocity.Y))
                { 
                    velocity.Y = 0;
                    
                }
        }

        /// <summary>
        /// Missile used by the Cybo boss. It spawns ahead of the owner at a height tied to the
        /// owner's job frame and starts homing after frame 30. Each missile's index selects a
        /// slow-start subtype. It explodes with LowExplosion and the explosion2 sound.
        /// </summary>
        public void CyboMissile()
        {
           
            attackSound = 3;

            loopAnimation = true;

            currentAnimation = 255;

            if (curActionFrame % 5 == 0)
                NewSpark(4);


            Vector2 toTarget = Game1.GetActorPosition(attackTarget) - position;

            toTarget.Normalize();

            if (curActionFrame < 0)
            {
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                    rotation *= -1;

             

            }
            else
            {
                if (hitStun <= 0)
                {

                    if (curActionFrame > 30)
                    {



                        hitActive = true;

                        Vector2 toTarget2 = Game1.GetActorPosition(attackTarget) - position;

                        toTarget2.Normalize();

                        // Closes 1/27 of the gap toward a velocity of 20 per tick. Subtype 1 is
                        // then damped by 10% while objectTimer is under 60, and subtype 2 by 20%
                        // while objectTimer is under 120, which delays their arrival.
                        velocity += (toTarget2 * 20 - velocity) / 27;

                        if (subType == 1 && objectTimer < 60)
                        {
                            velocity *= 0.9f;
                        }
                        if (subType == 2 && objectTimer < 120)
                        {
                            velocity *= 0.8f;
                        }


                    }

                    rotation = (float)Math.Acos(-1f * toTarget.Y / Math.Sqrt(toTarget.X * toTarget.X + toTarget.Y * toTarget.Y));


                    if (toTarget.X < 0)
                    {
                        rotation *= -1;
                        facingLeft = true;
                    }
                    else facingLeft = false;
                }
            }

            // Whiffing is also an end condition, and the timeout is 430 frames. Before frame 41
            // the flags are left set rather than cleared, so an early hit or collision detonates
            // the missile at frame 41.
            if (hitConfirm || curActionFrame > 430 || collision || whiffed)
            {

                if (curActionFrame > 40)
                {

                    if (collision == true)
                        collision = false;


                    velocity.X = 0;

                    velocity.Y = 0f;


                    curActionFrame = -10;

                }

                

            }

            switch (curActionFrame)
            {
                case -10:
                    invisible = true;

                    LowExplosion();
                    hitActive = true;

                    if (hitConfirm == true || collision == true)
                    {
                        boxAdjuster = new Vector2(70, 70);
                    }

                    hitConfirm = false;

                    invincible = true;

                    ethereal = true;

                    collision = false;

                    velocity *= 0f;

                    ignoreGravity = true;

                    hitConfirm = false;

                    collision = false;

                    break;
                case -8:

                    NewSpark(198);

                    hitActive = false;

                    break;
                case -6:

                    NewSpark(198);

                    break;
                case -4:

                    NewSpark(198);

                    break;
                case -3:

                    Audio.PlayCue("explosion2");

                    break;
                case -2:

                    NewSpark(198);

                    curActionFrame = 0;
                    Death();

                    break;
                case 0:

                    wisp = true;

                    attackSpark = 1;

                    attackDamage = 20;
                    attackStun = 20;
                    attackBounce = true;
                    hitQuantity = 1;

                    NewRegistry();

                    attackPower.X = Rand.GetRandomInt(-10, 10);
                    attackPower.Y = -20;


                    powerAttack = true;


                    hitQuantity = 100;

                    attackPower.X = Rand.GetRandomInt(-15, 15);
                    attackPower.Y = Rand.GetRandomInt(-20, -15);


                    NewRegistry();

                    ignoreFriction = true;

                    ignoreGravity = true;

                    // Y is drawn from [-10, -3], so the launch always has an upward component
                    // before normalizing to speed 8.
                    velocity = Rand.GetRandomVector2(-10, 10, -10, -3);
                    velocity.Normalize();
                    velocity *= 8f;

                    spinAttack = true;

                    spinPower = Rand.GetRandomFloat(-0.1f, 0.1f);

                    // Spawn height rises 110 units plus 1.2 per owner job frame past 45. Sideways
                    // offset is 100 plus one per frame past 45, toward +X when the owner's facing
                    // flag is true. Owner job frame 55 gives a rise of 122 and an offset of 110.
                    position.Y -= 110;

                    position.Y -= (Game1.GetActorJobFrame(owner) - 45) * 1.2f;

                    if (Game1.GetActorFacing(owner))
                    {
                        position.X += 100;

                        position.X += (Game1.GetActorJobFrame(owner) - 45);
                    }
                    else
                    {
                        position.X -= 100;

                        position.X -= (Game1.GetActorJobFrame(owner) - 45);
                    }

                    SparkTest(41, 9);

                    // The subtype comes from the object's index: even indices get 1, and multiples
                    // of 3 then override to 2. Index 4 gives 1, index 6 gives 2, and index 5
                    // leaves subType unchanged.
                    if (index % 2 == 0)
                        subType = 1;

                    if (index % 3 == 0)
                        subType = 2;

                    break;

            }

            // Trail sparks start late, every 6 frames after frame 300.
            if (curActionFrame > 300 && curActionFrame % 6 == 0)
                NewSpark(3);

            if (curActionFrame < 0)
            {
                rotation += spinPower;
                velocity.Y += gravity;
            }

            if (curActionFrame % 10 == 0 && hitConfirm == false)
                if (curActionFrame > 0 || curActionFrame < -10)
                {

                    NewRegistry();
                    dodgeCounter = 0;
                }


            if (float.IsNaN(velocity.X))
            {
                velocity.X = 0;

            }
            if (float.IsNaN(velocity.Y))
            {
                velocity.Y = 0;

            }
        }




        /// <summary>
        /// Shared homing step. The speed and friction parameters hide the fields of the same names
        /// inside this method. friction is a divisor, so 1 snaps velocity to the chase velocity at
        /// once, and 27 closes about 3.7% of the gap per tick.
        /// </summary>
        public void GetMissileChase(float speed, float friction)
        {
            // Does nothing without a target (-1) or while dodgeTimer is 1 or more, leaving
            // velocity and rotation unchanged.
            if (attackTarget > -1)
            {
                if (dodgeTimer < 1)
                {


                    Vector2 toTarget = Game1.GetActorPosition(attackTarget) - position;

                    toTarget.Normalize();


                    // The hit switches on after frame 12 but is never switched off here. Callers
                    // are responsible for clearing it.
                    if (curActionFrame > 12)
                    {
                        hitActive = true;
                    }
                    Vector2 toTarget2 = Game1.GetActorPosition(attackTarget) - position;

                    toTarget2.Normalize();

                    velocity += (toTarget2 * speed - velocity) / friction;

                    // Same angle-from-up rotation as the missiles, mirrored and with facingLeft
                    // set when the target lies to the left.
                    rotation = (float)Math.Acos(-1f * toTarget.Y / Math.Sqrt(toTarget.X * toTarget.X + toTarget.Y * toTarget.Y));


                    if (toTarget.X < 0)
                    {
                        rotation *= -1;
                        facingLeft = true;
                    }
                    else facingLeft = false;
                }
            }


        }


    }
}
