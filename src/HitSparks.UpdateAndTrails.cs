/*
 * Runs the per-frame behavior of the spark effects and dispatches each spark to the routine for
 * its type. Update picks a routine from sparkType, and most routines set themselves up when
 * currentFrame is 0. That setup reads the owning actor's position, facing, velocity or strike data
 * through Game1 and seeds random values. Every later frame the routine changes color channels,
 * opacity, scale, rotation or velocity, and most call Reset once a frame limit is passed. After
 * the routine, Update builds the draw color, moves the spark by its velocity, advances
 * currentFrame, refreshes the source rectangle from the graphics sheet and calls ClampMaxIndex, so
 * routines only set fields and never move or time themselves.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Static, so one value is shared by every HitSparks instance rather than held per spark.
        /// </summary>
        public static int maxIndex = 69;


        /// <summary>
        /// Static and shared by every instance; nothing in this file reads or changes it.
        /// </summary>
        public static Vector2 flashFixer = new Vector2(-431,-249);

        /// <summary>
        /// A shard that flies out beside the owner, flutters by flipping its width on a sine wave,
        /// drifts toward one side and fades after 40 frames.
        /// </summary>
        public void GuardShard()
        {
            if (currentFrame == 0)
            {
                // A random start for frameCount gives each shard its own phase in the sine flutter
                // below, so shards spawned together do not flip in step.
                frameCount = Rand.GetRandomInt(0,100);
                addBlend = false;
                fixBlend = false;
                sheetIndex = 12;
                opacity = 0;
                origin = new Vector2(16, 16);
                position = Game1.GetActorPosition(ownerIndex);

                // The shard starts 80 pixels to one side of the actor, to the left when
                // GetActorFacing is true and to the right when it is false.
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 80;
                    velocity = Rand.GetRandomVector2(-10, 10, -10, 10);
                }
                else
                {
                    position.X += 80;
                    velocity = Rand.GetRandomVector2(-10, 10, -10, 10);
                }

                // Normalizing makes the speed come only from the next line. The random factor can
                // be negative, which reverses the direction, so speeds range from 0 to 15 either
                // way.
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(-15, 15);
                rotation = Rand.GetRandomFloat(-3.14159f,3.14159f);
                // Shrinks the inherited scale, then stretches height by a random amount. Width is
                // overwritten each frame by the sine flutter, so only the height change lasts.
                scale *= .6f;
                scale.Y += Rand.GetRandomFloat(-.3f,1); 
                // Zvelocity is not a speed here: it becomes the amplitude of the width
                // oscillation, between 0.1 and 0.7.
                Zvelocity = Rand.GetRandomFloat(.1f, .7f);

            }

            //Velocity adjustments
            if (Game1.GetActorFacing(ownerIndex) == true)
            {
                // Adds a sideways push of 0.9^frame (1 on frame 0, about 0.35 on frame 10). Facing
                // is read again every frame, so turning the actor flips the push.
                velocity.X += (float)Math.Pow(.9f, currentFrame);       
            }
            else
            {
                velocity.X -= (float)Math.Pow(.9f, currentFrame);
            }

            if (currentFrame < 20)
            {
                red -= 12;
            }

            // Damping by 0.92 each frame applies after the push, so the shard's speed settles
            // toward zero over the 41 frames.
            velocity *= .92f;
            frameCount++;

            //Color adjustments
            {
                green -= 6;

                // Opacity starts at 0 and climbs by 3 on frames 0 through 32 to reach 99, then
                // drops by 12 per frame while blue falls by 29.
                if (currentFrame > 32)
                {
                    blue -= 29;
                    opacity -= 12;
                }
                else
                {
                    opacity += 3;
                }
            }








            // Width swings through sin(frameCount*0.25) times the amplitude, a period of about 25
            // frames. Negative values mirror the sprite, which gives the flipping look.
            scale.X = (float)Math.Sin(frameCount*.25)*Zvelocity;

            // Reset is checked after all changes, so frame 41 still applies its steps before the
            // reset.
            if (currentFrame > 40)
            {
                Reset();
            }

        }

        /// <summary>
        /// A small spinning star placed about 60 pixels above the owner with random jitter of up to
        /// 40 pixels, shrinking and fading within 8 frames.
        /// </summary>
        public void DizzyStar()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 34;
                // Halves whatever scale the spark already holds, and the per-frame factor of 0.9
                // then shrinks it further, to about 0.19 of the starting size by frame 7.
                scale /= 2;
                origin = new Vector2(32, 26);
                position = Game1.GetActorPosition(ownerIndex);
                position.Y -= 60;
                position += Rand.GetRandomVector2(-40,40,-40,40);
                rotation = Rand.GetRandomFloat(-3.14f,3.14f);
            }

            rotation+= .07f;

            // Additive blending is turned back off on the second update, so only the first frame
            // is drawn additively.
            if (currentFrame == 1)
            {
                addBlend = false;
            }

            blue -= 30;
            green -= 10;
            scale *= .9f;
            opacity -= 20;

            // Resets on frame 8, after eight rounds of color, scale and opacity changes.
            if (currentFrame > 7)
            {
                Reset();
            }
        }

        /// <summary>
        /// A thin streak launched from a fixed screen point in a random direction, accelerating and
        /// growing each frame until it resets after frame 50.
        /// </summary>
        public void OceanStreak()
        {
            if (currentFrame == 0)
            {
                addBlend = true;

                // Each component is random in -1..1, and normalizing makes it a unit direction.
                // The speed then grows from 1 by the factor of 1.09 below, to about 74 by frame
                // 50.
                velocity.Y = Rand.GetRandomFloat(-1,1);
                velocity.X = Rand.GetRandomFloat(-1, 1);

                velocity.Normalize();
                
                // acos(-vy/|v|) is the angle between the velocity and screen-up (negative Y), in
                // 0..π. It is negated when the velocity points left, giving a signed rotation that
                // turns the sprite's upward axis along the motion. Examples: (3,0) gives π/2,
                // (0,-5) gives 0, (-3,0) gives -π/2.
                rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }

                // A fixed screen point, not the owner's position, so this streak ignores
                // ownerIndex.
                position = new Vector2(533,335);
             
                origin = new Vector2(32, 10);
                sheetIndex = 24;
                opacity = 255;
                scale.Y = 5;
                scale.X = 1;
                scale.X += Rand.GetRandomFloat(-.8f, .3f);
                scale.Y += Rand.GetRandomFloat(-.8f, .3f);
                // Tall base scale (1 by 5, each randomly trimmed by up to 0.8 or grown by up to
                // 0.3) divided by 13 when GetRandomInt returns 1 and by 10 otherwise. For example,
                // 1 by 5 becomes about 0.1 by 0.5.
                if (Rand.GetRandomInt(0, 2) == 1)
                {
                    scale /= 13f;
                }
                else
                {
                    scale /= 10f;
                }


                red = 250;
                green = 250;
                blue = 255;
            }
            red -= 5;
            green -= 3;
            // Velocity and scale both compound each frame. Because Update adds velocity to
            // position, the streak accelerates away while getting larger.
            velocity *= 1.09f;
            scale *= 1.06f;

            if (currentFrame > 50)
            { 
                Reset();
            }
        }

        /// <summary>
        /// A stretched line left at the owner's dash point and aligned with the owner's velocity.
        /// It widens in height, then thins out and resets after frame 20.
        /// </summary>
        public void DashLine()
        {
            if (currentFrame == 0)
            {
                addBlend = true;

                position = Game1.GetActorPosition(ownerIndex);
                velocity = Game1.GetActorVelocity(ownerIndex);

                // Same heading formula as the other trails: the signed angle from screen-up,
                // negated for leftward velocity.
                rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }

                // Offset 80 pixels right when facing is true and left otherwise, the opposite side
                // from GuardShard's offset for the same facing.
                if (Game1.GetActorFacing(ownerIndex))
                {
                    position.X += 80;
                }
                else
                {
                    position.X -= 80;
                }

                // Velocity is only needed for the angle. Zeroing it keeps Update's position +=
                // velocity from moving the line.
                velocity *= 0;

                origin = new Vector2(45, 50);
                sheetIndex = 40;

                scale.X = 3f;
                scale.Y = .294f;

            }

            // Height grows by 0.4 each frame from 0.294, to about 8.7 by frame 20.
            scale.Y += .4f; 
            // From frame 11 width drops by 0.3 per frame, so the 3.0 width reaches 0 at frame 20,
            // just before the reset.
            if (currentFrame>10)
            {
                scale.X -=.3f;
            }

            if (currentFrame > 20)
            {
                Reset();
            }


        }

        /// <summary>
        /// A flashing star at the owner's strike spot that alternates between two colors every two
        /// frames and fades by 36 opacity per frame over seven frames.
        /// </summary>
        public void HitStar()
        {

            if (currentFrame == 0)
            {
                facingLeft = true;
                sheetIndex = 9;

                origin = new Vector2(103, 121);

                addBlend = false;
                fixBlend = false;
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);

                // Offsets the strike spot by the actor's chaos vector times 30, so repeated hits
                // do not all land on one point.
                position = Game1.GetActorStrikeSpot(ownerIndex);
                position += Game1.GetActorChaos(ownerIndex) * 30;

                opacity = 255;

                // Smashed hits use a base scale of 1.5 instead of 0.85, and both grow with the
                // actor's WildPlusPOW. For example, a value of 50 multiplies a smashed star by
                // 1.8, giving 2.7.
                if (Game1.GetActorSmashed(ownerIndex) == true)
                {
                    scale.Y = 1.5f;
                    scale.X = 1.5f;

                    scale *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * .016f;
                }
                else
                {
                    scale.Y = .85f;
                    scale.X = .85f;

                    scale *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * .013f;
                }


                red = 255;
                green = 0;
                blue = 132;

            }

            // Frames 2 and 6 get the green tone and frame 4 the magenta tone. The modulo check
            // below gives the same colors on even frames, so frames 0 and 4 are magenta, 2 and 6
            // green, and odd frames keep the previous color.
            switch (currentFrame)
            {
                case (2):
                    red = 0;
                    green = 255;
                    blue = 123;
                    break;

                case (4):
                    red = 255;
                    green = 0;
                    blue = 132;
                    break;

                 case (6):
                    red = 0;
                    green = 255;
                    blue = 123;
                    break;


            }
            if (currentFrame % 4 == 0)
            {
                red = 255;
                green = 0;
                blue = 132;

            }
            else if (currentFrame % 2 == 0)
            {
                red = 0;
                green = 255;
                blue = 123;

            }

            // Starting from 255, opacity is down to 3 by frame 6, and the spark resets on frame 7.
            opacity -= (byte)(36);

            if (currentFrame > 6)
            {
                Reset();
            }
        }

        /// <summary>
        /// An expanding ring at the strike spot. It grows fast at first and then slower, larger for
        /// power attacks and high WildPlusPOW, and fades from frame 6.
        /// </summary>
        public void HitRing()
        {
            // Set on every frame, not only at spawn, so the ring never draws additively even if
            // another path turned blending on.
            addBlend = false;

            if (currentFrame == 0)
            {
                sheetIndex = 10;
                position = Game1.GetActorStrikeSpot(ownerIndex);
                position += Game1.GetActorChaos(ownerIndex) * 30;
                // Centers the origin on the sheet cell. Update sets texture to 1 before dispatch,
                // so the lookup always uses texture 1 here.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width * .5f, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height * .5f);
                opacity = 255;

                if (Game1.GetActorSmashed(ownerIndex) == true)
                {
                    scale.Y = 1;
                    scale.X = 1;
                }
                else
                {
                    scale.Y = .5f;
                    scale.X = .5f;
                }
            }

            // The added growth falls linearly as frames pass, from 10/65 (about 0.154) on frame 0
            // to 0 on frame 10. Non-power hits grow half as fast by dividing by 130.
            if (Game1.GetActorPowerAttack(ownerIndex) == true)
            {
                scale.X += (10 - currentFrame) / 65f;
                scale.Y += (10 - currentFrame) / 65f;
            }
            else
            {
                scale.X += (10 - currentFrame) / 130f;
                scale.Y += (10 - currentFrame) / 130f;
            }

            // A multiplier of 1 + 0.0017*POW is applied every frame, so it compounds. With POW 50
            // the factor is 1.085, about 2.45 times over 11 frames, on top of the additive growth.
            scale *= 1 + .0017f * Game1.GetActorWildPlusPOW(ownerIndex);

            // From frame 6, blue drops by 30 and opacity by 40 per frame until the reset on frame
            // 11.
            if (currentFrame > 5)
            {
                blue -= 30;
                opacity -= 40;
            }

            if (currentFrame > 10)
            {
                Reset();
            }

        }

        /// <summary>
        /// A smoke puff at the owner that drifts at a constant random velocity. It uses one sprite
        /// for three frames, then switches to a second, darkening and shrinking one until frame 21.
        /// </summary>
        public void FlashSmoke()
        {
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                sheetIndex = 16;
                origin = new Vector2(99, 99);
                scale = new Vector2(1, 1);
                // Velocity is never damped in this routine, so the puff drifts steadily by up to 3
                // pixels per axis each frame.
                velocity = Rand.GetRandomVector2(-3, 3, -3, 3);
            }

            // From frame 3 the sheet cell and its origin change together. Changing only one would
            // draw the new cell around the old pivot.
            if (currentFrame > 2)
            {
                red -= 10;
                green -= 10;
                blue -= 10;
                sheetIndex = 36;
                origin = new Vector2(64, 59);
                scale *= .95f;
            }


            if (currentFrame > 20)
            {
                Reset();
            }
        }

        /// <summary>
        /// A red additive flash at the owner that starts at scale 2 and shrinks by 10% each frame,
        /// resetting on frame 15.
        /// </summary>
        public void AttackFlash()
        {
            // Set on every frame, so the flash stays additive throughout.
            addBlend = true;

            if (currentFrame == 0)
            {
                red = 255;
                green = 0;
                blue = 0;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(32, 32);
                sheetIndex = 23;
                opacity = 255;
                scale.X = 2;
                scale.Y = 2;
            }

            // The scale falls from 2 to about 0.37 by frame 15.
            scale *= .9f;

            if (currentFrame >= 15)
            {
                Reset();
                // currentFrame is zeroed after Reset, so Update's increment that follows starts
                // this spark's count from 0.
                currentFrame = 0;
            }
        }

        /// <summary>
        /// A smoke puff that bursts out from the owner in a random direction, slows, shrinks and
        /// fades, resetting on exactly frame 30.
        /// </summary>
        public void MissilePuff()
        {
            if (currentFrame == 0)
            {
                opacity = 255;
                addBlend = false;
                rotation = Rand.GetRandomFloat(0f, 3f);
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53,53);
                scale.X = 1;
                scale.Y = 1;
                scale *= Rand.GetRandomFloat(.9f, 1.4f);
                sheetIndex = 0;
                // The random vector is normalized so that only the next factor sets the speed,
                // between 3 and 10. Damping by 0.92 per frame cuts it to about 8% by frame 30.
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(3,10f);
            }

            velocity *= .92f;
            scale *= .94f;
            // Opacity falls from 255 by 8 per frame, to 15 at frame 29 and 7 at frame 30, when the
            // reset happens.
            opacity -= 8;

            if (currentFrame == 30)
            {
                Reset();
            }
        }

        /// <summary>
        /// A fainter puff that rises from the owner, spreading sideways a little, and fades out by
        /// frame 50.
        /// </summary>
        public void MuzzlePuff()
        {
            if (currentFrame == 0)
            {
                opacity = 150;
                addBlend = false;
                rotation = 0;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53, 53);
                scale.X = .7f;
                scale.Y = .7f;
                scale *= Rand.GetRandomFloat(.9f, 1.4f);
                sheetIndex = 0;
                // The Y range (-20..-10) is much larger than the X range (-2..2), so after
                // normalizing the puff moves mostly upward (negative Y), within about 11 degrees
                // of vertical, at 4 to 7 pixels per frame.
                velocity = Rand.GetRandomVector2(-2, 2, -20, -10);
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat( 4, 7f);
            }

            // Horizontal speed decays slightly faster than vertical speed, so the puff's path
            // bends toward straight up as it slows.
            velocity.X *= .96f;
            velocity.Y *= .97f;

            scale.X *= .95f;
            scale.Y *= .95f;

            // Opacity starts at 150 and drops by 3 per frame, reaching 0 at frame 49 before the
            // reset at frame 50.
            opacity -= 3;

            if (currentFrame >= 50)
            {
                Reset();
            }
        }

        /// <summary>
        /// A trail puff left where the owner is, stretched along its speed, aligned to its heading
        /// and pinned in place, that grows, greys and fades over 60 frames.
        /// </summary>
        public void VaporTrailAlt()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                rotation = Rand.GetRandomFloat(0f, 3f);
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53, 23);
                scale.X = .01f;
                scale.Y = .01f;
                sheetIndex = 0;

                velocity = Game1.GetActorVelocity(ownerIndex);
                // Height grows with the owner's speed: a speed of 20 adds 1.4 to the 0.01 base, so
                // faster movement leaves longer puffs.
                scale.Y += (velocity.Length() * .07f);

                // This heading angle replaces the random rotation set above.
                rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }

                // Zeroed so the puff stays where it was spawned instead of following the owner.
                velocity *= 0;

                red = 240;
                green = 240;
                blue = 240;
            }
            

            // Grey channels fall by 1 per frame, from 240 to 181 by frame 59.
            red--;
            green--;
            blue--;

            // Growth per frame is 0.035 * 0.9^frame. The series sums to about 0.35, so the puff
            // grows quickly at first and almost stops near the end.
            scale.X += (float)(5 * Math.Pow(.9, currentFrame)) * .007f;
            scale.Y += (float)(5 * Math.Pow(.9, currentFrame)) * .007f;
            rotation += .003f;

            // Opacity follows the frame number directly: 255 - 4.1*frame, truncated to a byte,
            // which gives 13 at frame 59 and 9 at frame 60.
            opacity = (byte)(255 - (currentFrame * 4.1f));

            if (currentFrame == 60)
            {
                Reset();
            }
        }

        /// <summary>
        /// A trail puff whose size scales with the owner's hit stun. It turns red, additive and
        /// shrinking while the owner reports a projectile.
        /// </summary>
        public void VaporTrailOLD()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                rotation = Rand.GetRandomFloat(0f, 3f);
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53, 53);
                scale.X = .1f;
                scale.Y = .1f;
                sheetIndex = 0;

                // Size scales with hit stun: 0.1 * stun * 0.001, so a stun of 100 gives 0.01.
                scale *= Game1.GetActorHitStun(ownerIndex) * .001f;
            }

            // Growth per frame is 5*0.9^frame/120, which sums to about 0.42 over the life.
            scale.X += (float)(5 * Math.Pow(.9, currentFrame)) /120;
            scale.Y += (float)(5 * Math.Pow(.9, currentFrame)) / 120;
            rotation += .01f;

            opacity = (byte)(255 - (currentFrame * 4.1f)); 

            // Checked every frame, so the red additive look and the extra shrink apply only while
            // the owner reports a projectile.
            if(Game1.GetActorProjectile(ownerIndex) == true)
            {
                scale *= .9f;
                addBlend = true;
                red = 255;
                green = 0;
                blue = 0;
            }

           
            if (currentFrame == 60)
            {
                Reset();
            }
        }




        /// <summary>
        /// The trail puff behind a hit-stunned owner. Its size follows the hit stun, it is placed
        /// back along the owner's motion by counter, and it grows by a decaying step for 60 frames.
        /// </summary>
        public void VaporTrail()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                rotation = Rand.GetRandomFloat(0f, 3f);
                // A random jitter of up to 4 pixels per axis breaks up the line of puffs.
                position = Game1.GetActorPosition(ownerIndex) + Rand.GetRandomVector2(-4, 4, -4, 4);
                origin = new Vector2(53, 53);
                scale.X = .1f;
                scale.Y = .1f;
                sheetIndex = 0;

                // Base size is 0.1 * stun * 0.001, so a stun of 100 gives 0.01.
                scale *= Game1.GetActorHitStun(ownerIndex) * .001f;

                // Moves the puff back against the owner's velocity by half a velocity step per
                // counter unit, so puffs with larger counter values sit further back along the
                // path.
                position += .5f * -Game1.GetActorVelocity(ownerIndex) * counter;

                Zvelocity = .05f;


                // Low stun (under 10) scales both size and growth down again by stun*0.1. With a
                // stun of 5 the size becomes 0.00025 and the growth rate 0.025.
                if (Game1.GetActorHitStun(ownerIndex) < 10)
                {
                    scale *= Game1.GetActorHitStun(ownerIndex) * .1f;
                    Zvelocity *= Game1.GetActorHitStun(ownerIndex) * .1f;
                }

            }

            // Damping happens before the add, so the first step is 0.045 and the total growth
            // approaches 0.45 (0.225 at a stun of 5).
            Zvelocity *= .9f;

            scale.X += Zvelocity;
            scale.Y += Zvelocity;
            rotation += .01f;


            // Opacity falls from 255 by 4.1 per frame, to 9 at frame 60, when the puff resets.
            opacity = (byte)(255 - (currentFrame * 4.1f));

            if (currentFrame == 60)
            {
                Reset();
            }
        }

        /// <summary>
        /// A red additive streak pinned where the owner was, stretched by its speed along its
        /// heading, that narrows and fades over 50 frames.
        /// </summary>
        public void BombTrail()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53, 53);
                scale.X = .3f;
                scale.Y = .3f;
                sheetIndex = 0;

                velocity = Game1.GetActorVelocity(ownerIndex);
                // Speed lengthens the streak: a speed of 10 adds 0.3 to the 0.3 base height.
                scale.Y += (velocity.Length() * .03f);

                rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                if(velocity.X < 0)
                {
                    rotation *= -1;
                }

                // Velocity was only needed for the length and angle, and zeroing it pins the
                // streak in place.
                velocity *= 0;

            }


            // Opacity drops by 5 per frame, 255 to 5 at frame 50. Width shrinks much faster
            // (×0.95) than length (×0.99), so the streak thins into a line.
            opacity = (byte)(255 - (currentFrame * 5));
            scale.X *= .95f;
            scale.Y *= .99f;


            // Blending and color are set again each frame, so they hold even though Update
            // rebuilds color every frame.
            addBlend = true;
            red = 255;
            green = 0;
            blue = 0;

            if (currentFrame == 50)
            {
                Reset();
            }
        }

        /// <summary>
        /// Places dust at the owner on the first frame, aligned with the owner's heading and pinned
        /// in place. Later frames change nothing here.
        /// </summary>
        public void SmashDust()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 37;
                position = Game1.GetActorPosition(ownerIndex);
                DefaultSprite();

                velocity = Game1.GetActorVelocity(ownerIndex);
                // The heading is taken from the actor's velocity after DefaultSprite runs, then
                // velocity is zeroed so the dust stays put.
                rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }

                velocity *= 0;
            }
        }

        /// <summary>
        /// A short red-to-blue slash that trails a thrown blade. It is placed behind the owner,
        /// aligned with its heading, brightens for three frames, then fades and resets after frame
        /// 8.
        /// </summary>
        public void KunaiTrail()
        {
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                // Together with the second subtraction below, the spark sits four velocity steps
                // behind the actor and 3 pixels lower.
                position -= Game1.GetActorVelocity(ownerIndex) * 2;
                red = 255;
                green = 0;
                blue = 0;
                opacity = 0;
                fixBlend = false;
                sheetIndex = 20;
                // Centers the origin on the sheet cell using integer division, so odd sizes round
                // down.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);

                scale.X = .5f;
                scale.Y = 6;
                scale *= .65f;

                // A tall, narrow shape: 0.5 by 6, times 0.65, times a random 0.3 to 0.5. With 0.4
                // that gives about 0.13 by 1.56.
                scale *= Rand.GetRandomFloat(.3f, .5f);

                rotation = Rand.GetRandomFloat(-3, 3);

                velocity = Game1.GetActorVelocity(ownerIndex);
                // The heading replaces the random rotation set just before it.
                rotation = (float)(Math.Acos(-1 * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }

                position -= velocity * 2;
                position.Y += 3;

                velocity *= 0;
            }

            // On frames 0 to 2 opacity climbs by 40 to 120, and the shape widens while it
            // shortens. Afterward opacity and red fall by 16 per frame, leaving opacity at 24 by
            // frame 8.
            if (currentFrame < 3)
            {
                opacity += 40;
                scale.X *= 1.1f;
                scale.Y *= .8f;
            }
            else
            {
                opacity -= 16;
                red -= 16;
            }
            // Blue climbs by 16 on every frame from 0, to 144 by frame 8, so the streak shifts
            // from red toward purple while it fades.
            blue += 16;
            scale.X *= .86f;
            scale.Y *= .9f;

            
            

            if (currentFrame > 8)
            {
                Reset();
            }


        }

        /// <summary>
        /// A long-lived trail puff placed one velocity step behind the owner, growing slowly and
        /// fading over 100 frames.
        /// </summary>
        public void VaporTrail2()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                // An integer 0 to 2 used as radians, so only a few starting angles are possible.
                rotation = Rand.GetRandomInt(0, 3);
                position = Game1.GetActorPosition(ownerIndex);
                position -= Game1.GetActorVelocity(ownerIndex);
                origin = new Vector2(53, 53);
                scale.X = .1f;
                scale.Y = .1f;
                sheetIndex = 0;
            }

            // Growth per frame is 0.036*0.9^frame, about 0.36 in total, added to the 0.1 base.
            scale.X += (float)(3.6f * Math.Pow(.9, currentFrame)) / 100;
            scale.Y += (float)(3.6f * Math.Pow(.9, currentFrame)) / 100;
            rotation += .01f;

            // Opacity falls by 2.5 per frame, 255 to 5 at frame 100, when it resets.
            opacity = (byte)(255 - (currentFrame * 2.5f));

            if (currentFrame == 100)
            {
                Reset();
            }
        }

        /// <summary>
        /// Advances one spark by one frame: runs its type's routine, then applies the shared color,
        /// motion, frame count and sprite lookup.
        /// </summary>
        public void Update()
        {           
            // Texture defaults to 1 on every call, before dispatch, so routines that read texture
            // see 1. Types that use another sheet set it after their routine returns.
            texture = 1;
            
            // Types with no case here (such as 6 to 13) run no routine but still get the shared
            // steps below. Types 0 and 1 are explicit no-ops.
            switch(sparkType)
            {
                case (2):
                    StrikeSpark();
                    break;

                case (3):
                    PlainSpark();
                    break;

                case (4):
                    VaporTrailAlt();
                    break;

                case (5):
                    VaporTrail();
                    break;

              
                case (14):
                    AttackFlash();
                    break;

                case (15):
                    ExplosionCloud();
                    break;

                case (17):
                    TechSpark();
                    break;

                case (18):
                    ScreenShake();
                    break;

                case (19):
                    BurstWave();
                    break;

                case (20):
                    WideSparkle();
                    break;

            
                case (24):
                    BlastDust2();
                    break;

                case (25):
                    PlainCloud1();
                    break;

                case (26):
                    DustParticle1();
                    break;

                case (27):
                    BlurFlash1();
                    break;

                case (30):
                    MuzzlePuff();
                    break;

                case (31):
                    BlurFlash2();
                    break;

        
                case (34):
                    ZoomStar1();
                    break;
            
                case (38):
                    ChargeSpark1();
                    break;

                case (40):
                    BombTrail();
                    break;

                case (41):
                    MissilePuff();
                    break;

                case (42):
                    VaporTrail2();
                    break;

                case (43):
                    Rocks();
                    break;


                case (47):
                    GuardCrush();
                    break;

                case (48):
                    RingSparkle();
                    break;

           

                // Title elements switch to texture 2 after the routine, so the source rectangle
                // lookup at the end of Update reads from that sheet.
                case (50):
                    TitleLogo();
                    texture = 2;
                    break;

                case (52):
                    SpeedLines1();
                    break;

                case (56):
                    HorizontalSpeedLines();
                    break;

                case (57):
                    PlayerSpeedLines();
                    break;

                case (58):
                    CutSpark();
                    break;

                case (60):
                    TitleAFlash();
                    texture = 2;
                    break;


                case (61):
                    TitleCFlash();
                    texture = 2;
                    break;

                case (62):
                    TitleEFlash();
                    texture = 2;
                    break;

                case (63):
                    TitleSFlash();
                    texture = 2;
                    break;

                case (64):
                    TitleWFlash();
                    texture = 2;
                    break;

                case (65):
                    TitleIFlash();
                    texture = 2;
                    break;

                case (66):
                    TitleLFlash();
                    texture = 2;
                    break;

                case (67):
                    TitleDFlash();
                    texture = 2;
                    break;

                case (70):
                    ChooseBar();
                    break;

                case (73):
                    KOLines();
                    break;

                case (82):
                    HitBlock();
                    break;

                case (83):
                    HitStar();
                    break;

                case (84):
                    HitRing();
                    break;

                case (85):
                    LongSpark();
                    break;

                case (86):
                    Rain();
                    break;

                case (87):
                    CosmicSpark();
                    break;

                case (88):
                    VaporStream();
                    break;

                case (89):
                    AttackSparkle();
                    break;

                case (91):
                    Orbital1();
                    break;

                case (92):
                    NinjaSlash1();
                    break;

                case (93):
                    SamsSlasher1();
                    break;

                case (94):
                    SamsSword1();
                    break;

                case (95):
                    SamsSword2();
                    break;

                case(96):
                    OceanStreak();
                    break;

                case(97):
                    ExtremeRing();
                    break;

                case(98):
                    GuardShield();
                    break;

                case(99):
                    GuardSpark();
                    break;

                case(100):
                    Vacuum1();
                    break;

                case(102):
                    DizzyStar();
                    break;

                case(103):
                    GuardShard();
                    break;

                case(104):
                    WildBoost();
                    break;

                case (107):
                    FlashSmoke();
                    break;

                case (108):
                    DarkFlash();
                    break;

                case (109):
                    LongBlast();
                    break;

                case (110):
                    CloudZoom();
                    break;

                case (111):
                    GroundSpeed();
                    break;

                case (112):
                    DashSky();
                    break;

                case (113):
                    DashLine();
                    break;

                case (114):
                    GlowTrail();
                    break;

                case (116):
                    CharaShake();
                    break;

                case (117):
                    GroundBlast();
                    break;

                case (118):
                    GroundSpike();
                    break;

                case (119):
                    GroundBlastCenter();
                    break;

                case (120):
                    CollisionDust();
                    break;

                case (122):
                    ShellCasing();
                    break;

                case (123):
                    BulletDust();
                    break;

                case (124):
                    PlayerHurt();
                    break;

                case (125):
                    ContrailEmitter();
                    break;

                case (126):
                    EmitterExCloud();
                    break;

                case (127):
                    GlowySpark();
                    break;

                case (128):
                    ExplodoDust();
                    break;

                case (129):
                    MissileBlast();
                    break;

                case (130):
                    FiddlerShock();
                    break;

                case (131):
                    RockDebris();
                    break;

                case (132):
                    RockDebris2();
                    break;

                case (133):
                    Buzzsaw();
                    break;

                case (134):
                    ContrailGlow();
                    break;

                case (135):
                    LensFlare();
                    break;

                case (136):
                    DodgeSparkle();
                    break;

                case (137):
                    NinjaVanishCloud2();
                    break;

                case (138):
                    WildSpark();
                    break;

                case (139):
                    SunBeam();
                    break;

                case (140):
                    ImpactSpark();
                    break;

                case (141):
                    ShadowBall();
                    break;

                case (142):
                    SunBurst();
                    break;

                case (143):
                    CollisionWave();
                    break;

                case (144):
                    KOSparkle();
                    break;

                case (145):
                    KOBlur();
                    break;

                case (146):
                    KOBlast();
                    break;

                case (147):
                    JumpWave();
                    break;

                case (148):
                    JumpSpike();
                    break;

                case (149):
                    TinyDust();
                    break;

                case (150):
                    WallSlideDust();
                    break;

                case (151):
                    RunDust();
                    break;

                case (152):
                    JumpRing();
                    break;

                case (153):
                    NewAfterImage();
                    texture = 0;
                    break;

                case (154):
                    ActionDust();
                    break;

                case (155):
                    SparkleRing();
                    break;

                case (156):
                    TitleWhiteAce();
                    texture = 2;
                    break;

                case (157):
                    TitleWhiteNinja();
                    texture = 2;
                    break;

                case (159):
                    WildFlare();
                    break;

                case (160):
                    WildFlare2();
                    break;

                case (162):
                    Debris();
                    texture = 3;
                    break;

                case (163):
                    DebrisDust();
                    break;

                case (164):
                    Petal();
                    break;

                case(165):
                    WildFlame();
                    break;

                case (166):
                    Wisp();
                    break;

                case (167):
                    WispFinish();
                    break;

                case (168):
                    CoinSparkle();
                    break;

                case (169):
                    CoinSparkleCenter();
                    break;

                case (170):
                    BossKOLines();
                    break;

                case (171):
                    BernardPunchWave();
                    break;

                case (172):
                    Flames();
                    break;

                case (173):
                    FlameSmoke();
                    break;

                case (174):
                    DogPee();
                    break;

                case (175):
                    DogPeeFlare();
                    break;

                case (176):
                    DogFireball();
                    break;

                case (177):
                    PeeSplosion();
                    break;

                case (178):
                    PeeSteam();
                    break;

                case (179):
                    FireBurst();
                    break;

                case (180):
                    SlideDust();
                    break;

                case (181):
                    DogDashWave();
                    break;

                case (182):
                    DecayDust();
                    break;

                case (183):
                    WildBlastGuardian();
                    break;

                case (184):
                    WildBlastCenterGuardian();
                    break;

                case (185):
                    WildBlastPlatinum();
                    break;

                case (186):
                    WildBlastCenterPlatinum();
                    break;

                case (187):
                    WildBlastMeteor();
                    break;

                case (188):
                    WildBlastCenterMeteor();
                    break;

                case (189):
                    WildBlastBigDive();
                    break;

                case (190):
                    WildBlastCenterBigDive();
                    break;

                case (191):
                    WildBlastRooster();
                    break;

                case (192):
                    WildBlastCenterRooster();
                    break;

                case (193):
                    AssaultImage();
                    texture = 0;
                    break;

                case (195):
                    KunaiTrail();
                    break;

                case (196):
                    WildFail();
                    break;

                case (197):
                    SlowFlash();
                    texture = 2;
                    break;

                case (198):
                    ExplosionCloud2();
                    break;

                case (199):
                    LockOn();
                    break;

                case (200):
                    MuzzleFlashSmall();
                    break;

                case (201):
                    GunLock();
                    break;

                case (202):
                    LaserSight();
                    break;

                case (203):
                    JetDiveSmoke();
                    break;

                case (204):
                    JetDashSmoke1();
                    break;

                case (205):
                    JetDashSmoke2();
                    break;

                case (206):
                    LaserSightSweep();
                    break;

                case (207):
                    DriveAfterImage();
                    texture = 0;
                    break;

                case (208):
                    KOSlash();
                    break;

                case (209):
                    BombSpark();
                    break;

                case (210):
                    WildBombSteam();
                    break;

                case (211):
                    WildAfterImage();
                    texture = 0;
                    break;

                case (212):
                    CrateDebris();
                    texture = 3;
                    break;

                case (213):
                    ExplosiveCrateDebris();
                    texture = 3;
                    break;

                case (214):
                    LeslieGeyser();
                    break;

                case (215):
                    GeyserDust();
                    break;

                case (216):
                    GeneSlash();
                    break;

                case (217):
                    GeneSlashProjectile();
                    break;

                case (218):
                    GeneClashSpark();
                    break;

                case (219):
                    CyboMuzzle();
                    break;

                case (220):
                    CyboSpark();
                    break;

                case (221):
                    SmashRing();
                    break;

                case (222):
                    SwordBlaze();
                    break;

                case (223):
                    BitElec();
                    break;

                case (224):
                    BitElecFast();
                    break;

                case (225):
                    SamsRender();
                    break;

                case (226):
                    SamsChopper();
                    break;

                case (227):
                    SamsRender2();
                    break;

                case (229):
                    DeadFlashers();
                    texture = 0;
                    break;

                case (230):
                    FlakSpark();
                    break;

                case (231):
                    ShotgunSpark();
                    break;

                case (232):
                    BonusSparkle();
                    break;

                case (233):
                    BonusText();
                    break;

                case (234):
                    DamageText();
                    break;

                case (235):
                    CharacterDebris();
                    texture = 0;
                    break;

                case (237):
                    SmashDust();
                    break;

                case (238):
                    RoomPetal();
                    break;

                case (239):
                    LongAfterImage();
                    texture = 0;
                    break;

                case (240):
                    SplitAfterImage();
                    texture = 0;
                    break;

                case (241):
                    WildShockwave();
                    break;

                case (242):
                    DandySpark();
                    break;

                case (243):
                    WildUpperSpark();
                    break;

                case (244):
                    DandySmoke();
                    break;

                case (245):
                    DandySparkle();
                    break;

                case (246):
                    PinataSparkle();
                    break;

                case (247):
                    PinataSmoke();
                    break;

                case (248):
                    PitchBlade();
                    break;

                case (250):
                    ArmorRestore();
                    break;

                case (251):
                    JetDashSmoke3();
                    break;

                case (252):
                    NinjaExplodo();
                    break;

                case (253):
                    NinjaExplodo2();
                    break;

                case (254):
                    NinjaExplodoSpark();
                    break;

                case (255):
                    ArmorHit();
                    break;

                case (257):
                    RuterPunch();
                    break;

                case (258):
                    NinjaCloneImage();
                    break;

                case (259):
                    WildCounter();
                    break;

                case (260):
                    BulletSpark();
                    break;

                case (261):
                    SamsRiser();
                    break;

                case (262):
                    SamsFrogger();
                    break;

                // Types 0 and 1 do nothing in the dispatch, and type 0 is also excluded from the
                // source rectangle lookup below.
                case (0):
                    break;

                case (1):
                    break;

            }

            // Checked after the routine, so a spark on its first frame is marked alive once its
            // setup has run.
            if(currentFrame == 0)
            {
                alive = true;
            }

            // With fixBlend, FixColor decides the color. Otherwise the color comes straight from
            // the four channels set by the routine.
            if(fixBlend == true)
            {
                FixColor();

            }
            else
            {
                color = new Color(red, green, blue, opacity);
            }

            // Movement is applied here for every type, which is why routines zero velocity to pin
            // a spark where it spawned.
            position += velocity;

            // Incremented last, so a routine always sees 0 on its first call and runs its setup
            // then.
            currentFrame++;

            // The listed types skip this refresh and keep whatever sourceRect they already hold.
            // All others look up their cell from sheetIndex on the current texture and subTexture.
            if(sparkType != 162 && sparkType != 193 && sparkType != 0 && sparkType != 116 && sparkType != 153 && sparkType != 18 && sparkType != 212 && sparkType != 213 && sparkType != 235 && sparkType != 239 && sparkType != 240 && sparkType != 258)
            {
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
            }
            // Runs after the frame count and source rectangle updates, as the last step of every
            // Update.
            ClampMaxIndex();
        }


    }
}
