/*
 * Per-frame animation routines for hit sparks: muzzle flashes, KO and hurt lines, radial and
 * horizontal speed lines, slashes, falling sparks and character after-images. Each routine
 * branches on currentFrame. On frame 0 it seeds the spark's fields (sheetIndex, origin, scale,
 * colour, opacity, rotation, position, velocity), mostly from the owning actor through Game1
 * lookups keyed by ownerIndex and from Rand. On each later call it nudges those fields, and once
 * currentFrame passes a limit set per routine it calls Reset. Several routines reuse Zvelocity as
 * scratch storage and read counter to pick a variant, so ownerIndex and counter are read when
 * frame 0 runs.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

 
namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// this animation plays when an actor fires a bullet
        /// </summary>
        public void MuzzleFlashSmall() //random muzzle flash variation
        {
            if (currentFrame == 0)
            {
                // Zvelocity is not a speed here: it holds the random variant number, so the same
                // variant can be found again on frame 4.
                Zvelocity = Rand.GetRandomInt(0, 4);

                // The variant offsets the first sheet; for example Zvelocity 2 gives sheet 36 now
                // and sheet 40 from frame 4.
                sheetIndex = (int)(34 + Zvelocity);

                StandardSprite();
                position = Game1.GetActorPosition(ownerIndex);

                // Subtracting the owner's velocity places the flash one step of the owner's
                // movement behind its current position.
                position -= Game1.GetActorVelocity(ownerIndex);

                addBlend = true;
                scale *= 0.405f;
                // Each axis gets its own factor between 0.85 and 1.15, so a flash can come out
                // slightly wider or taller than the base 0.405 scale.
                scale.X *= Rand.GetRandomFloat(0.85f, 1.15f);
                scale.Y *= Rand.GetRandomFloat(0.85f, 1.15f);
                rotation = Game1.GetActorRotation(ownerIndex);

                rotation += Rand.GetRandomFloat(-0.1f, 0.1f);

                origin = new Vector2(125F, 83F);
                facingLeft = true;
                // Adds about a quarter turn (1.57 radians) on top of the owner's rotation and the
                // small random wobble.
                rotation += 1.57f;
            }
            if (currentFrame == 1)
            {
                // Additive blending is on only for the first frame's draw.
                addBlend = false;
            }

            if (currentFrame == 4)
            {
                sheetIndex = (int)(38 + Zvelocity);
            }

            // On frames 4 and 5 the flash loses a little red and 20 green per call and grows by 1%
            // per call before the Reset on frame 6.
            if (currentFrame > 3)
            {
                red--;
                green -= 20;

                scale *= 1.01f;
            }
            if (currentFrame > 5)
            {
                Reset();
            }
        }
        
        /// <summary>
        /// this animation plays when a boss minion or a player actor is KO'd
        /// </summary>
        public void KOLines()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                // A random angle across the full circle, so each line in a burst points a
                // different way.
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 
                Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                origin = new Vector2(64, 0F);
                // The base origin Y of 0 becomes somewhere between -15 and 5, which shifts where
                // the line sits along its own length relative to the pivot.
                origin.Y -= Rand.GetRandomFloat(-5f, 15f);

                sheetIndex = 7;
                opacity = 255;

                // A tall, thin sprite: Y is stretched fifteenfold, and X ends up between 0 and 3.5
                // times.
                scale.Y = 15f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 3.4f);

                red = 190;
                green = 190;
                blue = 190;
            }

            // Runs every call, so the line fades by 25 per call from 255.
            opacity -= 25;

            if (currentFrame > 15)
            {
                Reset();
            }
        }
        
        /// <summary>
        /// this animation plays when a boss is KO'd
        /// </summary>
        public void BossKOLines()
        {
            // Same line set-up as KOLines, but drawn black without additive blending and given a
            // longer lifetime of 61 frames.
            if (currentFrame == 0)
            {
                addBlend = false;
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2,
                Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                origin = new Vector2(64, 0F);
                origin.Y -= Rand.GetRandomFloat(-5f, 15f);

                sheetIndex = 7;
                opacity = 255;

                scale.Y = 15f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 3.4f);

                red = 0;
                green = 0;
                blue = 0;
            }

            opacity -= 25;

            if (currentFrame > 60)
            {
                Reset();
            }
        }

        /// <summary>
        /// this animation plays when a player actor is hurt
        /// </summary>
        public void PlayerHurt()
        {
            addBlend = false;
            if (currentFrame == 0)
            {
                // Same line layout as KOLines, drawn in pure red from sheet 18 without additive
                // blending.
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2,
                Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                origin = new Vector2(64, 0F);
                origin.Y -= Rand.GetRandomFloat(-5f, 15f);

                sheetIndex = 18;
                opacity = 255;

                scale.Y = 15f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 3.4f);

                red = 255;
                green = 0;
                blue = 0; 
            }

            opacity -= 25;

            if (currentFrame > 15)
            {
                Reset();
            }
        }

        /// <summary>
        /// this animation plays when a player actor rushes; a radial speed line effect
        /// </summary>
        public void SpeedLines1()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                // Random angle over the full circle, so successive sparks form a radial burst
                // around the camera centre.
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);

                position = new Vector2(533, 300);

                position = Game1.cameraHalf; 

                // Fixed to texture 1, whatever texture the spark carried before.
                texture = 1;
                // With MonoGame's origin, a negative Y puts the pivot above the sprite's top edge,
                // so the line starts 5 to 15 texels (times the 10x Y scale) out from the centre
                // instead of crossing it.
                origin = new Vector2(64F, -5F);
                origin.Y -= Rand.GetRandomFloat(0, 10f);

                sheetIndex = 7;
                opacity = 255;

                scale.Y = 10f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 2.3f);  
            }

            opacity -= 25;

            if (currentFrame > 10)
            {
                Reset();
            }
        }

        /// <summary>
        /// these animations play when a super guard goal is broke
        /// </summary>
        public void SpeedLines2()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                // SpeedLines2 and SpeedLines3 have identical bodies: a burst around the fixed
                // point (533, 300) using sheet 19.
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                position = new Vector2(533, 300);

                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 
                Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                origin = new Vector2(64, -10F);
                // The pivot offset ranges from 0 to 40 texels above the sprite, and scale.Y 10
                // multiplies that into the gap from the centre.
                origin.Y -= Rand.GetRandomFloat(-10, 30f);

                sheetIndex = 19;
                opacity = 255;

                scale.Y = 10f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 4.0f);
            }

            // The slower fade lasts the full lifetime: 255 minus 12 for each of 21 calls leaves 3
            // by the time Reset runs on frame 21.
            opacity -= 12;

            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// these animations play when a super guard goal is broke
        /// </summary>
        public void SpeedLines3()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                position = new Vector2(533, 300);

                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2,
                Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                origin = new Vector2(64, -10F);
                origin.Y -= Rand.GetRandomFloat(-10, 30f);

                sheetIndex = 19;
                opacity = 255;

                scale.Y = 10f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 4.0f);
            }

            // Same 12-per-call fade as SpeedLines2, ending near 3 at Reset.
            opacity -= 12;

            if (currentFrame > 20)
            {
                Reset();
            }
        }

        /// <summary>
        /// these animations play when a player is skillfull toggled and moving
        /// </summary>
        public void HorizontalSpeedLines()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                // A fixed quarter turn lays the stretched sprite on its side, so every line runs
                // horizontally.
                rotation = 1.57f;

                // Spawns anywhere in an 1800 by 600 area rather than at the owner.
                position = Rand.GetRandomVector2(0, 1800, 0, 600);

                origin = new Vector2(64, 64);

                origin.Y -= Rand.GetRandomFloat(-10, 30f);

                sheetIndex = 19;
                opacity = 255;

                scale.Y = 9f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 0.5f);
            }

            opacity -= 4;
            // Thicker lines move left faster: with scale.X 0.3 the line shifts 36 pixels per call,
            // and at most about 0.6 times 120, or 72 pixels.
            position.X -= 120f * scale.X;

            if (currentFrame > 20)
            {
                Reset();
            }
        }
        
        /// <summary>
        /// these aniamtions play when a player is boosting and skillfull toggled
        /// </summary>
        public void PlayerSpeedLines()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                // The incoming position is treated as a direction, not a place: it is copied,
                // normalised, and used to push the spark 200 pixels from (600, 300) before a
                // random jitter of up to 500 on each axis.
                velocity = position;
                position = new Vector2(600, 300);

                velocity.Normalize();
                position += velocity * 200;

                position += Rand.GetRandomVector2(-500, 500, -500, 500);

                // Aiming formula shared by several routines: acos of -y over the length gives the
                // angle from straight up (0, -1), in the range 0 to pi, and a negative X flips the
                // sign so left-pointing vectors turn the other way. For example, (1, 0) gives
                // pi/2, about 1.57, and (0, -1) gives 0.
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                    rotation *= -1;

                origin = new Vector2(64, 64);

                origin.Y -= Rand.GetRandomFloat(-10, 30f);

                sheetIndex = 19;
                opacity = 255;

                scale.Y = 9f;
                scale.X = 0.1f;
                scale.X += Rand.GetRandomFloat(-0.1f, 0.5f);

                velocity *= -200f * scale.X;
            }

            opacity -= 8;

            // Each call the direction is rebuilt from the owner's current velocity, pointing
            // backwards and scaled by 200 times the line's width, so the lines keep trailing the
            // owner as it turns.
            velocity = Game1.GetActorVelocity(ownerIndex);
            velocity.Normalize();
            velocity *= -200f * scale.X;

            // Re-aims the sprite along the rebuilt velocity with the same acos formula as frame 0.
            rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
            if (velocity.X < 0)
                rotation *= -1;

            if (currentFrame > 5)
            {
                Reset();
            }
        }

        /// <summary>
        /// animation for minor tech (flash)
        /// </summary>
        public void TechSpark()
        {
            addBlend = true;

            if (currentFrame == 0)
            {
                // Lowers red and green by 80 from whatever colour the spark already holds, which
                // tints the flash toward blue.
                green -= 80;
                red -= 80;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(38f, 38F);
            }

            // All three channels also dim by 5 per call.
            red -= 5;
            green -= 5;
            blue -= 5;

            sheetIndex = 3;

            // The scale grows linearly with the frame, from 1 on frame 0 to 3.16 on frame 24.
            scale.X = 1f + currentFrame * 0.09f;
            scale.Y = 1f + currentFrame * 0.09f;

            // Opacity is derived from the frame rather than decremented, falling from 255 to 15 at
            // frame 24, one frame before Reset.
            opacity = (byte)(255 - (currentFrame * 10));
            
            if (currentFrame > 24)
            {
                Reset();
            }
        }

        /// <summary>
        /// cut sparks for when a player is fully cut by an actor
        /// </summary>
        public void CutSpark()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 44;

                DefaultSprite();

                red = 255;
                green = 255;
                blue = 255;

                // Starts invisible and gains 7 opacity per call below, so the cut fades in over
                // its first frames.
                opacity = 0;

                scale.X = 12;
                scale.Y = 0.6f;

                addBlend = false;
                fixBlend = false;

                position = Game1.GetActorStrikeSpot(ownerIndex);
                // Offsets the strike spot by 30 times the owner's chaos vector, and the same
                // vector's X also sets the angle: X 0.5 gives half of pi radians.
                position += Game1.GetActorChaos(ownerIndex) * 30;

                rotation = Game1.GetActorChaos(ownerIndex).X * (float)Math.PI;

                if (Game1.GetActorSmashed(ownerIndex))
                {
                    // Smashed owners get a larger cut: base (12, 0.6) becomes (9.6, 0.48), against
                    // (6, 0.3) otherwise.
                    scale *= 0.8f;
                }
                else
                {
                    scale *= 0.5f;
                }

                // Counter 1 makes the cross stroke: turned 90 degrees, 0.6 times as large, with Y
                // then times 1.8. For example, (6, 0.3) becomes (3.6, 0.324).
                if (counter == 1)
                {
                    rotation += (float)Math.PI / 2;
                    scale *= 0.6f;
                    scale.Y *= 0.9f;
                    scale.Y *= 2;
                }

                // Scales with the owner's power value: 0.7 at zero, and 1.0 at a value of 20.
                scale *= 0.7f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.015F);
            }

            red -= 7;
            green -= 8;

            opacity += 7;

            // Past frame 10 opacity also goes through Deplete, and past frame 13 the colour
            // channels and opacity go through it again.
            if (currentFrame > 10)
            {
                opacity =(byte)Deplete(opacity, 20);
            }

            if (currentFrame > 13)
            {
                red = (byte)Deplete(red, 30);
                green = (byte)Deplete(green, 30);
                blue = (byte)Deplete(blue, 30);

                opacity = (byte)Deplete(opacity, 20);
            }

            // The cut collapses in width while thickening each call; the cross stroke narrows more
            // slowly (0.82 against 0.73) and thickens less (0.04 against 0.19).
            if (counter == 1)
            {
                scale.X *= 0.82f;
                scale.Y += 0.04f;
            }
            else
            {
                scale.X *= 0.73f;
                scale.Y += 0.19f;
            }
            
            if (currentFrame > 17)
            {
                Reset();
            }
        }

        /// <summary>
        /// gene slash used when transitioning from reactive to preemptive state
        /// </summary>
        public void GeneSlash()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 62;

                DefaultSprite();

                // A low pivot, 300 texels down the sprite, so the vertical growth below spreads
                // from that point.
                origin.Y = 300f;

                red = 255;
                green = 255;
                blue = 255;

                opacity = 255;

                scale.X = 1.6f;
                scale.Y = 0.3f;

                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);


                // A fixed rightward vector, used only to derive the angle: the acos formula gives
                // pi/2, about 1.57.
                velocity.X = 1;
                velocity.Y = 0;

                // Random mirroring, so consecutive slashes do not all look the same.
                if (Rand.GetRandomInt(0, 2) == 1)
                    facingLeft = true;
                else
                    facingLeft = false;

                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
               
                if (velocity.X < 0)
                    rotation *= -1;
            }

            // From frame 11 to frame 20, ten calls at 21 each take opacity from 255 to 45, while
            // green and blue shift slightly.
            if (currentFrame > 10)
            {
                opacity -=21;
                green -= 5;
                blue -= 1;
            }

            // Each call the slash gets 0.3 taller and 20% narrower, for example 1.6 wide on frame
            // 0 and about 0.17 by frame 10.
            scale.Y += 0.3f;
            scale.X *= 0.8f;


            if (currentFrame > 20)
            {
                Reset();
            }
        }

        /// <summary>
        /// !! old code
        /// </summary>
        public void CyboSpark()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 2;

                DefaultSprite();

                origin.Y = 88f;

                red = 255;
                green = 255;
                blue = 255;

                opacity = 255;

                scale.X = 0.085F;
                scale.Y = 0.9f;
                scale.Y *= Rand.GetRandomFloat(0.5f, 1.4f);

                addBlend = true;
                scale *= Rand.GetRandomFloat(0.6f, 1.5f);
                position = Game1.GetActorPosition(ownerIndex);

                // Counter picks the horizontal offset from the owner, mirrored by the sign of the
                // owner's X velocity. For example, a rightward owner gets +175, +20, -70 or -156
                // for counters 0 to 3, and a leftward owner gets -200, -20, +70 or +156.
                if (counter == 0)
                {
                    if (Game1.GetActorVelocity(ownerIndex).X < 0)
                        position.X -= 200;
                    else
                        position.X +=175;
                }
                if (counter == 1)
                {
                    if (Game1.GetActorVelocity(ownerIndex).X < 0)
                        position.X -= 20;
                    else
                        position.X += 20;
                }  
                if (counter == 2)
                {
                    if (Game1.GetActorVelocity(ownerIndex).X < 0)
                        position.X -= -70;
                    else
                        position.X += -70;
                }
                if (counter == 3)
                {
                    if (Game1.GetActorVelocity(ownerIndex).X < 0)
                        position.X -= -156;
                    else
                        position.X += -156;
                }

                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom + 20;

                // Launches upward (Y -9 to -7), and the X component is negated when the owner
                // moves right, so sparks fly against the owner's travel.
                velocity = Rand.GetRandomVector2(5, 12, -9, -7);

                if (Game1.GetActorVelocity(ownerIndex).X > 0)
                    velocity.X *= -1;

                velocity *= Rand.GetRandomFloat(0.8f, 1);
                velocity *= 1.6f;
                velocity.Y *= 0.99f;
                // Zvelocity acts as gravity here: 0.256 to 0.32 is added to velocity.Y each call.
                // An upward speed of about 12 at 0.3 per call reaches its apex after roughly 40
                // calls.
                Zvelocity = Rand.GetRandomFloat(0.16f, 0.2f);

                Zvelocity *= 1.6f;
            }

            // Eases the rotation toward the heading with the acos aiming formula, with a factor of
            // 1 so it snaps fully each call.
            rotation += ((float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) + 
                (velocity.Y * velocity.Y))) - rotation) * 1f;
            if (velocity.X < 0)
                rotation *= -1;

            scale.Y *= 0.97f;

            // Horizontal speed decays 2% per call while gravity bends the path down.
            velocity.X *= 0.98f;
            velocity.Y += Zvelocity; 

            // Frames 4 to 19 shorten the streak an extra 5% per call on top of the constant 3%.
            if (currentFrame < 20 && currentFrame > 3)
                scale.Y *= 0.95f;

            scale *= 0.995f;

            // Green and blue drop in stages past frames 12, 30 and 40, shifting the spark toward
            // red before it fades out over the last frames.
            if (currentFrame > 12)
            {
                green-=2;
                blue--;
            }

            if (currentFrame > 30)
            {
                scale *= 0.98f;
                green -= 5;
                blue -= 2;
            }

            if (currentFrame > 40)
            {
                opacity -= 21;

                green -= 7;
                blue -= 7;
            }

            if (currentFrame > 50)
            {
                Reset();
            }
        }

        /// <summary>
        /// falling gene sparks... unused
        /// </summary>
        public void GeneClashSpark()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 2;

                DefaultSprite();

                origin.Y = 88f;

                red = 255;
                green = 255;
                blue = 255;

                opacity = 255;

                scale.X = 0.085F;
                scale.Y = 0.9f;
                scale.Y *= Rand.GetRandomFloat(0.5f, 1.4f);

                addBlend = true;
                scale *= Rand.GetRandomFloat(0.6f, 1.5f);
                position = Game1.GetActorPosition(ownerIndex);

                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom + 33;

                // Unlike CyboSpark, the horizontal launch is random in both directions (-7 to 7),
                // and the spawn point is spread 70 pixels either way.
                velocity = Rand.GetRandomVector2(-7, 7, -9, -7);

                position.X += Rand.GetRandomFloat(-70, 70);

                velocity *= Rand.GetRandomFloat(0.8f, 1);
                velocity *= 1.6f;
                velocity.Y *= 0.99f;

                // Shifts 100 pixels toward the side the owner faces: true, used elsewhere as
                // facingLeft, moves it left.
                if (Game1.GetActorFacing(ownerIndex))
                    position.X -= 100;
                else
                    position.X += 100;

                // Gravity of 0.256 to 0.32 per call, as in CyboSpark.
                Zvelocity = Rand.GetRandomFloat(0.16f, 0.2f);

                Zvelocity *= 1.6f;
            }

            // Eases 70% of the way to the heading each call, so the spark turns more smoothly than
            // CyboSpark's full snap.
            rotation += ((float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) +
                (velocity.Y * velocity.Y))) - rotation) * 0.7f;
            if (velocity.X < 0)
                rotation *= -1;

            scale.Y *= 0.97f;

            velocity.X *= 0.98f;
            velocity.Y += Zvelocity;

            if (currentFrame < 20 && currentFrame > 3)
                scale.Y *= 0.95f;

            scale *= 0.995f;

            // Same colour staging as CyboSpark, but each stage starts 10 frames later and the
            // lifetime runs to frame 60.
            if (currentFrame > 12)
            {
                green -= 2;
                blue--;
            }

            if (currentFrame > 40)
            {
                scale *= 0.98f;
                green -= 5;
                blue -= 2;
            }

            if (currentFrame > 50)
            {
                opacity -= 21;

                green -= 7;
                blue -= 7;
            }

            if (currentFrame > 60)
            {
                Reset();
            }
        }

        /// <summary>
        /// gene slash projectile sparks
        /// </summary> 
        public void GeneSlashProjectile()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 62;

                DefaultSprite();

                red = 255;
                green = 255;
                blue = 255;

                // Owners with the skill flag get a lower green, tinting the slash toward magenta.
                if(Game1.GetActorSkillFlag(ownerIndex))
                   green = 100;

                opacity = 255;

                scale.X = 1.2f;
                scale.Y = 0.5f;

                addBlend = true;
                scale *= Rand.GetRandomFloat(0.8f, 1f);
                scale *= 2;
                position = Game1.GetActorPosition(ownerIndex);

                // The owner's velocity is used only to aim the slash.
                velocity = Game1.GetActorVelocity(ownerIndex);

                if (Rand.GetRandomInt(0, 2) == 1)
                    facingLeft = true;
                else
                    facingLeft = false;

                // Aims along the owner's motion with the acos formula; velocity.X is then cleared,
                // leaving only the vertical component.
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) +
                (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                    rotation *= -1;

                velocity.X = 0;
            }

            // A very short spark: it fades by 80 per call and resets after frame 3.
            opacity -= 80;

            if (currentFrame > 3)
            {
                Reset();
            }
        }
        
        /// <summary>
        /// geyser spark for minor techs from leslie
        /// </summary>
        public void LeslieGeyser()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 47;

                DefaultSprite();

                // The pivot sits 460 texels down the sprite, and the spark is placed at the
                // owner's hitbox bottom, so the geyser rises from ground level.
                origin.Y = 460f;

                red = 255;
                green = 255;
                blue = 255;

                opacity = 255;

                scale.X = 1.3f;
                scale.Y = 0.3f;

                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom;

                facingLeft = Game1.GetActorFacing(ownerIndex);

                position.X += Rand.GetRandomInt(-20, 20);

                scale *= Rand.GetRandomFloat(0.7f, 0.85f);

                if (Rand.GetRandomInt(0, 2) == 1)
                    facingLeft = true;
                else
                    facingLeft = false;
            }

            // Each call the column narrows by 10% and stretches 30% taller, so after 10 calls Y
            // has grown about 13.8 times.
            scale.X *= 0.9f;
            scale.Y *= 1.3f;
            
            opacity -= 8;

            // From frame 9 green and blue fall each call, warming the colour.
            if (currentFrame > 8)
            {
                green -= 6;
                blue  -= 10;
            }

            if (currentFrame > 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// bomb glow spark after image for minor techs from nova
        /// </summary>
        public void BombSpark()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 46;

                DefaultSprite();

                origin.Y = 120f;

                red = 255;
                // Starts at a pale pink with opacity 150, and green and blue then rise by 5 per
                // call, reaching 250 by frame 10.
                green = 200;
                blue = 200;

                opacity = 150;

                scale.X = 1f;
                scale.Y = 0.8f;
                scale.X *= Rand.GetRandomFloat(0.5f, 1f);
                scale *= Rand.GetRandomFloat(0.8f, 1f);

                addBlend = false;
                fixBlend = false;

                position = Game1.GetActorPosition(ownerIndex);

                // Nova's anchor is 80 pixels up and 80 pixels toward the facing side, not the
                // actor's centre.
                if (Game1.GetActorType(ownerIndex) == (int)Character_Type.Nova)
                {
                    if (Game1.GetActorFacing(ownerIndex))
                        position.X -= 80;
                    else
                        position.X += 80;

                    position.Y -= 80;
                }

                // Places the spark 100 to 200 pixels from the anchor in a random direction; that
                // distance times 0.01 also multiplies scale.Y, so a spark 150 pixels out gets 1.5
                // times the length.
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity.Normalize();

                velocity *= Rand.GetRandomInt(100, 200);

                scale.Y *= velocity.Length() * 0.01f;

                position += velocity;

                // The vector from the spark back to the anchor (with Nova's same 80-pixel offsets)
                // gives the direction used to aim the sprite.
                velocity = Game1.GetActorPosition(ownerIndex) - position;

                if (Game1.GetActorType(ownerIndex) == (int)Character_Type.Nova)
                {
                    if (Game1.GetActorFacing(ownerIndex))
                        velocity.X -= 80;
                    else
                        velocity.X += 80;

                    velocity.Y -= 80;
                }
                
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(10, 12);

                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt((velocity.X * velocity.X) +
                (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                    rotation *= -1;

                velocity += Game1.GetActorVelocity(ownerIndex) * 0.5f;

                // Turns the aim half a circle with respect to the inbound direction.
                rotation -= (float)Math.PI;

                
                velocity *= 0;

                scale *= 1f;
            }

            scale.Y *= 0.8f;


            
            // From 150, eleven calls at 13 each leave opacity 7 when Reset runs after frame 10.
            opacity -= 13;

            green += 5;
            blue += 5;

            
            scale *= 0.9f;

            // Each call the spark is pulled toward the anchor by a fraction of the remaining gap.
            // Nova uses a fixed 26% toward an 80-pixel offset (subtype 0) or a 40-pixel offset
            // (other subtypes); a gap of 100 leaves 74 after one call.
            if (Game1.GetActorType(ownerIndex) == (int)Character_Type.Nova)
            {
                if (Game1.GetActorSubType(ownerIndex) == 0)
                {
                    if (Game1.GetActorFacing(ownerIndex))
                        position += ((Game1.GetActorPosition(ownerIndex) - position + new Vector2(-80, -80)) * 0.26f);
                    else
                        position += ((Game1.GetActorPosition(ownerIndex) - position + new Vector2(80, -80)) * 0.26f);
                }
                else
                {
                    if (Game1.GetActorFacing(ownerIndex))
                        position += ((Game1.GetActorPosition(ownerIndex) - position + new Vector2(-40, -40)) * 0.26f);
                    else
                        position += ((Game1.GetActorPosition(ownerIndex) - position + new Vector2(40, -40)) * 0.26f);
                }
            }
            else
            {
                // For other actors the pull grows with the frame, 0.26 plus 0.05 per frame, so by
                // frame 10 it takes 76% of the remaining gap each call.
                position += ((Game1.GetActorPosition(ownerIndex) - position) * (0.26f + (currentFrame * 0.05f)));
            }
             

            if (currentFrame > 10)
            {
                Reset();
            }
        }

        /// <summary>
        /// animation played when an actor is KO'd 
        /// </summary>
        public void KOSlash()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 45;

                DefaultSprite();

                red = 255;
                green = 255;
                blue = 255;

                opacity = 255;

                scale.X = 16;
                scale.Y = 0.6f;

                addBlend = false;
                fixBlend = false;

                position = Game1.GetActorPosition(ownerIndex);
                position = Game1.GetActorStrikeSpot(ownerIndex);
                position += Game1.GetActorChaos(ownerIndex) * 30;

                // Random starting angle; Zvelocity then holds the spin rate of 0.45 radians per
                // call, in a random direction.
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                scale *= 0.5f;

                Zvelocity = 0.45f;

                if (Rand.GetRandomInt(0, 2) == 0)
                {
                    Zvelocity *= -1;
                }
            }

            // Spin decays by 17% per call, so after 10 calls the rate is about 0.07.
            Zvelocity *= 0.83f;

            rotation += Zvelocity;

            green -= 5;

            opacity -= 2;

            // Alternates every call: odd frames draw dark red at opacity 224, with red derived as
            // 54 minus twice the frame (52 on frame 1, 8 on frame 23), and even frames draw white
            // at opacity 100, giving a flicker.
            if (currentFrame % 2 == 1)
            {
                green = 0;
                red = (byte)(54 - currentFrame * 2);
                blue = 0;

                opacity = 224;
            }
            else
            {
                green = 255;
                red = 255;
                blue = 255;

                opacity = 100;
            }



            if (currentFrame > 20)
            {
                opacity -= (byte)(20 + currentFrame * 10);
            }

            // The slash thins by 20% and thickens by 0.14 each call.
            scale.X *= 0.8f;
            
            scale.Y += 0.14f;
            
            if (currentFrame > 24)
            {
                Reset();
            }
        }

        /// <summary>
        /// after image for when a player is mirage splitting
        /// </summary>
        public void SplitAfterImage()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                red = 255;
                blue = 255;
                green = 255;
                opacity = 255;

                texture = 0;

                // Takes texture, subTexture, sheetIndex and scale from the owner's current
                // graphic; the entry before sheetIndex supplies both the centred origin and the
                // cached source rectangle.
                CharacterGraphic();

                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex - 1).Width / 2, 
                Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex - 1).Height / 2);

                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex - 1);

                position = Game1.GetActorPosition(ownerIndex);

                facingLeft = Game1.GetActorFacing(ownerIndex);

                // The counter 1 copy drifts right and the other copy drifts left, both starting at
                // 15 and slowing by 10% per call.
                if (counter == 1)
                {
                    velocity.X = 15f;
                }
                else
                {
                    velocity.X = -15f;
                }

                // Applies the owner's animation offset with X mirrored by facing, so the image
                // lines up with the sprite as drawn.
                if (facingLeft)
                {
                    position.X += Game1.GetActorAnimationOffset(ownerIndex).X;
                }
                else
                {
                    position.X += -Game1.GetActorAnimationOffset(ownerIndex).X;
                }

                position.Y += Game1.GetActorAnimationOffset(ownerIndex).Y;



                scale.Y = 1;
                scale.X = 1;

                // Zvelocity keeps the last visible opacity, so the fade can carry on across the
                // calls where the image is hidden.
                Zvelocity = opacity;

                // Changes sparkType on the first frame.
                sparkType = (int)Spark_Type.SplitAfterImageMove;
            }

            velocity *= 0.9f;

            // Only calls whose frame parity matches counter draw, so a counter 0 copy and a
            // counter 1 copy alternate. Each visible call lowers the stored opacity by 12, for
            // example 255 to 243 on frame 0.
            if (currentFrame % 2 == counter)
            {
                opacity = (byte)Zvelocity;
                opacity -= 12;

                Zvelocity = opacity;
            }
            else
            {
                opacity = 0;
            }
            

            if (currentFrame > 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// cache player graphic info for after images and other player sparks
        /// </summary>
        public void CharacterGraphic()
        {
            // Copies the owner's sprite, graphic, texture index and part scale from part 0; the
            // after-image routines call it on frame 0 and then build origin and sourceRect from
            // the values it sets.
            texture = Game1.GetActorSprite(ownerIndex);
            subTexture = Game1.GetActorGraphic(ownerIndex, 0);
            sheetIndex = Game1.GetActorTexture(ownerIndex, 0);
            scale = Game1.GetActorPartScale(ownerIndex, 0);
        }

        /// <summary>
        /// after image used for bosses during skillfull mode locked in the background
        /// </summary>
        public void LongAfterImage()
        {
            if (currentFrame == 0)
            {
                // Same snapshot of the owner's sprite as SplitAfterImage, but it stays in place
                // and at full opacity until frame 50.
                addBlend = false;
                red = 255;
                blue = 255;
                green = 255;
                opacity = 255;

                texture = 0;

                CharacterGraphic();

                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex - 1).Width / 2, 
                Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex - 1).Height / 2);

                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex - 1);

                position = Game1.GetActorPosition(ownerIndex);

                facingLeft = Game1.GetActorFacing(ownerIndex);

                if (facingLeft)
                {
                    position.X += Game1.GetActorAnimationOffset(ownerIndex).X;
                }
                else
                {
                    position.X += -Game1.GetActorAnimationOffset(ownerIndex).X;
                }

                position.Y += Game1.GetActorAnimationOffset(ownerIndex).Y;



                scale.Y = 1;
                scale.X = 1;
            }
            
            // From frame 51 opacity falls by 25 per call, reaching 5 on frame 60 just before
            // Reset.
            if (currentFrame > 50)
            {
                opacity -= 25;
            }

            if (currentFrame > 55)
                scale *= 1.1f;

            // Frames 31 to 39 lower green and blue by 25 per call, a total of 225, which leaves a
            // strong red tint for the rest of its life.
            if (currentFrame > 30 && currentFrame < 40)
            {
                green -= 25;
                blue -= 25;
            }

            if (currentFrame > 60)
            {
                Reset();
            }
        }

    }//class
}
