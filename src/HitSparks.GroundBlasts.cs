/*
 * Per-frame behaviour for HitSparks particles, one method per effect: dust, ground blasts and
 * spikes, missile bursts, flames, smoke, wisps, flares and shockwaves. Each call is one step of
 * the effect, branching on currentFrame. Frame 0 sets up colour, opacity, blend flags, sheetIndex,
 * origin, scale, rotation and placement, usually from Game1 queries on the owning actor at
 * ownerIndex. Later frames adjust those fields, and after a fixed frame count the method calls
 * Reset. The shared fields timer and Zvelocity mean different things in different methods: timer
 * is a direction selector or a darkening amount, and Zvelocity is a spin rate or a growth rate.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Aces_Wild_Proto;


namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Streak that starts at half the screen width and three quarters of its height, then
        /// speeds up and grows on every call until it resets after frame 120.
        /// </summary>
        public void CloudZoom()
        {
            if (currentFrame == 0)
            {
                opacity = (byte)Rand.GetRandomInt(0, 100);
                addBlend = false;

                // Y is drawn only from negative values, so the direction always points upward and
                // the vector is never zero when Normalize runs.
                velocity.Y = Rand.GetRandomFloat(-1f, -.1f);
                velocity.X = Rand.GetRandomFloat(-1f, 1f);
                velocity.Normalize();
                // Angle between the velocity and straight up (negative Y), negated for leftward
                // motion, so a sprite drawn pointing up turns to face its travel: (1,0) gives
                // pi/2, (0,-1) gives 0 and (-1,0) gives -pi/2. The same formula recurs in this
                // file.
                this.rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0) { rotation *= -1; }
                // Cutting the speed to a third of unit length does not change the angle computed
                // above.
                velocity /= 3;
                velocity.Y *= .9f;
                

                position = new Vector2(533, 473);

                position = new Vector2((Game1.gameWidth * .5f), ((Game1.gameHeight * .75f)));
                texture = 1;
                sheetIndex = 13;
                origin = new Vector2(58, 340);
                scale.Y = 1;
                scale.X = .3f;
                // Steeper upward motion makes the streak wider, and sideways motion makes it
                // taller. Example: straight up ends as velocity (0,-0.3), so X = 0.3 + 12 = 12.3
                // and Y = 1, which become (0.123, 0.01) after dividing by 100.
                scale.X -= (velocity.Y * 40f);
                scale.Y += Math.Abs((velocity.X * 16f));
                scale /= 100;

            }
            // Opacity rises 2 per call over frames 21 to 79, which is 59 steps or 118 in all. A
            // start drawn from the 0 to 100 range therefore stays within a byte.
            if (currentFrame > 20 && currentFrame < 80)
            {
                opacity += 2;
            }
            // The growth compounds: at 1.03 per call, the scale is about 35 times larger by frame
            // 120.
            velocity *= 1.037f;
            scale *= 1.03f;
            if (currentFrame > 120)
            {
                Reset();
            }
        }
        /// <summary>
        /// Grey puff placed on the owner that spins, slows, darkens, swells and fades, ending after
        /// frame 50.
        /// </summary>
        public void CollisionDust()
        {
            if (currentFrame == 0)
            {
                // Zvelocity here is a spin rate; it is added to rotation on each call and decays
                // by 0.97.
                Zvelocity = Rand.GetRandomFloat(-.2f, .2f);
                rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);
                red = 200;
                green = 200;
                blue = 200;
                opacity = 245;
                position = Game1.GetActorPosition(ownerIndex);
                // Y comes only from -1 to 0, so after Normalize the puff heads upward or sideways.
                // X is then multiplied by a factor that can be negative, so the puff can switch
                // sides, and Y is stretched 1 to 8 times.
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 0f);
                velocity.Normalize();
                velocity.X *= Rand.GetRandomFloat(-10, 10);
                velocity.Y *= Rand.GetRandomFloat(1, 8);
                velocity *= Rand.GetRandomFloat(1f, 1.5f);

                addBlend = false;
                origin = new Vector2(50, 50);
                sheetIndex = 0;
                scale.X = .2f;
                scale.Y = .2f;
                scale *= Rand.GetRandomFloat(.9f, 1.5f);
            }
            rotation += Zvelocity;
            Zvelocity *= .97f;
            // Drag of 0.92 per call leaves about 1.5% of the launch speed after 50 calls.
            velocity *= .92f;
            if (currentFrame > 10)
            {
                // Over frames 11 to 50, forty steps of 3 take the grey from 200 down to 80 and add
                // 0.6 to each scale axis.
                red -= 3;
                green -= 3;
                blue -= 3;
                scale.X += .015f;
                scale.Y += .015f;
            }
            if (currentFrame > 30)
            {
                // Twenty steps of 12 over frames 31 to 50 bring opacity from 245 down to 5.
                opacity -= 12;
            }
            if (currentFrame > 50)
            {
                Reset();
            }
        }
        /// <summary>
        /// Debris shard whose launch direction depends on timer. It does not read the owner's
        /// position, so it starts from whatever position already holds.
        /// </summary>
        private void GroundBlast()
        {
             if(currentFrame == 0)
                {
                    red = 255;
                    green = 255;
                    blue = 255;
                    opacity = 245;

                    addBlend = false;

                    // timer picks one direction: 12 gives upward, 3 rightward, 6 downward and 9
                    // leftward, as on a clock face. Any other value keeps the previous velocity.
                    switch (timer)
                    {
                        case 12:
                            this.velocity = Rand.GetRandomVector2(-1f, 1f, -.4f, -.01f);
                            break;
                        case 3:

                            this.velocity = Rand.GetRandomVector2(.4f, .01f, -1f, 1f);
                            break;
                        case 6:

                            this.velocity = Rand.GetRandomVector2(-1f, 1f, .4f, .01f);
                            break;
                        case 9:

                            this.velocity = Rand.GetRandomVector2(-.4f, -.01f, -1f, 1f);
                            break;
                    }


                   
                    // A true result from GetActorFacing is stored as facingLeft. Both X offsets
                    // are zero, so position does not change.
                    if (Game1.GetActorFacing(ownerIndex))
                    {
                        facingLeft = true;
                        position.X += 0;
                    }
                    else { position.X -= 0; facingLeft = false; }


                    // A zero velocity makes this 0/0, which yields NaN; that case is replaced with
                    // 0 just below.
                    rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                    if (velocity.X < 0) { rotation *= -1; }
                    if (float.IsNaN(rotation)) { rotation = 0; }
                    rotation += 3.14159f; //rotate 180 after all else                    
                    origin = new Vector2(87, 40);

                    sheetIndex = 15;
                    scale.Y = Rand.GetRandomFloat(.8f, 1.4f);
                    scale.X = Rand.GetRandomFloat(.09f, .4f);
                    // Dividing by an integer from 4 to 6 leaves Y between about 0.13 and 0.35,
                    // before the final division shrinks both axes.
                    scale.Y /= Rand.GetRandomInt(4, 6);
                    
                    // Speed is randomised only after the angle is fixed, so its size varies from
                    // 0.01 to 5 times without changing the drawn direction.
                    velocity *= Rand.GetRandomFloat(.01f, 5f);
                    scale /= Rand.GetRandomFloat(1f, 2f);
                }




                velocity *= .97f;

                //bounce frames
                if (currentFrame == 3)
                {

                    // At frame 3 the colour switches to a warm tint. Frames 4 to 39 then subtract
                    // 4, 5 and 3 over 36 steps, ending at (96, 60, 72).
                    red = 240;
                    green = 240;
                    blue = 180;
                }
                if (currentFrame > 3 && currentFrame < 40)
                {
                    red -= 4;
                    green -= 5;
                    blue -= 3;
                }

                //slight upwards lift

                if (currentFrame > 9)
                {
                    // Origin.Y falls 2 per call, which moves the pivot within the sprite so the
                    // shard slides along its own axis. From frame 10 to 30 this totals 42.
                    scale.Y *= .99f;
                    scale.X *= 1.03f;
                    origin.Y -= 2;
                }


                //direction snap
                if (currentFrame < 5)
                {
                    // Frames 0 to 4 apply 1.2 five times, giving about 2.5 times the starting
                    // height.
                    scale.Y *= 1.2f; //stretch upwards more
                }

                if (currentFrame > 0)
                {
                    // Opacity 245 loses 8 on each of frames 1 to 30, 240 in all, leaving 5 before
                    // Reset.
                    opacity -= 8;//fade
                }
                if (currentFrame > 30) //die at end
                {
                    Reset();
                }
              
        }
        /// <summary>
        /// Wide, flat spike placed 50 below the owner. It stretches tall and thin over its first 8
        /// frames, then slowly thins, fades from frame 36 and ends after frame 55.
        /// </summary>
        public void GroundSpike ()
        {
            if (currentFrame == 0)
            {
               
                red = 255;
                green = 255;
                blue = 255;
                opacity = 255;
                position = Game1.GetActorPosition(ownerIndex); 
                addBlend = false;                

            

                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    position.X += 0;
                }
                else { position.X -= 0;facingLeft = false; }

                position.Y += 50;

               // This adds pi to whatever rotation the particle already holds rather than setting
               // a new value.
               rotation += 3.14159f; //rotate 180 after all else                    
                origin = new Vector2(87, 10);

                sheetIndex = 42;
                scale.Y = Rand.GetRandomFloat(.5f, .8f);
                scale.X = Rand.GetRandomFloat(3f, 4.5f);

              



                // Example: Y 0.6 and X 4 become 0.24 and 1.6.
                scale *= .4f;


            }

            //supestretch
            if (currentFrame < 8)
            {
                // Over frames 0 to 7 the factors compound to about 2.66 on Y and 0.33 on X. The
                // example becomes roughly 0.64 tall by 0.52 wide, turning a flat slab into an
                // upright spike.
                scale.Y *= 1.13f;
                scale.X *= .87f;
            }
            else
            {
                // After that, height creeps up 0.8% per call while width shrinks 3%.
                scale.Y *= 1.008f;
                scale.X *= .97f;
            }
           
            if (currentFrame > 35)
            {
                // Frames 36 to 55 apply 20 steps of 12, bringing opacity from 255 down to 15.
                opacity -= 12;
            }
            if (currentFrame > 55)
            {
                Reset();
            }
        }
        /// <summary>
        /// Earth-coloured variant of GroundBlast placed 60 below the owner and always launched
        /// upward on sheet 42. Its colour and scale change more slowly, it fades later and it ends
        /// after frame 40.
        /// </summary>
        public void GroundBlastCenter()
        {
            if(currentFrame == 0)
            {
                red = 163;
                green = 137;
                blue = 100;
                opacity = 245;
                position = Game1.GetActorPosition(ownerIndex);

                addBlend = false;

                // Y between -0.4 and -0.01 keeps the launch upward, with a wider spread to either
                // side.
                this.velocity = Rand.GetRandomVector2(-1f, 1f, -.4f, -.01f);



                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    position.X += 0;
                }
                else { position.X -= 0; facingLeft = false; }

                position.Y += 60;


                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0) { rotation *= -1; }
                // Guards the 0/0 case of a zero velocity, as GroundBlast does.
                if (float.IsNaN(rotation)) { rotation = 0; }
                rotation += 3.14159f; //rotate 180 after all else                    
                origin = new Vector2(87, 40);

                sheetIndex = 42;
                scale.Y = Rand.GetRandomFloat(.8f, 1.4f);
                scale.X = Rand.GetRandomFloat(.09f, .4f);
                scale.Y /= Rand.GetRandomInt(4, 6);

                velocity *= Rand.GetRandomFloat(.01f, 5f);
                scale /= Rand.GetRandomFloat(1f, 2f);
            }




            velocity *= .97f;
            
          

            //slight upwards lift
            if (currentFrame > 3)
            {
                // Frames 4 to 40 are 37 steps, taking the colour from (163, 137, 100) to about
                // (89, 26, 26).
                red -= 2;
                green -= 3;
                blue -= 2;
            }

            if (currentFrame > 9)
            {
                scale.Y *= .99f;
                scale.X *= 1.02f;
                origin.Y -= 2;
            }


            //direction snap
            if (currentFrame < 5)
            {
                scale.Y *= 1.2f; //stretch upwards more
            }


            if (currentFrame > 10)
            {
                // Frames 11 to 40 apply 30 steps of 8, taking opacity from 245 to 5.
                opacity -= 8;//fade
            }
            if (currentFrame > 40)
            {
                Reset();
            }

        }
        /// <summary>
        /// Short, expanding burst centred on the owner. It starts near 0.15 scale, grows 0.15 per
        /// call, shifts toward red and ends after frame 13.
        /// </summary>
        public void MissileBlast()
        {
            if (currentFrame == 0) 
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 255;
                position = Game1.GetActorPosition(ownerIndex);
                addBlend = false;
              
                sheetIndex = 16;
                // Origin is the centre of the chosen source rectangle on sheet 0 of the current
                // texture, so rotation and scaling pivot on the middle.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = .15f;
                scale.X = .15f;
                // A random rotation from 0 to about pi varies the look of each burst.
                rotation = Rand.GetRandomFloat(0, 3.14f);
                scale.X += Rand.GetRandomFloat(-.05f, .05f);
                scale.Y += Rand.GetRandomFloat(-.05f, .05f);


            }
             // These run on every call from frame 0: green and blue fall by 1 and 2, so after 14
             // calls the white becomes (255, 241, 227).
             green -= 1;
             blue -= 2;
            // Reset is called before the scale and opacity steps below, and those steps still run
            // in the same call.
            if (currentFrame > 13)
                Reset();
            scale.X += .15f;
            scale.Y += .15f;
            // Frames 10 to 13 apply four steps of 50, taking opacity from 255 to 55.
            if (currentFrame > 9)
                opacity -= 50;
           
        }
        /// <summary>
        /// Pale debris flung outward from the owner with an upward bias. It is drawn additively for
        /// one frame, then darkens and widens until frame 50.
        /// </summary>
        public void ExplodoDust()
        {
            if (currentFrame == 0)
            {
                red = 254;
                green = 255;
                blue = 190;
                position = Game1.GetActorPosition(ownerIndex);
                // Additive blending is active only on frame 0; it is switched off at frame 1,
                // giving a one-frame flash.
                addBlend = true;
                velocity = Rand.GetRandomVector2(-10, 10, -10, 10);
                velocity.Normalize();
                // After Normalize, Y gets a shift from -0.7 to 0.1, which biases the debris
                // upward, and X gets a small jitter.
                velocity.Y += Rand.GetRandomFloat(-.7f, .1f);
                velocity.X += Rand.GetRandomFloat(-.3f, .3f);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0) { rotation *= -1; }
                // The start point is pushed 50 units along the direction so the debris appears
                // away from the centre. The 2 to 25 speed factor is applied only afterward.
                position += velocity * 50;

                origin = new Vector2(58, 175);
                sheetIndex = 13;
                scale.Y = .5f;
                scale.X = Rand.GetRandomFloat(.1f, .8f);
                scale /= Rand.GetRandomFloat(1.5f, 4.5f);
                velocity *= Rand.GetRandomInt(2, 25);

            }

            velocity *= .8f;
            if (currentFrame == 1)
            {
                addBlend = false;

            }
            // Frames 0 to 9 subtract 8, 10 and 6 over 10 steps, giving (174, 155, 130). Frames 10
            // to 50 then subtract 3 over 41 steps, ending at (51, 32, 7).
            if (currentFrame < 10)
            {
                red -= 8;
                green -= 10;
                blue -= 6;
            }
            else
            {
                red -= 3;
                green -= 3;
                blue -= 3;
            }


            // Frames 0 to 2 only lengthen the debris; after that, both axes grow 0.015 per call.
            if (currentFrame < 3)
            {
                scale.Y += .06f;
            }
            else
            {
                scale.Y += .015f;
                scale.X += .015f;
            }

            if (currentFrame > 10)
            {
                // Opacity is never set in this method, so the fade of 6 per call over frames 11 to
                // 50 (240 in all) works from whatever value the particle already holds.
                opacity -= 6;
            }
            if (currentFrame > 50)
            {
                Reset();
            }
        }
        /// <summary>
        /// Dust wave 56 below the owner with random brightness and opacity. It widens slowly while
        /// narrowing, fades from frame 21 and ends after frame 30.
        /// </summary>
        public void JumpWaveOLD()
        {
            if (currentFrame == 0)
            {
                opacity -= (byte)(Rand.GetRandomInt(0, 40));
                // timer is reused as a random darkening amount; with timer 20 the colour starts at
                // (234, 235, 170).
                timer = Rand.GetRandomInt(0, 40);
                red = 254;
                green = 255;
                blue = 190;

                



                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                position = Game1.GetActorPosition(ownerIndex);

                sheetIndex = 13;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                velocity = Rand.GetRandomVector2(-10, 10, -3, 3);
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                scale.X = Rand.GetRandomFloat(.4f, .7f);
                scale.Y = Rand.GetRandomFloat(.5f, .6f);
                position.Y += 56f;
                scale *= Rand.GetRandomFloat(.7f, 1.5f);

            }
            // Multiplying by zero clears velocity on every call, frame 0 included.
            velocity *= 0f;
            scale.Y += .01f;
            // With timer 20, red goes from 234 to 194 over frames 0 to 9, then loses 2 over 21
            // steps to reach 152 at frame 30.
            if (currentFrame < 10)
            {
                red -= 4;
                green -= 4;
                blue -= 3;
            }
            else
            {
                red -= 2;
                green -= 2;
                blue -= 2;
            }

            scale.X *= .99f;
            if (currentFrame > 20)
            {
                // Frames 21 to 30 apply ten steps of 20, removing 200 from opacity.
                opacity -= 20;
            }
            if (currentFrame > 30)
            {
                Reset();
            }
        }
        /// <summary>
        /// Streak spawned near the owner's feet and aimed at a point 150 above the owner, leading
        /// the owner's horizontal motion.
        /// </summary>
        public void JumpSpike()
        {
            if (currentFrame == 0)
            {
                opacity -= (byte)(Rand.GetRandomInt(0, 20));
                position = Game1.GetActorPosition(ownerIndex);
                sheetIndex = 13;
                // The spike starts 60 below the owner, jittered by up to 30 on each axis.
                position.Y += 60;
                position.X += Rand.GetRandomInt(-30, 30);
                position.Y += Rand.GetRandomInt(-30, 30);
                // The aim point is the owner's position raised 150 units and shifted by 12 times
                // the owner's X velocity. Example: owner at (0, 0) moving (2, 0), spike at (10,
                // 50): X = 2 + (0 - 10) + 24 = 16 and Y = -12 + (0 - 50 - 150) = -212. That
                // normalises to about (0.075, -0.997), an angle of about 0.075 radians.
                velocity = Game1.GetActorVelocity(ownerIndex);
                velocity.Y = -12;
                velocity.X += (Game1.GetActorPosition(ownerIndex).X - position.X) + (Game1.GetActorVelocity(ownerIndex).X * 12);
                velocity.Y += (Game1.GetActorPosition(ownerIndex).Y - position.Y - 150);
                velocity.Normalize();
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0) { rotation *= -1; }
                velocity *= Rand.GetRandomFloat(1, 2);
                scale.X = .2f;
                scale.Y = .3f;
                scale.X += Rand.GetRandomFloat(-.05f, .2f);
                scale.Y += Rand.GetRandomFloat(-.2f, .2f);

                // Origin at the bottom centre of the source rectangle, so the streak grows out of
                // its base.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);

                scale *= Rand.GetRandomFloat(1f, 1.13f);
                scale *= .5f;
                // Moves the start point back 5 steps against the travel direction.
                position -= velocity * 5;
            }
            if (currentFrame < 10)
            {
                // Frames 0 to 9 compound 1.075 ten times, making the streak about 2.06 times
                // larger.
                scale *= 1.075f;
            }
            
            red -= 1;
            green -= 1;
            blue -= 1;
            
            scale.X *= .98f;
            scale.Y += .007f;
            // Opacity is reduced only while at least 8 remains, so it never goes below zero here.
            if (opacity >= 8) opacity -= 8;
            if (currentFrame > 30)
            {
                Reset();
            }
        }
        /// <summary>
        /// Puff at the bottom of the owner's hitbox that shoots up for three frames, then flattens
        /// and fades, ending after frame 8.
        /// </summary>
        public void RunDust()
        {
            if (currentFrame == 0)
            {
                
                sheetIndex = 22;
                // A bottom-centre origin anchors the puff on the ground line set below.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
                // Width starts at zero and is built up over the first frames.
                scale.X = 0;
                scale.Y = .8f;
                position = Game1.GetActorPosition(ownerIndex);
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom;
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    // Both facing branches zero the X velocity and the offset, so they differ only
                    // in facingLeft.
                    velocity.X = 0;
                    position.X -= 0;
                }
                else
                {
                    facingLeft = false;
                    velocity.X = 0;
                    position.X += 0;
                }
            }
            // Opacity is never set in this method; it loses 20 on each call.
            opacity -= 20;
            // Trace of Y: 0.8 becomes 1.47, 2.13 and 2.77 over frames 0 to 2, while X reaches
            // about 0.58. After that, Y shrinks by 0.85 times 0.98 per call.
            if (currentFrame < 3)
            {
                scale.Y += .7f;
                scale.X += .2f;
            }
            else 
            {
                scale.X += .03f;
                scale.Y *= .85f;
            }
            scale *= .98f;
           
            if (currentFrame > 8)
            {
                Reset();
            }
        }
        /// <summary>
        /// Glow that starts at twice normal size on the owner and homes in on a point 13 above the
        /// owner's attack target, shrinking to about 0.05 scale by frame 20.
        /// </summary>
        public void WispFinish()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 56;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                scale.X = 2f;
                scale.Y = 2f;
            }
            scale *= .84f;
            // Each call covers 1 / (5 - 0.19 * frame) of the remaining distance: one fifth at
            // frame 0, about 0.32 at frame 10 (divisor 3.1) and about 0.83 at frame 20 (divisor
            // 1.2). The divisor would reach zero only after frame 26, past the Reset at frame 21.
            position += ((new Vector2(Game1.GetActorAttackTargetPos(ownerIndex).X, Game1.GetActorAttackTargetPos(ownerIndex).Y - 13f) - position)) / (5f - (currentFrame * .19f));
            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// Small glow on the owner that drifts a short random way, shrinks 15% per call and turns
        /// blue-green until it ends after frame 15.
        /// </summary>
        public void Wisp()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 56;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                scale.X = .45f;
                scale.Y = .45f;
                // Both Y bounds are -2, so the nudge is always 2 upward, with X from -2 to 2.
                position += Rand.GetRandomVector2(-2f, 2f, -2, -2);
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
            }
            scale *= .85f;
            velocity *= .84f;
            // Red drops 17 per call, reaching 0 at frame 14 from 255, while blue loses only 5, so
            // the white glow turns toward cyan.
            red -= 17;
            blue -= 5;
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Smoke that fades in from black, rises and spins slowly, holds steady, then fades out
        /// over frames 40 to 49 and ends after frame 50.
        /// </summary>
        public void FlameSmoke()
        {
            if (currentFrame == 0)
            {
                fixBlend = false;
                red = 0;
                green = 0;
                blue = 0;
                opacity = 0;
                addBlend = false;
                sheetIndex = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                scale.X = 1;
                scale.Y = 1;

                velocity = Game1.GetActorStoredVelocity(ownerIndex);
                // The spawn spread scales with the owner's stored velocity, up to 3 times each
                // component. The particle then rises at 1 to 3 per call with no sideways drift.
                position += Rand.GetRandomVector2(-velocity.X * 3, velocity.X * 3, -velocity.Y * 3, velocity.Y * 3);
                position.Y -= 20;
                velocity.Y = Rand.GetRandomFloat(-3f, -1f);
                velocity.X = 0;
                scale *= Rand.GetRandomFloat(.5f, 1.2f);
                // Spin rate, added to rotation on each call.
                Zvelocity = Rand.GetRandomFloat(-.06f,.06f);




            }
            rotation += Zvelocity;
            // Trace: frames 0 to 4 bring the colours to 100 and opacity to 20. Frames 5 to 19 take
            // the colours to 10 and opacity to 185. Frames 20 to 39 hold, and frames 40 to 49 end
            // at colours 0 and opacity 5.
            if (currentFrame < 5)
            {
                red += 20;
                blue += 20;
                green += 20;
                opacity += 4;
            }
            else if (currentFrame < 20)
            {
                red -= 6;
                blue -= 6;
                green -= 6;
                opacity += 11;
            }
            else if (currentFrame >= 40 && currentFrame < 50)
            {
                red -= 1;
                blue -= 1;
                green -= 1;
                opacity -= 18;

            }
            scale *= .99f;
           
            if (currentFrame > 50)
            {
                Reset();
            }
        }
        /// <summary>
        /// Flame tongue placed 30 below the bottom of the owner's hitbox, using one of two sprites.
        /// It swells quickly, shifts from white through yellow to orange, fades from frame 21 and
        /// ends after frame 34.
        /// </summary>
        public void Flames()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 0;
                addBlend = false;
                fixBlend = false;
                // A random draw compared with 1 chooses sheet 25 or 24; a later draw of the same
                // kind picks whether the flame is mirrored.
                if (Rand.GetRandomInt(0, 2) == 1)
                {
                    sheetIndex = 25;
                }
                else
                {
                    sheetIndex = 24;
                }
                // A bottom-centre origin makes the flame grow upward from its base.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
                position = Game1.GetActorPosition(ownerIndex);
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom +30;
                scale.X = 1;
                scale.Y = .8f;

                velocity = Game1.GetActorStoredVelocity(ownerIndex);
                // The spawn spread follows the owner's stored velocity, 2 times on X and 3 times
                // on Y. The flame then rises at 0.5 to 2 per call.
                position += Rand.GetRandomVector2(-velocity.X * 2, velocity.X * 2, -velocity.Y * 3, velocity.Y * 3);
                velocity.Y = Rand.GetRandomFloat(-2f, -.5f);
                velocity.X = 0;
                scale *= Rand.GetRandomFloat(.7f, 1f);
                scale.X *= Rand.GetRandomFloat(.8f, 1.7f);
                scale.Y *= Rand.GetRandomFloat(.2f, 1f);
                if (Rand.GetRandomInt(0, 2) == 1)
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                // Here Zvelocity is added to scale.Y on each call, a small random height drift
                // rather than a spin.
                Zvelocity = Rand.GetRandomFloat(-.005f, .005f);
                // The final 0.1 factor leaves the width between about 0.056 and 0.17 and the
                // height between about 0.011 and 0.08 before the growth phase.
                scale *= .1f;
            }
             // Frames 0 to 4 take blue to 175 and green to 215. From frame 5, blue is held at 0
             // and green falls 9 per call to 80 at frame 19, giving an orange tone.
             if (currentFrame < 5)
            {
                blue -= 16;
                green -= 8;
            }
            else if (currentFrame < 20)
            {
                blue = 0;
                green -= 9;
            }

             if (currentFrame < 12)
             {
                 // The factor drops from 1.4 at frame 0 to 1.07 at frame 11; the twelve factors
                 // multiply to about 12.
                 scale *= 1.4f - (currentFrame * .03f);
             }
           
             // Opacity starts at 0 and gains 2 on every call.
             opacity += 2;
             if (currentFrame > 20)
             {
                 opacity = (byte)Deplete(opacity, 15);
                 red = (byte)Deplete(red, 15);
                 green = (byte)Deplete(green, 15);
                 blue = (byte)Deplete(blue, 15);
                 //begin fadeout after 20 frames
             }
             scale.X *= .97f;
             scale.Y += Zvelocity;

              if (currentFrame > 34)
                  {
                      Reset();
                  }
              }
        /// <summary>
        /// Flare placed 50 to one side of the owner and 7 above, flickering between two sprites
        /// every frame until it ends after frame 32.
        /// </summary>
        public void DogPeeFlare()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 255;
                addBlend = false;
                sheetIndex = 28;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                // A true result from GetActorFacing moves the flare 50 in positive X; false moves
                // it 50 in negative X.
                if (Game1.GetActorFacing(ownerIndex))
                {
                    position.X += 50;
                }
                else
                {
                    position.X -= 50;
                }
                position.Y -= 7;
            }
            // Even frames use sheet 28 and odd frames use 65. The origin is recomputed each time,
            // so each sprite stays centred on the same point even if the two differ in size.
            if (currentFrame % 2 == 0)
            {
                sheetIndex = 28;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
            }
            else
            {
                sheetIndex = 65;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
            }
            if (currentFrame > 32)
            {
                Reset();
            }
        }

        /// <summary>
        /// Burst at the owner's strike spot, offset by 30 times GetActorChaos. It grows quickly
        /// while keeping its shape, fades toward red and ends after frame 20.
        /// </summary>
        public void WildShockwave()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 255;
                sheetIndex = 10;
                this.DefaultSprite();

                addBlend = true;
                fixBlend = true;
                position = Game1.GetActorStrikeSpot(ownerIndex);
                position += Game1.GetActorChaos(ownerIndex)*30;

                scale.X = .1f;
                scale.X += Rand.GetRandomFloat(0f, .1f);
                scale.Y = .4f;
                scale.Y += Rand.GetRandomFloat(0f, .2f);
                // Normalising makes scale a unit vector that keeps only the aspect ratio: (0.15,
                // 0.5) becomes about (0.29, 0.96).
                scale.Normalize();
                // Zvelocity here is the growth per call: 0.2, multiplied by 2.5 when
                // GetActorSmashed is true, then raised by 0.1% per point of GetActorWildPlusPOW.
                Zvelocity = .2f;
                rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);

                if (Game1.GetActorSmashed(ownerIndex)) { Zvelocity *= 2.5f; }



                Zvelocity *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * .001f);
            }
            // Y gains Zvelocity times the Y/X ratio and X gains Zvelocity, so Y/X stays fixed: (Y
            // + rZ) / (X + Z) = r. With 0.87 decay, a start of 0.2 adds about 1.46 to X by frame
            // 20.
            scale.Y += ((scale.Y / scale.X) * Zvelocity);
            scale.X += Zvelocity;
           
            Zvelocity *= .87f;
            // Over 21 calls, green and blue lose 252 each, going from 255 to 3 and leaving red.
            green -= 12;
            blue -= 12;
            // Opacity loses 12 on frames 7 to 20 and a further 16 on frames 16 to 20, 248 in all,
            // taking it from 255 to 7.
            if (currentFrame > 6)
            {
                opacity -= 12;
            }
            if (currentFrame > 15)
            {
                opacity -= 16;
            }
            if (currentFrame > 20)
            {
                Reset();
            }
        }

        /// <summary>
        /// Flickering ember launched from the owner and thrown backward against the owner's travel.
        /// It changes with the owner's special-charge frame and ends after frame 9, or as soon as
        /// the owner's health is below 1.
        /// </summary>
        public void DogFireball()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 29;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 30);
                position = Game1.GetActorPosition(ownerIndex);
                // The ember starts one step ahead of the owner along its velocity, with jitter of
                // up to 10 each way.
                position += Game1.GetActorVelocity(ownerIndex);
                position += Rand.GetRandomVector2(-10, 10, -10, 10);

                scale.X = 1;
                scale.Y = 1;
                scale.X += Rand.GetRandomFloat(-.1f,.1f);
                scale.Y += Rand.GetRandomFloat(-.1f, .1f);
                velocity = Game1.GetActorVelocity(ownerIndex);
                // The angle is taken from the owner's velocity before that velocity is reversed
                // and scaled by 0.6, so the ember faces the owner's travel while moving backward.
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0) { rotation *= -1; }
                velocity *= -.6f;
                // Past the charge frame, size shrinks with the distance past it: 5 frames past
                // gives (30 - 5) * 0.01 = 0.25. The ember also gets a random kick of up to 30 per
                // axis.
                if(Game1.GetActorFrame(ownerIndex) > (int)DogData.FrameTime.specialCharge)
                {
                    scale *= (float)((30 - (Game1.GetActorFrame(ownerIndex) - (int)DogData.FrameTime.specialCharge))) * .01f;
                    velocity += Rand.GetRandomVector2(-30,30,-30,30);
                }
            }
            velocity *= .8f;
            // Before the charge frame the ember narrows by 0.09 per call; at or after it, the drag
            // becomes 0.8 times 0.94.
            if (Game1.GetActorFrame(ownerIndex) < (int)DogData.FrameTime.specialCharge)
            {
                scale.X -= .09f;
            }
            else
            {
                velocity *= .94f;
            }
            scale *= .95f;
            
            green -= 20;
            blue -= 20;
            // Opacity is never set in this method and falls 10 per call.
            opacity -= 10;

            // Even frames show pure red and odd frames white, overwriting the green and blue
            // decrements above.
            if (currentFrame % 2 == 0)
            {
                red = 255;
                green = 0;
                blue = 0;
            }
            else
            {
                red = 255;
                green = 255;
                blue = 255;
            }
            if (currentFrame > 9 || Game1.GetActorHealth(ownerIndex) < 1f)
            {
                Reset();
            }
        }
    }
}
