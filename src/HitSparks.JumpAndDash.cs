/*
 * Drives short-lived visual effects attached to an actor. Each public method is one spark
 * behaviour. When currentFrame is 0 it sets the sprite index, origin, colour, scale, rotation and
 * velocity, mostly from the owner's state read through Game1 with ownerIndex. On every call it
 * then decays those values and calls Reset once currentFrame passes that method's limit. The
 * thresholds assume currentFrame advances between calls, and later frames rely on the fields
 * written in the frame-0 block. Zvelocity is reused per method as a launch angle, a per-frame
 * scale factor or a spin rate, and facingLeft carries the owner's facing into later frames.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Spawns one streak on an arc in front of the owner and lets it drift outward, shrink and
        /// fade until Reset after currentFrame 30.
        /// </summary>
        public void DandySpark()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 0;
                addBlend = false;
                fixBlend = false;
                sheetIndex = 67;
                DefaultSprite();

                // Every offset below is added to the owner's position, so the spark spawns
                // relative to where the actor stands on frame 0.
                position = (Game1.GetActorPosition(ownerIndex));

                float angleMax = 0.08726639f; //about 5 degrees in radians
                float angleMin = -0.062828995f; //about 3.6 degrees in radians the other way

                float radiusxMax = 90f;
                float radiusyMax = -90f;

                // Make it bigger with the owner's wild power
                radiusyMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;
                // Wild power widens the arc by 0.05% per point, so 200 points give 90 × 1.1 = 99
                // pixels.
                radiusxMax *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.0005f;

                scale.Y = 2f;
                // Sprite size grows ten times faster than the radius, so 200 points double scale:
                // 1 + 200 × 0.005 = 2.
                scale *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.005f;

                // Lerp does not clamp its third argument, so an owner frame of 0 gives -0.0628, 1
                // gives 0.0873, and larger frames extrapolate past both limits.
                Zvelocity = MathHelper.Lerp(angleMin, angleMax, Game1.GetActorFrame(ownerIndex));
                Zvelocity += Rand.GetRandomFloat(-0.08f, 0.05f); //Starting angle will not match the adjust angle on the coordinates

                // Adding 10 radians moves the angle to where sin is about -0.544 and cos about
                // -0.839. With the ±90 radii, that puts the spark roughly 49 pixels along -X and
                // 75 along +Y from the owner.
                Zvelocity += 10;
                rotation = Zvelocity - 1.07f - 3.5f; //Sprite is not completely symmetric
                rotation += Rand.GetRandomFloat(-0.05f, 0.05f); //Angles are close together

                // Negating the angle flips only the sin term, since sin is odd and cos is even.
                // The X offset and X velocity mirror while the Y values stay the same.
                if (!Game1.GetActorFacing(ownerIndex))
                {
                    Zvelocity *= -1;
                    rotation *= -1;
                }

                position.X += radiusxMax * (float)Math.Sin(Zvelocity);
                position.Y += radiusyMax * (float)Math.Cos(Zvelocity);

                // Velocity points the same way as the spawn offset, so the streak keeps moving
                // away from the owner. Scaled by 0.05, the example offset gives about (-2.45,
                // 3.78), then Y is reduced by 1.
                velocity.X = radiusxMax * (float)Math.Sin(Zvelocity);
                velocity.Y = radiusyMax * (float)Math.Cos(Zvelocity);

                velocity *= 0.05f;

                position += Rand.GetRandomVector2(-2f, 2f, -2f, 2f);
                velocity.Y -= 1;
            }

            // Opacity rises 8 per call through frame 24, reaching 200 counting the frame-0 call.
            // After that the block below makes the net change -32 per call.
            velocity *= 0.95f;

            opacity += 8;
            green -= 8;
            red -= 2;

            scale *= 0.95f;
            // X is multiplied twice, by 0.9025 per frame in total, so the streak thins faster than
            // it shortens.
            scale.X *= 0.95f;

            if (currentFrame > 24)
            {
                opacity -= 40;
                red -= 30;
                blue -= 30;
            }

            if (currentFrame > 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// Emits one stroke of a fan spread around the owner. The spark's counter, relative to the
        /// owner's count maximum, picks its angle between -2.8 and 2.8 radians. Strokes tilt
        /// against the owner's horizontal speed, stretch, fade and are Reset after currentFrame 38.
        /// </summary>
        public void WildUpperSpark()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 0;

                addBlend = false;
                fixBlend = false;
                sheetIndex = 67;
                DefaultSprite();

                position = Game1.GetActorPosition(ownerIndex);
                origin.Y = 50f;

                float angleMax = 2.8f; //radians back and forth from the target
                float angleMin = -2.8f; //radians back and forth from the target

                float radiusxMax = 9f;
                float radiusyMax = -2f;

                // counter is cast to float, so the ratio is not truncated. Half the count maximum
                // gives an angle of 0, the centre of the fan.
                Zvelocity = MathHelper.Lerp(angleMin, angleMax, (float)counter / Game1.GetActorCountMax(ownerIndex));

                // The radii trace an ellipse 9 wide and 2 tall, so the X speed dominates away from
                // the centre.
                velocity.X = radiusxMax * (float)Math.Sin(Zvelocity);
                velocity.Y = radiusyMax * (float)Math.Cos(Zvelocity);

                // This equals 1 - |angle| / π: 1 at angle 0 and about 0.109 at the ±2.8 edge.
                float diffAngleUpper = (float)(Math.Abs((double)Zvelocity) - MathHelper.Pi) / -(float)(MathHelper.Pi);
                scale.X = 4f;
                scale.Y = 1f;
                scale.Y += Math.Abs(velocity.X * 0.25f);

                // Blends the size from 0.8 at the centre to about 0.265 at the edge (0.8 × 0.109 +
                // 0.2 × 0.891). Centre strokes stay largest.
                scale *= 0.8f * diffAngleUpper + 0.2f * (1f - diffAngleUpper);

                // For a still owner, atan2 of 0 against -9 is ±π, a half turn. The example centre
                // velocity (0, -2) becomes (0, 2), then (0, 6) after ×3, and (0, 19.5) after the
                // +13.5.
                Matrix _local = Matrix.CreateRotationZ((float)Math.Atan2(-Game1.GetActorVelocity(ownerIndex).X, -9.0));

                velocity = Vector2.Transform(velocity, _local);
                velocity *= 3;
                // Subtracting 1.5 × the owner's X speed makes strokes trail behind a moving actor.
                velocity.X -= Game1.GetActorVelocity(ownerIndex).X * 1.5f;
                velocity.Y += 13.5f;

                // acos of -vy / |v| is the angle between the velocity and the -Y axis, from 0 to
                // π. Negating it for leftward X gives a signed angle, so (0, 19.5) yields π and
                // then 2π after the half turn added below.
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation += MathHelper.Pi;

                scale.Y += 2f;
                velocity *= 0.67f;

                // From here on Zvelocity is no longer an angle. It is the per-frame factor that
                // shrinks scale.Y.
                Zvelocity = Rand.GetRandomFloat(0.87f, 0.91f); //decrease scale.Y
            }

            velocity *= 0.89f;
            scale.X *= 0.89f;
            scale.Y *= Zvelocity;
            // Deplete is used instead of plain subtraction for these channels, and each fade
            // starts at its own frame: green from 9, opacity and the other channels from 23.
            if (currentFrame > 8)
            {
                green = Deplete(green, 6);
            }
            if (currentFrame > 2 && currentFrame < 16)
            {
                opacity += 10;
            }
            if (currentFrame > 22)
            {
                opacity = Deplete (opacity, 20);
            }
            if (currentFrame > 22)
            {
                green = Deplete (green, 20);
                red = Deplete (red, 5);
                blue = Deplete (blue, 15);
            }
            if (currentFrame > 38)
            {
                Reset();
            }
        }

        /// <summary>
        /// Launches one piece of a ring around the owner's feet, using the same counter-based angle
        /// spread as WildUpperSpark, with a little random jitter. Each piece shrinks, slows and
        /// fades by 7 opacity per call until Reset after currentFrame 35.
        /// </summary>
        public void JumpRing()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                sheetIndex = 0;
                // Centring the origin on the source rectangle makes rotation and scale act about
                // the sprite's middle.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 7f;
                float angleMax = 2.8f;
                float angleMin = -2.8f;
                float radiusxMax = 9f;
                float radiusyMax = -2f;

                Zvelocity = MathHelper.Lerp(angleMin, angleMax, (float)counter / Game1.GetActorCountMax(ownerIndex));
                Zvelocity += Rand.GetRandomFloat(-0.05f, 0.05f); //Starting angle will not match the adjust angle on the coordinates

                //X magnitude sin(theta)
                velocity.X = radiusxMax * (float)Math.Sin(Zvelocity);
                //Y magnitude cos(theta)
                velocity.Y = radiusyMax * (float)Math.Cos(Zvelocity);

                // With ±0.05 jitter the angle can pass ±2.8 slightly. The factor still stays near
                // 0.109 at the edges.
                float diffAngleUpper = (float)(Math.Abs((double)Zvelocity) - MathHelper.Pi) / -(float)(MathHelper.Pi); //How close the angle is to zero, 1 at zero and 0 at pi
                // Scale is multiplied here, not assigned, so the piece starts from whatever scale
                // the spark already carries. The factor runs from 0.8 at the centre to about 0.354
                // at the edges.
                scale *= 0.8f * diffAngleUpper + 0.3f * (1f - diffAngleUpper);
                scale *= 0.7f;
                scale.X *= 1.5f;
                scale.Y *= 0.98f;

                velocity *= 0.8f;

                // The same atan2 angle rotates the velocity and becomes the sprite's rotation, so
                // the ring stays aligned with its motion. A still owner gives ±π, and an owner
                // moving at X speed 14 gives -3π/4.
                Matrix _local = Matrix.CreateRotationZ((float)Math.Atan2(-Game1.GetActorVelocity(ownerIndex).X, -14.0));

                velocity = Vector2.Transform(velocity, _local);

                rotation = (float)Math.Atan2(-Game1.GetActorVelocity(ownerIndex).X, -14.0);
            }

            opacity -= 7;
            scale *= 0.98f;
            velocity *= 0.95f;

            // A single random kick of up to ±1.2 on each axis, late in the life, scatters the
            // pieces as the ring breaks up.
            if (currentFrame == 27)
            {
                velocity += Rand.GetRandomVector2(-1f, 1f, -1f, 1f) * 1.2f;
            }
            if (currentFrame > 35)
            {
                Reset();
            }
        }

        /// <summary>
        /// Raises a dust plume near the bottom of the owner's hitbox. It leans against the owner's
        /// horizontal motion, puffs up over the first five frames, browns, and fades out before
        /// Reset after currentFrame 30.
        /// </summary>
        public void GeyserDust()
        {
            if (currentFrame == 0)
            {
                opacity -= (byte)Rand.GetRandomInt(0, 40);
                red = 254;
                green = 255;
                blue = 220;
                // One random amount is taken from all three channels, so the plume darkens evenly
                // and keeps its yellowish tint. timer is overwritten here and read nowhere else in
                // these methods.
                timer = Rand.GetRandomInt(0, 40);
                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                position = Game1.GetActorPosition(ownerIndex);

                // -60 here plus the +56 below leaves the plume 4 pixels above the hitbox bottom.
                position.Y = (Game1.GetActorHitBox(ownerIndex).Bottom) - 60;
                sheetIndex = 13;

                // An owner moving toward -X gets a rotation of 0.3 to 1.7. Any other motion,
                // including standing still, gets -1.7 to -0.3.
                if (Game1.GetActorVelocity(ownerIndex).X < 0f)
                {
                    rotation = Rand.GetRandomFloat(.3f, 1.7f);
                }
                else
                {
                    rotation = Rand.GetRandomFloat(-1.7f, -.3f);
                }
                // A coin flip either pivots the sprite near its bottom edge, or turns it half
                // around and pivots at 110. This varies the plume's shape between spawns.
                if (Rand.GetRandomInt(0, 2) == 0)
                {
                    origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height - 40);
                }
                else
                {
                    rotation += 3.14f;
                    origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), 110f);
                }
                // The chain of factors gives, with mid-range random values, about 0.55 × 0.95 ×
                // 0.6 ≈ 0.31 for X. Y comes to about 0.55 × 0.3 × 0.75 × 0.6 ≈ 0.074, a flat
                // smear.
                scale.X = Rand.GetRandomFloat(.4f, .7f);
                scale.Y = Rand.GetRandomFloat(.5f, .6f);

                position.Y += 56f;
                scale *= Rand.GetRandomFloat(.7f, 1.5f);
                scale.X *= .95f;
                scale.Y *= .3f;
                scale.Y *= Rand.GetRandomFloat(.5f, 1f);
                scale *= 0.6f;

                // When velocity was zero beforehand, this leaves a unit vector pointing opposite
                // the owner's motion.
                velocity -= Game1.GetActorVelocity(ownerIndex);
                velocity.Normalize();
            }

            // The +0.015 is added before the ×1.15 growth. The first five calls multiply the size
            // by about 2.01 (1.15^5).
            scale.Y += .015f;
            if (currentFrame < 5)
            {
                scale *= 1.15f;
            }
            // For the first 10 frames blue drops by 3 and the others by 4, warming the colour.
            // After that all three drop equally.
            if (currentFrame < 10)
            {
                red -= 4;
                green -= 4;
                blue -= 3;
            }
            else
            {
                red -= 4;
                green -= 4;
                blue -= 4;
            }
            scale.X *= .992f;

            if (currentFrame > 20)
            {
                // The check keeps opacity from going below zero as the fade speeds up to 23 per
                // call after frame 20.
                if (opacity >= 23)
                {
                    opacity -= 23;
                }
            }
            else
            {
                opacity -= 2;
            }

            if (currentFrame > 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// Same dust plume as GeyserDust, with three differences. The lean follows the owner's
        /// facing instead of its velocity, the plume sits 4 pixels below the hitbox bottom, and it
        /// is smaller (×0.45). It also fades faster before frame 20, by 5 per call instead of 2.
        /// </summary>
        public void ActionDust()
        {
            if (currentFrame == 0)
            {
                // The start opacity is cut by 20 to 40, more than GeyserDust's 0 to 40, so action
                // dust always starts fainter.
                opacity -= (byte)Rand.GetRandomInt(20, 40);
                red = 254;
                green = 255;
                blue = 220;
                timer = Rand.GetRandomInt(0, 40);
                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                position = Game1.GetActorPosition(ownerIndex);

                sheetIndex = 13;
                // Facing true gives a positive lean of 0.3 to 1.7, otherwise negative.
                if (Game1.GetActorFacing(ownerIndex))
                {
                    rotation = Rand.GetRandomFloat(.3f, 1.7f);
                }
                else
                {
                    rotation = Rand.GetRandomFloat(-1.7f, -.3f);
                }
                if (Rand.GetRandomInt(0, 2) == 0)
                {
                    origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height - 40);
                }
                else
                {
                    rotation += 3.14f;
                    origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), 110f);
                }
                scale.X = Rand.GetRandomFloat(.4f, .7f);
                scale.Y = Rand.GetRandomFloat(.5f, .6f);
                // Assigned after the other setup, so it overrides the Y from the owner position.
                position.Y = (Game1.GetActorHitBox(ownerIndex).Bottom + 4);
                scale *= Rand.GetRandomFloat(.7f, 1.5f);
                scale.X *= .95f;
                scale.Y *= .3f;
                scale.Y *= Rand.GetRandomFloat(.5f, 1f);
                scale *= 0.45f;
                velocity -= Game1.GetActorVelocity(ownerIndex);
                velocity.Normalize();
            }

            scale.Y += .015f;
            if (currentFrame < 5)
            {
                scale *= 1.15f;
            }
            if (currentFrame < 10)
            {
                red -= 4;
                green -= 4;
                blue -= 3;
            }
            else
            {
                red -= 4;
                green -= 4;
                blue -= 4;
            }
            scale.X *= .992f;

            if (currentFrame > 20)
            {
                if (opacity >= 23)
                {
                    opacity -= 23;
                }
            }
            else
            {
                opacity -= 5;
            }


            if (currentFrame > 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// Scatters a yellow petal anywhere across the current bounds, from the top down to the
        /// owner's height. It fades in, tumbles, falls under gravity and is Reset after
        /// currentFrame 88.
        /// </summary>
        public void RoomPetal()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 60;
                
                // Starting at 7 and gaining 31 on each of frames 0 to 7 gives exactly 7 + 8 × 31 =
                // 255.
                opacity = 7;

                origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                scale *= 0.5f;
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);

                red = 210;
                green = 205;
                blue = 59;
                // Random offsets keep green between 155 and 205, blue between 59 and 79, and red
                // between 190 and 210.
                green -= (byte)Rand.GetRandomInt(0, 50);
                blue += (byte)Rand.GetRandomInt(0, 20);
                red -= (byte)Rand.GetRandomInt(0, 20);

                position = Rand.GetRandomVector2(Game1.currentBounds.Left, Game1.currentBounds.Right, Game1.currentBounds.Top, Game1.GetActorPosition(ownerIndex).Y);
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                velocity.Normalize();
                // A unit direction scaled to a speed of 1 to 2, with a random size factor per
                // axis.
                velocity *= Rand.GetRandomFloat(1f, 2f);
                scale *= Rand.GetRandomVector2(0.5f, 1f, 0.5f, 1f);

                // Zvelocity is the spin, up to 0.1 radian per frame in either direction.
                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
            }

            rotation += Zvelocity;
            // Gravity is added before the 0.97 damping, so the fall speed settles where v = (v +
            // 0.1) × 0.97, about 3.23 pixels per frame.
            velocity.Y += 0.1f;
            velocity *= 0.97f;
            if (currentFrame < 8)
            {
                opacity += 31;
            }
            else if (currentFrame > 20)
            {
                opacity -= 1;
                red -= 1;
            }

            // The guards keep green and blue from dropping below zero while they fade every frame.
            if (green >= 2)
            {
                green -= 2;
            }
            if (blue >= 1)
            {
                blue -= 1;
            }
            if (currentFrame > 65)
            {
                opacity -= 8;
            }

            if (currentFrame > 88)
                Reset();
        }

        /// <summary>
        /// Throws a petal from a random point within 40 pixels of a spot 45 above the owner. It
        /// spins, falls to the same 3.23 per frame limit as RoomPetal, loses 4 opacity per call and
        /// is Reset after currentFrame 55.
        /// </summary>
        public void Petal()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 60;
                
                red = 210;
                green = 205;
                blue = 55;
                // Blue is set without jitter here; only green and red vary.
                green -= (byte)Rand.GetRandomInt(0, 50);
                red -= (byte)Rand.GetRandomInt(0, 20);

                origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                
                scale *= 0.45f;
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-40f, 40f, -40f, 40f);
                position.Y -= 45f;
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(1f, 5f);
                scale *= Rand.GetRandomVector2(0.5f, 1f, 0.5f, 1f);

                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
            }

            rotation += Zvelocity;
            velocity.Y += 0.1f;
            velocity *= 0.97f;
            opacity -= 4;

            if (green >= 3)
            {
                green -= 3;
            }

            if (currentFrame > 55)
                Reset();
        }

        /// <summary>
        /// Same motion as Petal, with a different sheet index (83) and a much smaller base scale
        /// (0.13). Red and green fall by 3 per call with no guard.
        /// </summary>
        public void PetalOLD()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 83;
                
                origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                
                scale *= 0.13f;
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-40f, 40f, -40f, 40f);
                position.Y -= 45f;
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(1f, 5f);
                scale *= Rand.GetRandomVector2(0.5f, 1f, 0.5f, 1f);

                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
            }

            rotation += Zvelocity;
            velocity.Y += 0.1f;
            velocity *= 0.97f;
            opacity -= 4;
            red -= 3;
            green -= 3;

            if (currentFrame > 55)
                Reset();
        }

        /// <summary>
        /// Same coloured plume as GeyserDust, but centred 56 below the owner's position, with no
        /// velocity set. The lean is random either way between -1.7 and 1.7, regardless of facing
        /// or motion.
        /// </summary>
        public void JumpWave()
        {
            if (currentFrame == 0)
            {
                opacity -= (byte)Rand.GetRandomInt(0, 40);
                red = 254;
                green = 255;
                blue = 220;
                timer = Rand.GetRandomInt(0, 40);
                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                position = Game1.GetActorPosition(ownerIndex);
                sheetIndex = 13;
                rotation = Rand.GetRandomFloat(-1.7f, 1.7f);
                if (Rand.GetRandomInt(0, 2) == 0)
                {
                    origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height - 40);
                }
                else
                {
                    rotation += 3.14f;
                    origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), 110f);
                }
                scale.X = Rand.GetRandomFloat(.4f, .7f);
                scale.Y = Rand.GetRandomFloat(.5f, .6f);

                position.Y += 56f;
                scale *= Rand.GetRandomFloat(.7f, 1.5f);
                scale.X *= .95f;
                // Y is halved rather than cut to 30%, so this plume is taller than the dust
                // plumes. It also grows a little slower (0.01 per call) and narrows more gently
                // (×0.994).
                scale.Y *= .5f;
                scale.Y *= Rand.GetRandomFloat(.5f, 1f);
                scale *= 0.45f;
            }

            scale.Y += .01f;
            if (currentFrame < 5)
            {
                scale *= 1.15f;
            }
            if (currentFrame < 10)
            {
                red -= 4;
                green -= 4;
                blue -= 3;
            }
            else
            {
                red -= 4;
                green -= 4;
                blue -= 4;
            }
            scale.X *= .994f;

            // Unlike the dust plumes there is no fade before frame 21. After that opacity drops 24
            // per call while at least 24 remains.
            if (currentFrame > 20 && opacity >= 24)
            {
                opacity -= 24;
            }

            if (currentFrame > 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// Shoots a streak out from under the owner's feet, opposite its motion. It flashes with
        /// additive blending for one frame, stretches, curls toward the facing side and fades out
        /// before Reset after currentFrame 20.
        /// </summary>
        public void DashSky()
        {
            if (currentFrame == 0)
            {
                red = 254;
                green = 255;
                blue = 190;
                position = Game1.GetActorPosition(ownerIndex);
                addBlend = true;

                // Reversing and normalising the owner's velocity gives the base direction. The
                // jitter added afterwards is not renormalised, so the final length varies around
                // 1.
                velocity = -(Game1.GetActorVelocity(ownerIndex));
                velocity.Normalize();
                // The Y jitter from -0.7 to 0.1 biases the streak toward negative Y.
                velocity.Y += Rand.GetRandomFloat(-0.7f,0.1f);
                velocity.X += Rand.GetRandomFloat(-0.3f, 0.3f);

                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    position.X += 0;
                }
                else
                {
                    position.X -= 0;
                    facingLeft = false;
                }

                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom;
                position.Y += 8;

                // Same signed-angle formula as WildUpperSpark. A velocity of (0, -1) gives
                // rotation 0, (1, 0) gives π/2 and (-1, 0) gives -π/2.
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                // Pushes the start 50 pixels along the streak's direction, away from the hitbox
                // bottom.
                position += velocity * 50f;
                origin = new Vector2(58f, 175f);
                sheetIndex = 13;
                scale.Y = 0.5f;
                scale.X = Rand.GetRandomFloat(0.1f, 0.4f);
                scale /= Rand.GetRandomFloat(1.5f, 2.5f);
                // The speed factor is a random integer, so the streak launches 2 to 25 times the
                // base length.
                velocity *= Rand.GetRandomInt(2, 25);
            }

            velocity.X *= 0.9f;
            velocity.Y *= 0.97f;

            // Clearing addBlend on frame 1 limits the additive flash to the first frame drawn.
            if (currentFrame == 1)
            {
                addBlend = false;
            }
            // Red, green and blue fall by 8, 10 and 6 for frames 0 to 9. From 254, 255 and 190
            // that leaves 174, 155 and 130; the equal 8-per-frame fade then ends near 86, 67 and
            // 42 by frame 20.
            if (currentFrame < 10)
            {
                red -= 8;
                green -= 10;
                blue -= 6;
            }
            else
            {
                red -= 8;
                green -= 8;
                blue -= 8;
            }

            // For the first three calls the streak lengthens. After that it widens, curls 0.02
            // radian per call toward its facing side and drifts toward -Y.
            if (currentFrame < 3)
            {
                scale.Y += 0.06f;
            }
            else
            {
                scale.X += 0.04f;

                if (facingLeft)
                {
                    rotation -= 0.02f;
                }
                else
                {
                    rotation += 0.02f;
                }

                velocity.Y -= 0.1f;
            }
            if (currentFrame > 10)
            {
                opacity -= 24;
            }

            if (currentFrame > 20)
            {
                Reset();
            }
        }

        /// <summary>
        /// Same life cycle as DashSky. Here the direction is random, flipped in X by facing, with a
        /// ±40 side offset, sheet 37 and a speed factor of 2 to 20.
        /// </summary>
        public void DashSkyOLD()
        {
            if (currentFrame == 0)
            {
                red = 254;
                green = 255;
                blue = 190;
                position = Game1.GetActorPosition(ownerIndex);
                addBlend = true;
                velocity.Y = Rand.GetRandomFloat(-0.2f, 0f);
                velocity.X = Rand.GetRandomFloat(-1f, 0f);
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    velocity.X *= -1f;
                    position.X += 40f;
                }
                else
                {
                    position.X -= 40f;
                    facingLeft = false;
                }
                // Adds 56 to the owner's Y instead of using the hitbox bottom as DashSky does.
                position.Y += 56f;
                velocity.Normalize();

                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                position += velocity * 50f;
                origin = new Vector2(58f, 175f);
                sheetIndex = 37;
                scale.Y = 0.5f;
                scale.X = Rand.GetRandomFloat(0.1f, 0.4f);
                scale /= Rand.GetRandomFloat(1.5f, 2.5f);
                velocity *= Rand.GetRandomInt(2, 20);
            }
            velocity.X *= 0.9f;
            velocity.Y *= 0.97f;
            if (currentFrame == 1)
            {
                addBlend = false;
            }
            if (currentFrame < 10)
            {
                red -= 8;
                green -= 10;
                blue -= 6;
            }
            else
            {
                red -= 8;
                green -= 8;
                blue -= 8;
            }
            if (currentFrame < 3)
            {
                scale.Y += 0.06f;
            }
            else
            {
                scale.X += 0.04f;
                if (facingLeft)
                {
                    rotation -= 0.02f;
                }
                else
                {
                    rotation += 0.02f;
                }
                velocity.Y -= 0.1f;
            }
            if (currentFrame > 10)
            {
                opacity -= 24;
            }
            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// Emits a thin additive spark beside the owner at a random height, pointed along a
        /// diagonal velocity. It thins fast, loses blue then green, and is Reset once currentFrame
        /// reaches 13.
        /// </summary>
        public void WildSpark()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += Rand.GetRandomInt(-45, 60);
                sheetIndex = 48;
                DefaultSprite();
                origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height - 40);
                velocity = new Vector2(-1f, -1f);
                scale = new Vector2(0.4f, 0.2f);
                // Multiplying (-1, -1) by a negative factor gives components between 1 and 4 on
                // both axes. Facing then flips X negative.
                velocity *= Rand.GetRandomFloat(-4f, -1f);
                if (Game1.GetActorFacing(ownerIndex))
                {
                    velocity.X *= -1f;
                    position.X += Rand.GetRandomInt(0, 20);
                }
                else
                {
                    position.X -= Rand.GetRandomInt(0, 20);
                }
                // For velocity (2, 2) this gives acos(-0.707) ≈ 2.36 radians. The facing-flipped
                // (-2, 2) gives -2.36.
                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                scale.X += Rand.GetRandomFloat(-0.3f, 0.4f);
                scale *= Rand.GetRandomFloat(0.9f, 1.3f);
            }

            scale.X *= 0.85f;
            scale.Y += 0.01f;
            // Blue drops 40 on frames 0 to 5, 240 in total. Green drops 13 every call, so the
            // colour shifts toward red.
            if (currentFrame < 6)
            {
                blue -= 40;
            }
            green -= 13;
            if (currentFrame >= 13)
            {
                Reset();
            }
        }

        /// <summary>
        /// Draws a flattening sparkle that follows the owner every frame, lifted 30 pixels for team
        /// 1 actors. It fades by 40 per call after frame 10 and is Reset after frame 15.
        /// </summary>
        public void WideSparkle()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 61;

                origin = new Vector2((Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2), Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale *= 0.5f;
            }

            // scale.Y shrinks by ×0.75 per call, to about 0.056 of its start after 10 calls, while
            // X grows slowly. The sparkle collapses into a horizontal line.
            scale.Y *= 0.75f;
            scale.X += 0.01f;
            // Position is set every call, not just on frame 0, so the sparkle stays pinned to the
            // moving owner.
            position = Game1.GetActorPosition(ownerIndex);
            if (Game1.GetActorTeam(ownerIndex) == 1)
            {
                position.Y -= 30f;
            }
            if (currentFrame > 10)
            {
                opacity -= 40;
            }
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        /// <summary>
        /// Fires a jet 70 pixels behind the owner's facing side with its velocity pointed toward
        /// negative Y. With blue at 0 and green falling by 15 per call, it shifts from yellow
        /// toward red before Reset after currentFrame 15.
        /// </summary>
        public void WildBoost()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                blue = 0;
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 50f;
                sheetIndex = 19;
                origin = new Vector2(64f, 0f);
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    // Facing true gives X speed 0 to 20 and places the jet 70 to the left. The
                    // other facing mirrors both.
                    velocity = Rand.GetRandomVector2(0f, 20f, -10f, -5f);
                    position.X -= 70f;
                }
                else
                {
                    facingLeft = false;
                    velocity = Rand.GetRandomVector2(-20f, 0f, -10f, -5f);
                    position.X += 70f;
                }

                rotation = (float)Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));

                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                // Adding 3.14 turns the sprite half around from its velocity angle. The top-centre
                // origin (64, 0) is the pivot.
                rotation += 3.14f;
                // The size multiplier is an integer, so sizes come in whole steps before X is
                // widened fourfold and then narrowed by ×0.7 per call.
                scale *= Rand.GetRandomInt(1, 5);
                scale.X *= 4f;
            }
            velocity *= 0.9f;
            green -= 15;
            scale.X *= 0.7f;
            scale.Y *= 1.01f;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        /// <summary>
        /// Draws a spinning additive swirl on the owner. It shrinks toward the centre while red and
        /// green rise from 0 and opacity builds, and is Reset after currentFrame 22.
        /// </summary>
        public void Vacuum1()
        {
            if (currentFrame == 0)
            {
                green = 0;
                red = 0;
                opacity = 20;
                scale.X = 3f;
                scale.Y = 3f;
                // The facing picks a pivot near the far right (322) or near the left (15) of the
                // sprite. The same flag later picks the spin direction.
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                    origin = new Vector2(322f, 0f);
                }
                else
                {
                    facingLeft = false;
                    origin = new Vector2(15f, 0f);
                }
                sheetIndex = 31;
                addBlend = true;
                rotation = Rand.GetRandomFloat(-3f, 3f);
            }
            // Position follows the owner on every call.
            position = Game1.GetActorPosition(ownerIndex);

            // At ×0.8 per call the starting scale of 3 falls to about 3 × 0.8^23 ≈ 0.018 by the
            // last call.
            scale *= 0.8f;
            if (facingLeft)
            {
                rotation -= 0.2f;
            }
            else
            {
                rotation += 0.2f;
            }

            // Red and green start at 0 and gain 6 per call, reaching 138 after 23 calls. Opacity
            // climbs from 20 by 3 per call.
            red += 6;
            green += 6;
            opacity += 3;
            
            if (currentFrame > 22)
            {
                Reset();
            }
        }
    }
}
