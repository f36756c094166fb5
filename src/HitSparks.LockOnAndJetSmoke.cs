/*
 * Runs one frame of a spark or effect particle for each behavior method in HitSparks. Every
 * behavior branches on currentFrame. Frame 0 sets position, velocity, scale, rotation and color
 * from the owning actor, which is read through Game1 accessors keyed by ownerIndex, and from Rand.
 * Later frames apply damping, growth, drift, flicker and fades. Once the method's frame limit is
 * passed it calls Reset, which restores defaults and clears alive, currentFrame and sparkType.
 * FixColor turns red, green, blue and opacity into the color value the sprite uses.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Thin streak launched from the owner's strike spot. Its size and speed grow with
        /// GetActorWildPlusPOW and are enlarged further when the owner is smashed. It flickers
        /// white and red for frames 0 to 6, then recolors and brightens until it is reset after
        /// frame 24.
        /// </summary>
        public void     StrikeSpark()
        {
            if(currentFrame == 0)
            {
                addBlend        = false;
                fixBlend        = false;
                sheetIndex      = 58;
                texture         = 1;
                DefaultSprite();
                opacity         = 40;
                red             = 255;
                green           = 255;
                blue            = 255;
                position        = Game1.GetActorStrikeSpot(ownerIndex);
                position        += Game1.GetActorChaos(ownerIndex) * 30;

                // The random vector is normalized, so the ranges here only choose a heading. The
                // length comes from the next line.
                velocity        = Rand.GetRandomVector2(-1,1,-1,1);
                velocity.Normalize();
                velocity        *= Rand.GetRandomFloat(10,1);
                // Example: a WildPlusPOW of 100 multiplies the current scale by 0.38 + 0.19 =
                // 0.57.
                scale           *= 0.38f + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0019f;

                // Narrowing X and stretching Y turns the sprite into a streak before the overall
                // random resize.
                scale.X         *= Rand.GetRandomFloat(0.1f,0.2f);
                scale.Y         *= Rand.GetRandomFloat(1.4f,1.7f);
                scale           *= Rand.GetRandomFloat(0.4f,1.45f);
                // Acos of -Y over the vector length is the angle, from 0 to pi, between the
                // velocity and (0, -1). The flip below makes it negative for leftward motion.
                // Example: (1, 0) gives about 1.571, (-1, 0) about -1.571 and (0, -1) gives 0.
                rotation        = (float)Math.Acos( (-1 *velocity.Y)/ Math.Sqrt( (velocity.X * velocity.X) + (velocity.Y * velocity.Y) ));
                
                if(velocity.X < 0)
                    rotation *= -1;

                Zvelocity      = Rand.GetRandomFloat(0.9f,0.96f);

                velocity        *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.02f;
                scale.Y         += Game1.GetActorWildPlusPOW(ownerIndex) * 0.0014f;
                // Faster sparks get longer streaks. This is measured before the 1.3 boost, so the
                // boost does not lengthen the streak.
                scale.Y         += velocity.Length() * 0.04f;
                velocity        *= 1.3f;

                if(Game1.GetActorSmashed(ownerIndex))
                {
                    scale       *= 2f;
                    scale.Y     *= 1.4f;
                    velocity    *= 1.8f;
                }

            } //end of intialization    
            // Runs on every frame, including frame 0, so the spark slows by 4 to 10 percent per
            // frame.
            velocity        *= Zvelocity;
            // Each frame scale.Y closes 14 percent of its gap to scale.X, so the streak shortens
            // toward a round shape.
            scale.Y         += (scale.X - scale.Y) * 0.14F;

                // Frames 0 to 6 override the initial color: white on even frames, red on odd
                // frames.
                if(currentFrame < 7 ) //hit color
                {
                    if(currentFrame % 2 == 0)
                    {
                        red = 255;    green = 255;    blue = 255;
                    }
                    else
                    {
                        red = 255;    green = 0;      blue = 0;        
                    }
                }

                else
                {
                    // On frame 7 these changes are overwritten just below. From frame 8 on, green
                    // falls by 5 and opacity rises by 4 each frame.
                    green   -= 5;
                    opacity += 4;

                    if(currentFrame == 7)
                    {
                        green       = 220; 
                        opacity     = 68;
                    }

                    // From frame 15, green falls by 13 and opacity rises by 5 each frame in total.
                    // Green goes 220 at frame 7, 185 at frame 14 and 55 at frame 24. Opacity goes
                    // 68, 96 and 146 at those frames.
                    if(currentFrame > 14)
                    {
                        opacity++;
                        green   -= 8;
                        scale  *= 0.92f;
                        velocity*= 0.93f;
                        scale.Y += (scale.X - scale.Y) * 0.01F;
                    }

                    if(currentFrame > 24)
                        Reset();
                }
        }

        /// <summary>
        /// Additive streak spark from sheet index 8, stretched along its travel direction. It slows
        /// and shortens, then fades and shifts its color after frame 10.
        /// </summary>
        public void      StrikeSparkNotAsOld()
        {
            if(currentFrame == 0)
            {
                addBlend    = true;
                sheetIndex  = 8;
                origin      = new Vector2(32, 32);
                scale       = new Vector2(0.30F, 0.3F);
                scale       += Rand.GetRandomVector2(0, 0.30f, 0, 0.30f);
                // Stretches Y five times and halves X, so the sprite becomes a long sliver.
                scale.Y     *= 5;
                scale.X     *= 0.5f;
                opacity     = 255;
                red         = 255;  
                green       = 255;  
                blue        = 255;
                position    = Game1.GetActorStrikeSpot(ownerIndex);
                position    += Game1.GetActorChaos(ownerIndex) * 30;
                velocity.X  = Rand.GetRandomFloat(-2,2);
                velocity.Y  = Rand.GetRandomFloat(-2,2);
                velocity.Normalize();
                scale       *= 0.5f + Game1.GetActorWildPlusPOW(ownerIndex) * 0.002f;
                rotation    = (float)Math.Acos( (-1 *velocity.Y)/ Math.Sqrt( (velocity.X * velocity.X) + (velocity.Y * velocity.Y) ));
                
                if(velocity.X < 0)
                    rotation *= -1;
                velocity    *= Rand.GetRandomFloat(1,5);
                // Example: a random factor of 3 with WildPlusPOW 50 gives 3 × 2.5 × 2 = 15.
                velocity    *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.03f;
                scale.Y     += Game1.GetActorWildPlusPOW(ownerIndex) * 0.0021f;
                velocity    *= 2;
            }
            velocity    *= 0.94f;
            // The length shrinks 5.5 percent per frame, on top of the 6 percent slowdown above.
            scale.Y     *= 0.945f;
            
            // Over frames 11 to 24: opacity 255 to 45, red to 227, green to 199, blue to 31.
            if(currentFrame > 10)
            {
                opacity -=  15;
                red -=      2;
                green -=    4;
                blue -=     16;
                scale *= 0.97f;
            }

            if(currentFrame > 24)
                Reset();

        }

        /// <summary>
        /// Lock-on marker that homes onto a point near its owner. It shrinks and unspins for 30
        /// frames, then blinks red until it is reset after frame 90.
        /// </summary>
        public void      LockOn()
        {
            if(currentFrame == 0)
            {
                fixBlend    = false;
                sheetIndex  = 33;
                StandardSprite();
                position    = Game1.GetActorPosition(ownerIndex);
                // Spawns up to 60 px away from the owner on each axis.
                position    += Rand.GetRandomVector2(-60,60,-60,60);
                // originalPosition is used here as a fixed random offset from the owner that the
                // marker homes toward.
                originalPosition = Rand.GetRandomVector2(-20,20,-20,20);
                red         = 0;
                green       = 120;
                blue        = 255;
                opacity     = 100;
                scale.X     = 3.5f;
                scale.Y     = 3.5f;
                rotation    = -2;
                facingLeft  = true;
            }
            // Each frame the marker moves a fifth of the remaining distance toward owner plus
            // offset, and it follows the owner as it moves. Example: 50 px away becomes 40, then
            // 32.
            position    += (((Game1.GetActorPosition(ownerIndex) + originalPosition) - position))/5;

            // Over frames 0 to 29 the scale falls from 3.5 to about 3.5 × 0.96^30 ≈ 1.03. The
            // rotation of -2 decays to about -0.015.
            if(currentFrame < 30)
            {
                scale       *= 0.96f;
                rotation    *= 0.85f;
                // Opacity is held at 0 for these frames while the four-color cycle below runs.
                opacity     = 0;

                if(currentFrame % 4 == 0)
                {
                    red         = 0;
                    green       = 255;
                    blue        = 255;
                }

                else if(currentFrame % 4 == 1)
                {
                    red         = 0;
                    green       = 0;
                    blue        = 255;
                }
                
                else if(currentFrame % 4 == 2)
                {
                    red         = 0;
                    green       = 255;
                    blue        = 0;
                }
                
                else if(currentFrame % 4 == 3)
                {
                    red         = 0;
                    green       = 0;
                    blue        = 0;
                }

            }

            else
            {
                // From frame 30 a three-frame cycle runs in which only the first frame is opaque,
                // so the marker shows one frame in three.
                if(currentFrame % 3 == 0)
                {
                    red         = 255;
                    green       = 0;
                    blue        = 0;
                    opacity     = 255;
                }

                else if(currentFrame % 3 == 1)
                {
                    red         = 255;
                    green       = 0;
                    blue        = 0;
                    opacity     = 0;
                }
                
                else if(currentFrame % 3 == 2)
                {
                    red         = 0;
                    green       = 0;
                    blue        = 0;
                    opacity     = 0;
                }
            }

            if(currentFrame == 30)
            {
                red     = 255;
                green   = 0;
                blue    = 0;
                opacity = 255;
            }
            
            if(currentFrame > 90)
                Reset();

        }

        /// <summary>
        /// Gun-lock marker that closes in on its owner with shrinking side-to-side jumps for 30
        /// frames, then blinks in red until it is reset after frame 60.
        /// </summary>
        public void      GunLock()
        {
            if(currentFrame == 0)
            {
                fixBlend    = false;
                sheetIndex  = 70;
                StandardSprite();
                position    = Game1.GetActorPosition(ownerIndex);
                red         = 0;
                green       = 120;
                blue        = 255;
                opacity     = 100;
                scale.X     = 0.5f;
                scale.Y     = 0.5f;
                rotation    = -2;
                facingLeft  = true;
            }

            // Rotation flips sign and loses 10 percent each frame: -2, 1.8, -1.62 and so on.
            rotation    *= -0.9f;

            if(currentFrame < 30)
            {
                // Re-anchored to the owner each frame, then pushed (30 - frame) × 20 px to
                // alternating sides. Frame 0 is +600, frame 1 is -580 and frame 29 is -20, so the
                // marker converges on the owner.
                position    = Game1.GetActorPosition(ownerIndex);
                // Green climbs 4 per frame, from 120 to 240 by frame 29.
                green       += 4;

                if(currentFrame % 2 == 0)
                    position.X  += (30 - currentFrame) * 20;
                

                else
                    position.X  -= (30 - currentFrame) * 20;


            }

            else
            {
                // After the lock the marker sits on the owner and is visible on even frames only.
                position    = Game1.GetActorPosition(ownerIndex);
                if(currentFrame % 2 == 0)
                {
                    opacity     = 255;
                }

                else
                {
                    opacity     = 0;
                }
            }

            if(currentFrame == 30)
            {
                red     = 255;
                green   = 0;
                blue    = 0;
                opacity = 255;
            }
            
            if(currentFrame > 60)
                Reset();

        }

        /// <summary>
        /// Smoke puff spawned 89 px to one side of the owner and 26 px below it. It spins, drifts,
        /// grows, greys and darkens, then fades and is reset after frame 50.
        /// </summary>
        public void      JetDashSmoke1()
        {
            if(currentFrame == 0)
            {
                sheetIndex  = 0;
                StandardSprite();
                position    = Game1.GetActorPosition(ownerIndex);
                position    += Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity    = Rand.GetRandomVector2(-5,5, -5, 5);
                // The puff goes 89 px right when the owner faces left, and 89 px left otherwise.
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    position.X += 89;                    
                else
                    position.X -= 89;
                position.Y  += 26;
                opacity     = 0;
                red         = 255;
                green       = 255;
                blue        = 255;
                // Multiplies whatever scale StandardSprite left.
                scale       *= 0.3f;
                
                scale       *= Rand.GetRandomFloat(0.7f, 1);
                fixBlend    = false;
                // Zvelocity is the initial spin per frame, added to rotation and decayed by 0.9
                // each frame below.
                Zvelocity   = Rand.GetRandomFloat(-2,2);
            }
            
            rotation    += Zvelocity;
            Zvelocity   *= 0.9f;
            velocity    *= 0.93f;
            // Growing 2.3 percent per frame roughly triples the size over fifty frames.
            scale       *= 1.023f;
            velocity.Y  -= 0.05f;

            // Opacity rises from 0 to 252 over frames 0 to 5.
            if(currentFrame < 6)
                opacity     += 42;

            // Red falls from 255 to 87 over frames 0 to 3 while green and blue stay at 255. Frame
            // 4 then replaces the color with grey 168.
            if(currentFrame < 4)
                red         -= 42;

            if(currentFrame == 4)
            {
                red     = 168;
                green   = 168;
                blue    = 168;
            }

            // If the owner's frame value exceeds 15, early frames shrink the puff by 0.7 each,
            // down to about 0.7^6 ≈ 0.12.
            if(currentFrame < 6 && Game1.GetActorFrame(ownerIndex) > 15)
            {
                scale *= 0.7f;
            }

            // The grey darkens by 3 per frame over frames 6 to 49, from 168 to 36.
            if(currentFrame < 50 && currentFrame > 5)
            {
                red    -= 3;
                green  -= 3;
                blue   -= 3;
            }

            // Opacity drops from 252 to 132 by frame 50, and the puff is reset on frame 51.
            if(currentFrame > 40)
                opacity     -= 12;

            if(currentFrame > 50)
                Reset();

        }
        
        /// <summary>
        /// Same per-frame update as JetDashSmoke1. Only the spawn point differs: 8 px to the side
        /// and 45 px below the owner.
        /// </summary>
        public void      JetDashSmoke2()
        {
            if(currentFrame == 0)
            {
                sheetIndex  = 0;
                StandardSprite();
                position    = Game1.GetActorPosition(ownerIndex);
                position    += Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity    = Rand.GetRandomVector2(-5,5, -5, 5);
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    position.X += 8;                    
                else
                    position.X -= 8;
                position.Y  += 45;
                opacity     = 0;
                red         = 255;
                green       = 255;
                blue        = 255;
                scale       *= 0.3f;
    
                scale       *= Rand.GetRandomFloat(0.7f, 1);
                fixBlend    = false;
                Zvelocity   = Rand.GetRandomFloat(-2,2);
            }

            rotation    += Zvelocity;
            Zvelocity   *= 0.9f;
            velocity    *= 0.93f;
            scale       *= 1.023f;
            velocity.Y  -= 0.05f;

            if(currentFrame < 6)
                opacity     += 42;

            if(currentFrame < 4)
                red         -= 42;

            if(currentFrame == 4)
            {
                red     = 168;
                green   = 168;
                blue    = 168;
            }

            if(currentFrame < 6 && Game1.GetActorFrame(ownerIndex) > 15)
            {
                scale *= 0.7f;
            }

            if(currentFrame < 50 && currentFrame > 5)
            {
                red    -= 3;
                green  -= 3;
                blue   -= 3;
            }

            if(currentFrame > 40)
                opacity     -= 12;

            if(currentFrame > 50)
                Reset();

        }
        
        /// <summary>
        /// Same per-frame update as JetDashSmoke1. The spawn point is 8 px to the side, at the
        /// bottom edge of the owner's hitbox.
        /// </summary>
        public void      JetDashSmoke3()
        {
            if(currentFrame == 0)
            {
                sheetIndex  = 0;
                StandardSprite();
                position    = Game1.GetActorPosition(ownerIndex);
                // Only Y is replaced by the hitbox's Bottom. X stays at the owner's X.
                position.Y  = Game1.GetActorHitBox(ownerIndex).Bottom;
                velocity    = Rand.GetRandomVector2(-5,5, -5, 5);
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    position.X += 8;                    
                else
                    position.X -= 8;

                opacity     = 0;
                red         = 255;
                green       = 255;
                blue        = 255;
                scale       *= 0.3f;
    
                scale       *= Rand.GetRandomFloat(0.7f, 1);
                fixBlend    = false;
                Zvelocity   = Rand.GetRandomFloat(-2,2);
            }

            rotation    += Zvelocity;
            Zvelocity   *= 0.9f;
            velocity    *= 0.93f;
            scale       *= 1.023f;
            velocity.Y  -= 0.05f;

            if(currentFrame < 6)
                opacity     += 42;

            if(currentFrame < 4)
                red         -= 42;

            if(currentFrame == 4)
            {
                red     = 168;
                green   = 168;
                blue    = 168;
            }

            if(currentFrame < 6 && Game1.GetActorFrame(ownerIndex) > 15)
            {
                scale *= 0.7f;
            }

            if(currentFrame < 50 && currentFrame > 5)
            {
                red    -= 3;
                green  -= 3;
                blue   -= 3;
            }

            if(currentFrame > 40)
                opacity     -= 12;

            if(currentFrame > 50)
                Reset();

        }

        /// <summary>
        /// Smoke puff spawned 59 px to the side of the owner and 50 px above it. It spins, grows
        /// and darkens, then fades with a vertical pull after frame 40 until it is reset after
        /// frame 60.
        /// </summary>
        public void      JetDiveSmoke()
        {
            if(currentFrame == 0)
            {
                sheetIndex  = 0;
                StandardSprite();
                position    = Game1.GetActorPosition(ownerIndex);
                position    += Rand.GetRandomVector2(-1, 1, -7, 7);
                // The Y component is drawn between -5 and 0.
                velocity    = Rand.GetRandomVector2(-5,5, -5, 0);
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    position.X += 59;                    
                else
                    position.X -= 59;
                position.Y  -= 50;
                // Action 239 moves the spawn point down 47 px, which nearly cancels the 50 px
                // raise.
                if(Game1.GetActorAction(ownerIndex) == 239)
                    position.Y += 47;
                // No color is set here, so red, green and blue start from their current values,
                // 255 after Reset.
                opacity     = 0;
                scale       *= 0.4f;
                fixBlend    = false;
                Zvelocity   = Rand.GetRandomFloat(-2,2);
            }
            
            rotation    += Zvelocity;
            Zvelocity   *= 0.9f;
            velocity    *= 0.93f;
            scale       *= 1.023f;

            if(currentFrame < 6)
                opacity     += 42;

            // Each channel darkens by 5 per frame over frames 0 to 49.
            if(currentFrame < 50)
            {
                red    -= 5;
                green  -= 5;
                blue   -= 5;
            }

            // Opacity peaks at 252 and, after losing 12 per frame over frames 41 to 60, reaches 12
            // just before the reset.
            if(currentFrame > 40)
            {
                opacity     -= 12;
                velocity.Y  -= 0.05f;
            }
            if(currentFrame > 60)
                Reset();
        }

        /// <summary>
        /// Very long red beam anchored beside its owner that sweeps at a fixed rate. It flickers in
        /// a three-frame cycle and thins out before it is reset after frame 60 or when the owner's
        /// health reaches 0.
        /// </summary>
        public void      LaserSightSweep()
        {
            if(currentFrame == 0)
            {
                sheetIndex  = 27;
                StandardSprite();
                // The origin is the bottom centre of the source rectangle, so the beam pivots at
                // its base and the Y scale of 2000 extends it far out.
                origin      = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2,Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
                green       = 0;
                blue        = 0;
                scale.X     = 0.3f;
                scale.Y     = 2000;
                addBlend    = true;

                // Zvelocity is the sweep per frame. Over 61 frames the beam turns about 1.22 rad
                // from its starting angle of 3.
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    Zvelocity = 0.02f;                    
                else
                    Zvelocity = -0.02f;
                rotation    = 3;
            }
            
            // Flicker cycle: wide and additive, then thin and normal, then hidden. The hidden
            // frame keeps width 0.30 from the frame before.
            if(currentFrame % 3 == 0)
            {
                addBlend    = true;
                red         = 255;
                green       = 0;
                blue        = 0;
                opacity     = 255;
                scale.X     = 0.45f;
            }

            else if(currentFrame % 3 == 1)
            {
                addBlend    = false;
                red         = 255;
                green       = 0;
                blue        = 0;
                opacity     = 255;
                scale.X     = 0.30f;
            }

            else
            {
                addBlend    = false;
                red         = 255;
                green       = 0;
                blue        = 0;
                opacity     = 0;
            }
            // Re-anchored every frame, 15 px toward the side the owner faces and 7 px down.
            position    = Game1.GetActorPosition(ownerIndex);
            
            if(Game1.GetActorFacing(ownerIndex))//facing left
                position.X  -= 15;                    
            else
                position.X  += 15;
            position.Y  += 7;
                
            rotation    += Zvelocity;

            // Frames 56 to 60 multiply the width set above by 0.8. Example: frame 57 gives 0.45 ×
            // 0.8 = 0.36. Red drops 10 per frame.
            if(currentFrame > 55)
            {
                scale.X     *= 0.8f;
                red         -= 10;
            }

            if(currentFrame > 60 || Game1.GetActorHealth(ownerIndex) <= 0)
                Reset();
        }

        /// <summary>
        /// Long red beam from its owner that eases its angle toward the owner's attack target. It
        /// flickers like LaserSightSweep and thins after frame 110, then is reset after frame 140
        /// or when the owner's health reaches 0.
        /// </summary>
        public void      LaserSight()
        {
            if(currentFrame == 0)
            {
                sheetIndex  = 27;
                StandardSprite();
                origin      = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2,Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
                green       = 0;
                blue        = 0;
                scale.X     = 0.25f;
                scale.Y     = 2000;
                addBlend    = true;

                rotation    = Rand.GetRandomFloat(-3, 3);
            }
            
            if(currentFrame % 3 == 0)
            {
                addBlend    = true;
                red         = 255;
                green       = 0;
                blue        = 0;
                opacity     = 255;
                scale.X     = 0.45f;
            }

            else if(currentFrame % 3 == 1)
            {
                addBlend    = false;
                red         = 255;
                green       = 0;
                blue        = 0;
                opacity     = 255;
                scale.X     = 0.30f;
            }

            else
            {
                addBlend    = false;
                red         = 255;
                green       = 0;
                blue        = 0;
                opacity     = 0;
            }
            position    = Game1.GetActorPosition(ownerIndex);
            velocity    = Game1.GetActorAttackTargetPos(ownerIndex) - position;

            Zvelocity   = (float)Math.Acos( (-1 *velocity.Y)/ Math.Sqrt( (velocity.X * velocity.X) + (velocity.Y * velocity.Y) ));
            
            if(velocity.X < 0)
                Zvelocity *= -1;
            // Rotation closes 10 percent of its gap to the target angle each frame. Example: from
            // 0 toward 1 it goes 0.1, 0.19, 0.271.
            rotation    += (Zvelocity - rotation) * 0.1f;
            velocity.Normalize();
            // The beam's base sits 14 px from the owner, toward the target.
            position    += velocity * 14;
            velocity    *= 0;

            // For actor type 38 the counter jumps from 50 to 90, which cuts 40 frames from the
            // beam's life.
            if(Game1.GetActorType(ownerIndex) == 38
            && currentFrame == 50)
                currentFrame = 90;

            if(currentFrame > 110)
            {
                scale.X     *= 0.9f;
                red         -= 5;
            }

            if(currentFrame > 140 || Game1.GetActorHealth(ownerIndex) <= 0)
                Reset();
        }
    
        /// <summary>
        /// Additive blast streak that leaves the owner horizontally, away from the facing side. It
        /// widens and thins, then fades after frame 10 and is reset after frame 20.
        /// </summary>
        public void      LongBlast()
        {
            // These fields and color decrements run before the frame-0 block. On frame 0 that
            // block overwrites the color with 200.
            addBlend    = true;
            sheetIndex  = 36;
            origin      = new Vector2(33, -10);
            green       -= 7;
            red         -= 10;

            if(currentFrame == 0)
            {
                position    = Game1.GetActorPosition(ownerIndex);
                velocity    = Game1.GetActorVelocity(ownerIndex);

                // X is forced positive when the owner faces left and negative otherwise.
                if(Game1.GetActorFacing(ownerIndex))//facing left
                {    if(velocity.X < 0) velocity.X *= -1;}
                else
                {    if(velocity.X > 0) velocity.X *= -1;}

                // Scaling Y by a random factor within ±0.2 keeps the normalized direction close to
                // horizontal.
                velocity.Y  *= Rand.GetRandomFloat(-0.2f,0.2f);
                velocity.Normalize();
                scale       = new Vector2(2.9f, 1.2f);
                opacity     = 255;
                red         = 200;
                green       = 200;
                blue        = 200;
                rotation    = (float)Math.Acos( (-1 *velocity.Y)/ Math.Sqrt( (velocity.X * velocity.X) + (velocity.Y * velocity.Y) ));
                
                if(velocity.X < 0)
                    rotation *= -1;
                // Adding about pi turns the sprite to face opposite its direction of travel.
                rotation    += 3.14f;
                velocity    *= Rand.GetRandomFloat(5,9);
            }

            // Each frame speed drops 10 percent, length grows 6 percent and width drops 20
            // percent.
            velocity    *= 0.9f;
            scale.Y     *= 1.06f;
            scale.X     *= 0.8f;

            // By frame 20 red reaches exactly 0 (200 - 20 × 10), green reaches 60 and opacity 55.
            if(currentFrame > 10)
                opacity -=  20;

            if(currentFrame > 20)
                Reset();

        }
        
        /// <summary>
        /// Additive guard spark placed 65 px to the side of the owner. It streaks outward and
        /// shrinks, then fades after frame 10 and is reset after frame 20.
        /// </summary>
        public void      GuardSpark()
        {
            addBlend    = true;
            sheetIndex  = 8;
            origin      = new Vector2(32, 32);
            green       -= 7;
            red         -= 10;

            if(currentFrame == 0)
            {
                scale       = new Vector2(0.3f, 0.3f);
                scale       += Rand.GetRandomVector2(0, 0.3f, 0, 0.3f);
                scale.Y     *= 4;
                scale.X     /= 3;
                opacity     = 255;
                red         = 255;  
                green       = 220;  
                blue        = 255;
                position    = Game1.GetActorPosition(ownerIndex);
                velocity.X  = Rand.GetRandomFloat(0,-2);
                velocity.Y  = Rand.GetRandomFloat(-2,2);
                scale       *= 0.5f;

                // The angle is taken before the ×4 speed-up, which does not change the direction.
                rotation    = (float)Math.Acos( (-1 *velocity.Y)/ Math.Sqrt( (velocity.X * velocity.X) + (velocity.Y * velocity.Y) ));
                
                if(velocity.X < 0)
                    rotation *= -1;
                velocity    *= 4;
            
                // When the owner faces left, velocity X and rotation are mirrored and the spark is
                // placed 65 px left. Otherwise it is placed 65 px right.
                if(Game1.GetActorFacing(ownerIndex))//facing left
                {
                    facingLeft  = true; 
                    velocity.X  *= -1;
                    position.X  -= 65;
                    rotation    *= -1;
                }

                else
                {
                    facingLeft  = false;
                    position.X += 65;
                }
            }

            velocity    *= 0.99f;
            // The length drops by a fixed 0.05 per frame.
            scale.Y     -= 0.05f;

            // By frame 20 opacity is 105, red is 55 and green is 80.
            if(currentFrame > 10)
                opacity -=  15;

            if(currentFrame > 20)
                Reset();

        }
        
        /// <summary>
        /// Additive spark from sheet index 14 that flies out at random, slowly grows or shrinks,
        /// and fades after frame 15 until it is reset after frame 25.
        /// </summary>
        public void      StrikeSparkOLD()
        {
            addBlend    = true;
            sheetIndex  = 14;
            origin      = new Vector2(16, 16);
            green       -= 5;
            blue        -= 10;

            if(currentFrame == 0)
            {
                scale       = new Vector2(0.3f, 0.3f);
                scale       += Rand.GetRandomVector2(0, 0.3f, 0, 0.3f);
                opacity     = 255;
                red         = 255;  
                green       = 255;  
                blue        = 255;
                position    = Game1.GetActorPosition(ownerIndex);
                // Zvelocity is a growth rate: both scale axes change by 0.01 × Zvelocity per
                // frame.
                Zvelocity   = Rand.GetRandomFloat(-1,1);
                velocity.X  = Rand.GetRandomFloat(-3,3);
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    velocity.X *= -1;
                velocity.Y  = Rand.GetRandomFloat(-3,3);
                scale       *= 0.85f;

                // There is no sign flip here, so rotation stays between 0 and pi whichever way the
                // spark moves.
                rotation    = (float)Math.Acos( (-1 *velocity.Y)/ Math.Sqrt( (velocity.X * velocity.X) + (velocity.Y * velocity.Y) ));
                velocity    *= 4;
            }

            velocity    *= 0.99f;
            scale.X     += 0.01f*Zvelocity;
            scale.Y     += 0.01f*Zvelocity;

            // By frame 25 opacity is 15, green is 130 and blue is 5.
            if(currentFrame > 15)
                opacity -=  24;

            if(currentFrame > 25)
                Reset();

        }
        
        /// <summary>
        /// Builds a premultiplied color: the 0 to 255 channels become 0 to 1 floats and are all
        /// scaled by opacity. Example: red 255 with opacity 128 gives RGB of about (0.50, 0, 0) and
        /// alpha of about 0.50.
        /// </summary>
        public void      FixColor()
        {
            color   = new Color(red / 255F, green / 255F, blue / 255F) * (opacity / 255F); 
		    
            // Zeroing alpha keeps the premultiplied RGB. Under premultiplied alpha blending, the
            // sprite then adds light instead of covering what is beneath.
            if(addBlend)
                color.A = 0;
        }

        /// <summary>
        /// Invisible effect that passes shake level 5 for its owner to Game1.SetShake on frames 0
        /// to 24. Then it sets the level to 0 and resets.
        /// </summary>
        public void      CharaShake()
        {
            opacity =  0;
            if(currentFrame < 25)
                Game1.SetShake(5,ownerIndex);

            else
            {
                Game1.SetShake(0,ownerIndex);
                Reset();
            }
        }

        /// <summary>
        /// Restores motion, scale, blend flags and color to defaults, and clears alive,
        /// currentFrame and sparkType. Position, origin, sheetIndex, texture and facingLeft are
        /// left as they were, so a behavior that does not set them on frame 0 inherits the previous
        /// spark's values.
        /// </summary>
        public void      Reset()
        {
            velocity        = new Vector2();
            Zvelocity       = 0;
            originalPosition= new Vector2();
            scale           = new Vector2(1, 1);
            addBlend        = false;
            fixBlend        = true;
            rotation        = 0;
            red             = 255;
            blue            = 255;
            green           = 255;
            opacity         = 255;
            alive           = false;
            currentFrame    = 0;
            sparkType       = 0;
        }
        
        /// <summary>
        /// Restores rotation and full white opacity. facingLeft is set only when the owner faces
        /// left; otherwise it keeps its current value.
        /// </summary>
        public void      Initialize()
        {
            rotation        = 0;
            red             = 255;
            blue            = 255;
            green           = 255;
            opacity         = 255;   

            if(Game1.GetActorFacing(ownerIndex))//facing left
                facingLeft = true;

        }
        
        /// <summary>
        /// Rock fragment from one of four sheet pieces, moving along the owner's velocity
        /// direction. It turns slowly and fades until it is reset after frame 40.
        /// </summary>
        public void      Rocks()
        {
            if(currentFrame == 0)
            {
                velocity    = Game1.GetActorVelocity(ownerIndex);
                velocity.Normalize();
                opacity     = 255;
                position    = Game1.GetActorPosition(ownerIndex);
                rotation    = Rand.GetRandomFloat(-3, 3);

                // Each case sets its own sheet piece and origin. Case 4 leaves scale at its
                // current value.
                switch(Rand.GetRandomInt(1, 4))
                {
                    case 1:
                        sheetIndex  = 10;
                        scale       = new Vector2(0.5f, 0.5f);
                        origin      = new Vector2(30, 30);
                    break;

                    case 2:
                        sheetIndex  = 11;
                        scale       = new Vector2(0.5f, 0.5f);
                        origin      = new Vector2(32, 32);
                    break;

                    case 3:
                        sheetIndex  = 12;
                        scale       = new Vector2(0.5f, 0.5f);
                        origin      = new Vector2(8, 32);
                    break;

                    case 4:
                        sheetIndex  = 13;
                        origin      = new Vector2(16, 10);
                    break;

                    default:
                    break;
                }
            }
            // Opacity loses 6 per frame from frame 0, reaching 9 by frame 40 if it starts at 255.
            opacity     -= 6;
            rotation    += 0.01f;

            if(currentFrame > 40)
                Reset();

        }
        
        /// <summary>
        /// Cloud that drifts 1 px right and 1 px up each frame and grows from 0.4 to 1.0 by frame
        /// 60. Its opacity falls by 1 per frame, from its current value, which is 255 after a
        /// Reset, to 194.
        /// </summary>
        public void      PlainCloud1()
        {
            sheetIndex  = 0;
            origin      = new Vector2(50, 50);

            if(currentFrame == 0)
            {
                position    = Game1.GetActorPosition(ownerIndex);
                rotation    = Rand.GetRandomInt(0,3);
            }

            position.X      += 1;
            position.Y      -= 1;
            rotation        += 0.01f;
            scale.X         = 0.4f + (currentFrame * 0.01f);
            scale.Y         = 0.4f + (currentFrame * 0.01f);
            opacity         --;

            if(currentFrame > 60)
                Reset();
        }
        
        /// <summary>
        /// Grey dust that drifts 0.3 px sideways and up each frame. The sideways direction is away
        /// from the side the owner faces. Opacity drops by 2 per frame to 133 by frame 60 when it
        /// starts from 255.
        /// </summary>
        public void      DustParticle1()
        {
            sheetIndex  = 5;
            origin      = new Vector2(64, 64);

            if(currentFrame == 0)
            {
                if(Game1.GetActorFacing(ownerIndex))//facing left
                    facingLeft  = true;
                
                else
                    facingLeft  = false;
                position    = Game1.GetActorPosition(ownerIndex);
                position.X  += Rand.GetRandomInt(0, 10);
                position.Y  += Rand.GetRandomInt(0, 10);
                rotation    = Rand.GetRandomInt(0,3);
                red         = 160;
                green       = 160;
                blue        = 160;
            }

            if(facingLeft)
                position.X      += 0.3f;
            
            else
                position.X      -= 0.3f;

            position.Y      -= 0.3f;
            opacity         -= 2;

            if(currentFrame > 60)
                Reset();
        }
        
        /// <summary>
        /// Rain streak spawned at a random X from 0 to 2500 and a Y from about -1000 to -800. It is
        /// a thin, tall, slanted sprite.
        /// </summary>
        public void      Rain()
        {
            addBlend    = false;

            if(currentFrame == 0)
            {
                rotation    = 0.7f;
                position    = new Vector2(0, -800);
                position.X  += Rand.GetRandomInt(0, 2500);
                position.Y  += Rand.GetRandomInt(-200, 0);
                origin      = new Vector2(32, -20);
                sheetIndex  = 25;
                opacity     = 255;
                scale.Y     = 13;
                scale.X     = 0.07f;
                red         = 180;
                green       = 200;
                blue        = 200;
                opacity     = 200;
                scale       *= Rand.GetRandomFloat(0.5f, 1f);
            }

            // Moves 30 px down and 26 px left per frame, about 2430 px down over its 81 frames.
            position.Y  += 30;
            position.X  -= 26;
            
            if(currentFrame > 80)
                Reset();
        }
        
        /// <summary>
        /// Star that starts at full size, shrinks by 0.02 per frame, and fades and loses blue from
        /// frame 21 on.
        /// </summary>
        public void      ZoomStar1()
        {
            sheetIndex  = 9;
            origin      = new Vector2(64, 64);

            if(currentFrame == 0)
            {
                position    = Game1.GetActorPosition(ownerIndex);
                rotation    = Rand.GetRandomFloat(0,3);
            }

            // Scale is computed from the frame number, not accumulated: 0.6 at frame 20 and 0 at
            // frame 50.
            scale.X = 1 - currentFrame * 0.02f;
            scale.Y = 1 - currentFrame * 0.02f;

            // Opacity jumps to 171 at frame 21 and falls 4 per frame to 15 at frame 60. The byte
            // cast stays in range up to the reset.
            if(currentFrame > 20)
                opacity = (byte)(255 - currentFrame * 4);

            // Blue falls 2 per frame, to 135 at frame 60, shifting the star toward yellow.
            blue = (byte)(255 - currentFrame * 2);

            if(currentFrame > 60)
                Reset();
        }
    }
}
