/*
 * Per-frame update routines for the HitSparks particle, one routine per visual effect, each tied
 * to the actor at ownerIndex through Game1 queries. Every routine has the same shape. When
 * currentFrame is 0 it sets colour, blend flag, sheet frame, origin, position, scale, velocity and
 * rotation from scratch. On every call, frame 0 included, it then applies fixed growth or shrink,
 * velocity damping and colour or opacity changes, and calls Reset() once currentFrame passes its
 * limit. currentFrame is only read here, so it has to be advanced between calls for an effect to
 * progress and end. Colour and opacity are bytes: Deplete and Inflate clamp them at 0 and 255,
 * while plain -= and += do not.
 */
using System;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Additive flash placed 80 units to one side of the owner and 50 toward negative Y. Scale
        /// starts at 0.4 and gains 0.1 per call, so it is 0.5 after frame 0 and 1.2 by frame 7.
        /// Opacity loses 30 per call, from 225 after frame 0 down to 15 at frame 7, and the call at
        /// frame 8 resets the particle.
        /// </summary>
        public void FireBurst()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 255;
                addBlend = true;
                sheetIndex = 31;
                // Pivot at the centre of sheet frame 31, so the growing scale expands the flash
                // evenly around the offset point.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                // When GetActorFacing is true the flash goes 80 units toward negative X; when
                // false, toward positive X.
                if(Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 80;
                }
                else
                {
                    position.X += 80;
                }
                position.Y -= 50;
                scale.X = 0.4f;
                scale.Y = 0.4f;
            }
            scale.X += 0.1f;
            scale.Y += 0.1f;
            opacity -= 30;
            if(currentFrame > 7)
            {
                Reset();
            }
        }

        /// <summary>
        /// Column on sheet frame 30, pivoted at its bottom centre and placed 100 units below the
        /// owner's hitbox bottom, so scale.Y growth stretches it toward negative Y from that base.
        /// Scale.Y rises fast for frames 0–6 (0.2 + 7 × 0.4 = 3.0 by frame 6), then by 0.015 a
        /// frame. From frame 25 the colour drifts and opacity drops by 1 a frame until the reset
        /// after frame 263.
        /// </summary>
        public void PeeSplosion()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 30;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
                position = Game1.GetActorPosition(ownerIndex);
                // Only Y is replaced by the hitbox bottom plus 100; X stays at the actor's
                // position.
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom + 100;
                scale.X = 2.4f;
                scale.Y = 0.2f;
            }
            // Two growth rates: a quick pop over the first seven calls, then a slow creep for the
            // rest of the long lifetime.
            if (currentFrame < 7)
            {
                scale.Y += 0.4f;
            }
            else
            {
                scale.Y += 0.015f;
            }
            if (currentFrame > 24)
            {
                // green and blue start at 255, which is odd, so stepping by 2 reaches 1 after 127
                // frames; the else branch then pins them at 0 instead of letting the byte
                // subtraction wrap.
                if (green > 1)
                {
                    green -= 2;
                }
                else
                {
                    green = 0;
                }
                if (blue > 1)
                {
                    blue -= 2;
                }
                else
                {
                    blue = 0;
                }
                // red is not clamped, but it loses only 1 per call over frames 25–264, 240 calls,
                // ending at 15, so it stays above 0 before Reset.
                red -= 1;
                opacity -= 1;
            }
            if (currentFrame > 263)
            {
                Reset();
            }
        }
        /// <summary>
        /// Non-additive puff on sheet frame 0, scattered around the owner by a random offset, with
        /// a random 1–2 size multiplier on a 0.2 base, an initial velocity.Y between -6 and -2 and
        /// a random spin rate. Each call it spins, damps velocity by 1%, grows by 0.03 and loses 10
        /// opacity, resetting after frame 20.
        /// </summary>
        public void WildBombSteam()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                sheetIndex = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-20f, 20f, -40f, 30f);
                scale.X = 0.2f;
                scale.Y = 0.2f;
                // scale is set to 0.2 on both axes first, so the random multiplier gives a uniform
                // start size between about 0.2 and 0.4.
                scale *= Rand.GetRandomFloat(1f, 2f);
                velocity.Y = Rand.GetRandomFloat(-6f, -2f);
                // Zvelocity serves here as a per-frame rotation rate, added to rotation on every
                // call below.
                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
                rotation = Rand.GetRandomFloat(-3f, 3f);
            }
            rotation += Zvelocity;
            // Velocity is only damped in this routine; it is not added to position here.
            velocity *= 0.99f;
            scale.X += 0.03f;
            scale.Y += 0.03f;
            opacity -= 10;
            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// Same puff behaviour as WildBombSteam, differing only in where it spawns. Y is pinned 12
        /// units below the owner's hitbox bottom, and X is spread by a random whole number from
        /// Rand.GetRandomInt(-700, 700), so the puffs line a wide strip of ground around the owner.
        /// </summary>
        public void PeeSteam()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                sheetIndex = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom + 12f;
                position.X += Rand.GetRandomInt(-700, 700);
                scale.X = 0.2f;
                scale.Y = 0.2f;
                scale *= Rand.GetRandomFloat(1f, 2f);
                velocity.Y = Rand.GetRandomFloat(-6f, -2f);
                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
                rotation = Rand.GetRandomFloat(-3f, 3f);
            }
            rotation += Zvelocity;
            velocity *= 0.99f;
            scale.X += 0.03f;
            scale.Y += 0.03f;
            opacity -= 10;
            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// Ground dust 12 units below the hitbox bottom, placed on one side of the owner chosen by
        /// facing. It rises more gently (velocity.Y -2 to -1), grows more slowly (0.01 a frame),
        /// fades more slowly (8 a frame) and lasts until frame 30.
        /// </summary>
        public void SlideDust()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                sheetIndex = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom + 12f;
                // Facing true puts the dust 20–100 units toward positive X, and facing false
                // 20–100 toward negative X, the reverse of FireBurst's offset.
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X += Rand.GetRandomInt(20, 100);
                }
                else
                {
                    position.X += Rand.GetRandomInt(-100, -20);
                }
                scale.X = 0.2f;
                scale.Y = 0.2f;
                scale *= Rand.GetRandomFloat(1f, 2f);
                velocity.Y = Rand.GetRandomFloat(-2f, -1f);
                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
                rotation = Rand.GetRandomFloat(-3f, 3f);
            }
            rotation += Zvelocity;
            velocity *= 0.99f;
            scale.X += 0.01f;
            scale.Y += 0.01f;
            opacity -= 8;
            if (currentFrame > 30)
            {
                Reset();
            }
        }

        //****Wild Attacks****
        public void WildBlastGuardian()
        {
            // Additive streak on sheet frame 32, pivoted at its top centre so the sprite hangs
            // from the spawn point along its local +Y axis. Spawn height, size and speed all grow
            // with GetActorWildPlusPOW. With POW 50 the spawn is 80 + 60 = 140 units toward
            // negative Y, scale is multiplied by 0.5 + 0.75 = 1.25 and velocity by 0.5 + 0.25 =
            // 0.75. Each call velocity keeps 95%, scale keeps 89% (X about 87% after the extra
            // 0.98), opacity drops 8 and green and blue fall. The reset comes after frame 25.
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 25f;
                    velocity = Rand.GetRandomVector2(-5f, 1f, 7f, 24f);
                }
                else
                {
                    position.X += 25f;
                    velocity = Rand.GetRandomVector2(-1f, 5f, 7f, 24f);
                }
                position.Y -= (80 + (Game1.GetActorWildPlusPOW(ownerIndex) * 1.2f));
                scale.X = 0.3f;
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0, 0.3f);
                scale *= Rand.GetRandomFloat(1, 3);
                // acos(-vy / |v|) is the angle between the velocity and the negative Y axis, from
                // 0 to π. Negating it when vx < 0 makes it signed, and subtracting π turns the
                // sprite's local +Y onto the velocity. Example: velocity (10, 0) gives π/2, stays
                // positive, and becomes -π/2, which turns local +Y onto +X.
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 3.1415927f;
                // The owner's velocity is added only after the angle is taken. The streak's angle
                // therefore follows its random launch direction, while 80% of the owner's motion
                // is carried along.
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
                scale *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.015f));
                velocity *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.005f));
            }
            velocity *= 0.95f;
            scale *= 0.89f;
            scale.X *= 0.98f;
            opacity -= 8;
            green -= 10;
            blue -= 9;
            if (currentFrame > 25)
            {
                Reset();
            }
        }
        /// <summary>
        /// Wide additive flare that narrows and lengthens: scale.X keeps 84% a call while scale.Y
        /// gains 0.04, and opacity falls 15 a call until the reset after frame 16. The pivot sits
        /// 50 units down the sprite and rotation is 0, so local +Y points to positive Y while the
        /// flare moves at velocity.Y -5. The body therefore trails its motion.
        /// </summary>
        public void WildBlastCenterGuardian()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 50);
                position = Game1.GetActorPosition(ownerIndex);
                velocity.X = 0;
                // Both facing branches give the same velocity.Y; only the ±35 X offset differs.
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 35;
                    velocity.Y = -5;
                }
                else
                {
                    position.X += 35;
                    velocity.Y = -5;
                }
                position.Y += 30;
                scale.X = 2;
                scale.Y = 1.3f;
                scale *= Rand.GetRandomFloat(1.2f, 1.5f);
                rotation = 0;
                // Added after the fixed -5, so a moving owner drags the flare with 80% of its own
                // velocity.
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
            }
            velocity *= 0.95f;
            scale.X *= 0.84f;
            scale.Y += 0.04f;
            opacity -= 15;
            green -= 8;
            blue -= 8;
            if (currentFrame > 16)
            {
                Reset();
            }
        }
        /// <summary>
        /// Non-additive streak that fades in and out. Opacity starts at 0 and gains 5 per call,
        /// reaching 155 after frame 30. From frame 31 Deplete also takes 20, a net loss of 15 a
        /// call: 140 at frame 31, 5 at frame 40, and 0 at frame 41, where Reset runs. Deplete keeps
        /// that last step from wrapping below 0.
        /// </summary>
        public void WildCounter()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 32;
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                fixBlend = false;
                opacity = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                // scale.Y starts at 1–1.3 and X at a random 0.2–0.8. Both are then multiplied by a
                // random 0.5–3, and by 0.8 × 0.2 = 0.16 in total.
                scale.X = Rand.GetRandomFloat(0.2f, 0.8f);
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0f, 0.3f);
                scale *= Rand.GetRandomFloat(0.5f, 3);
                scale *= 0.8f;
                scale *= 0.2f;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X += 20f;
                    velocity = Rand.GetRandomVector2(2f, 20f, -15f, 1f);
                }
                else
                {
                    position.X -= 20f;
                    velocity = Rand.GetRandomVector2(-2f, -20f, -15f, 1f);
                }
                // The random 0.8–1 trim scales both components alike, so it changes speed but not
                // the angle taken next.
                velocity *= Rand.GetRandomFloat(0.8f, 1);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                // Adding π here, where the other streaks subtract it, gives the same angle modulo
                // 2π.
                rotation += 3.1415927f;
                // Zvelocity is reused as a per-frame Y shrink factor from frame 4 on, not as a
                // rotation rate.
                Zvelocity = Rand.GetRandomFloat(0.97f, 1f);
            }
            // Frames 0–2 each multiply scale by 1.7, about 4.91× in total. Frame 3 matches neither
            // test and leaves scale alone. From frame 4 scale shrinks by 5% a call, X by a further
            // 3% and Y by Zvelocity.
            if (currentFrame < 3)
            {
                scale *= 1.7f;
            }
            if (currentFrame > 3)
            {
                scale *= 0.95f;
                scale.X *= 0.97f;
                scale.Y *= Zvelocity;
            }
            velocity *= 0.92f;

            green = Deplete(green, 5);
            opacity += 5;

            if (currentFrame > 30)
            {
                // red and blue use plain subtraction over 11 calls (frames 31–41). red ends at 255
                // − 220 = 35 and blue at 255 − 198 = 57, so neither reaches 0 before Reset.
                red -= 20;
                green = Deplete(green, 3);
                blue -= 18;
                opacity =  Deplete(opacity, 20);
            }
            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Thin ray from the owner's strike spot, with its pivot 174 units down the sheet-67 frame
        /// so rotation swings the ray around that point. The angle combines chaos.X × π with
        /// counter × 2π/3 (1.0471976 × 2), so counters 0, 1 and 2 give three rays 120° apart.
        /// Opacity rises by 19 from 50, size grows with GetActorWildPlusPOW both at spawn and per
        /// call, and the effect lasts until frame 9.
        /// </summary>
        public void BulletSpark()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                fixBlend = false;
                opacity = 50;
                sheetIndex = 67;
                //strikespot+chaos*30
                DefaultSprite();
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 174);
                position = Game1.GetActorStrikeSpot(ownerIndex);
                position += Game1.GetActorChaos(ownerIndex) * 30f;
                scale.X = 1.3f;
                scale.Y = 0.15f;
                rotation = Game1.GetActorChaos(ownerIndex).X * 3.1415927f;
                rotation += (float)counter * 1.0471976f*2.0f;
                scale *= 1.5f;
                // Spawn size bonus: POW 40 gives 1 + 0.3 = 1.3, on top of the flat 1.5.
                scale *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.0075f);
            }
            // Lengthening reads POW on every call, so the ray follows the owner's current value.
            // POW 100 gives 0.034 × 1.7 = 0.0578 per call.
            scale.Y += (0.034f) * (1 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.007f));
            opacity += 19;
            // From frame 4 the width drops to 65% per call, and green and blue fall by 40, tinting
            // the ray toward red.
            if (currentFrame > 3)
            {
                scale.X *= 0.65f;
                green -= 40;
                blue -= 40;
            }
            // Only on frame 4 is the ray turned by π, so for the rest of its life it points the
            // opposite way about its pivot.
            if (currentFrame == 4)
            {
                rotation += 3.1415927f;
            }
            // From frame 8 both axes shrink to 60% per call, collapsing the ray before the reset
            // after frame 9.
            if (currentFrame > 7)
            {
                scale *= 0.6f;
            }
            if (currentFrame > 9)
            {
                Reset();
            }
        }
        /// <summary>
        /// Same streak behaviour as WildBlastGuardian, but spawned below and to the side of the
        /// owner. The X offset is 90 + POW × 0.5 on the side chosen by facing, and the Y offset is
        /// 80 + POW × 0.5 toward positive Y; the POW factors are 0.01 for scale and 0.013 for
        /// speed. With POW 40 the offsets are 110 and 100, scale is ×0.9 and velocity ×1.02.
        /// </summary>
        public void WildBlastBigDive()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= (90f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.5f));
                    velocity = Rand.GetRandomVector2(10f, 20f, -10f, -20f);
                }
                else
                {
                    position.X += (90f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.5f));
                    velocity = Rand.GetRandomVector2(-10f, -20f, -10f, -20f);
                }
                position.Y += (80 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.5f));
                scale.X = 0.3f;
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0, 0.3f);
                scale *= Rand.GetRandomFloat(1, 3);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 3.1415927f;
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
                scale *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f));
                velocity *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.013f));
            }
            velocity *= 0.95f;
            scale *= 0.89f;
            scale.X *= 0.98f;
            opacity -= 8;
            green -= 10;
            blue -= 9;
            if (currentFrame > 25)
            {
                Reset();
            }
        }
        /// <summary>
        /// Flare tilted by ±3π/4 (135°) and moving diagonally at (±2.5, 2.5) before the owner's
        /// velocity is added. With rotation -3π/4 the sprite's local +Y turns to about (0.71,
        /// -0.71), opposite to the (-2.5, 2.5) motion, so the flare trails its path; the
        /// facing-false branch mirrors both. scale.Y grows by 0.06 per call, and the reset comes
        /// after frame 15.
        /// </summary>
        public void WildBlastCenterBigDive()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 20);
                position = Game1.GetActorPosition(ownerIndex);
                velocity.X = 0;
                // rotation is zeroed first so the branch below sets an absolute tilt of ±3π/4.
                rotation = 0;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 23;
                    velocity.Y = 2.5f;
                    velocity.X = -2.5f;
                    rotation -= 2.3561945f;
                }
                else
                {
                    position.X += 23;
                    velocity.Y = 2.5f;
                    velocity.X = 2.5f;
                    rotation += 2.3561945f;
                }
                position.Y += 15;
                scale.X = 2;
                scale.Y = 1.5f;
                scale *= Rand.GetRandomFloat(1.2f, 1.5f);
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
            }
            velocity *= 0.95f;
            scale.X *= 0.84f;
            scale.Y += 0.06f;
            opacity -= 15;
            green -= 8;
            blue -= 8;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        /// <summary>
        /// Streak spawned 70 + POW × 0.25 units to the side and 115 + POW × 1.1 toward negative Y,
        /// with POW factors of 0.01 for scale and 0.012 for speed. Example: POW 20 places it 75
        /// units out and 137 up.
        /// </summary>
        public void WildBlastRooster()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= (70f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.25f));
                    velocity = Rand.GetRandomVector2(4f, 6f, 7f, 21f);
                }
                else
                {
                    position.X += (70f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.25f));
                    velocity = Rand.GetRandomVector2(-4f, -6f, 7f, 21f);
                }
                // Cutting the random launch velocity to 90% before its angle is taken leaves the
                // angle unchanged, since both components shrink alike.
                velocity *= 0.9f;
                position.Y -= (115 + (Game1.GetActorWildPlusPOW(ownerIndex) * 1.1f));
                scale.X = 0.3f;
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0, 0.3f);
                scale *= Rand.GetRandomFloat(1, 3);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 3.1415927f;
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
                scale *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f));
                velocity *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.012f));
            }
            velocity *= 0.95f;
            scale *= 0.89f;
            scale.X *= 0.98f;
            opacity -= 8;
            green -= 10;
            blue -= 9;
            if (currentFrame > 25)
            {
                Reset();
            }
        }
        /// <summary>
        /// Flare drifting mostly toward negative Y at (∓0.2, -1), with rotation moved by
        /// ±0.37699112 rad (about 21.6°) in the direction set by facing. Like the other centre
        /// flares it narrows by 16% a call, lengthens by 0.06 and loses 15 opacity, resetting after
        /// frame 15.
        /// </summary>
        public void WildBlastCenterRooster()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 30);
                position = Game1.GetActorPosition(ownerIndex);
                velocity.X = 0;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 27;
                    velocity = new Vector2(-0.2f, -1f);
                    rotation -= 0.37699112f;
                }
                else
                {
                    position.X += 27;
                    velocity = new Vector2(0.2f, -1f);
                    rotation += 0.37699112f;
                }
                position.Y -= 10;
                scale.X = 2;
                scale.Y = 1.5f;
                scale *= Rand.GetRandomFloat(1.2f, 1.5f);
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
            }
            velocity *= 0.95f;
            scale.X *= 0.84f;
            scale.Y += 0.06f;
            opacity -= 15;
            green -= 8;
            blue -= 8;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        /// <summary>
        /// Streak spawned 42 units to the side and 140 + POW × 0.5 toward positive Y, launched from
        /// the random vector chosen by the facing branch. The POW factors are 0.013 for scale and
        /// 0.009 for speed; POW 50 gives scale ×1.15 and velocity ×0.95.
        /// </summary>
        public void WildBlastMeteor()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 42f;
                    velocity = Rand.GetRandomVector2(-5f, 1f, -10f, -20f);
                }
                else
                {
                    position.X += 42f;
                    velocity = Rand.GetRandomVector2(-1f, 5f, -10f, -20f);
                }
                position.Y += (140 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.5f));
                scale.X = 0.3f;
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0, 0.3f);
                scale *= Rand.GetRandomFloat(1, 3);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 3.1415927f;
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
                scale *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.013f));
                velocity *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.009f));
            }
            velocity *= 0.95f;
            scale *= 0.89f;
            scale.X *= 0.98f;
            opacity -= 8;
            green -= 10;
            blue -= 9;
            if (currentFrame > 25)
            {
                Reset();
            }
        }
        /// <summary>
        /// Flare turned by π so its local +Y points toward negative Y while it moves toward
        /// positive Y at 5 plus 80% of the owner's velocity, so it trails its motion. Both facing
        /// branches share velocity.Y and differ only in the ±53 X offset.
        /// </summary>
        public void WildBlastCenterMeteor()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 10);
                position = Game1.GetActorPosition(ownerIndex);
                velocity.X = 0;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 53;
                    velocity.Y = 5;
                }
                else
                {
                    position.X += 53;
                    velocity.Y = 5;
                }
                position.Y += 40;
                scale.X = 2;
                scale.Y = 1.4f;
                scale *= Rand.GetRandomFloat(1.2f, 1.5f);
                rotation = 3.1415927f;
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
            }
            velocity *= 0.95f;
            scale.X *= 0.84f;
            scale.Y += 0.06f;
            opacity -= 15;
            green -= 8;
            blue -= 8;
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Streak set 200 units to the side and 20 toward negative Y, with no POW scaling and no
        /// owner velocity; speed and size get flat ×1.2 and ×1.3 boosts. It fades in from opacity 0
        /// at 7 per call, reaching 147 after frame 20. After that Deplete takes 50 per call,
        /// leaving 104, 61, 18 and 0 for frames 21–24, and the reset comes after frame 25.
        /// </summary>
        public void RuterPunch()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 0;
                addBlend = true;
                fixBlend = false;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 200f;
                    velocity = Rand.GetRandomVector2(10f, 20f, -4f, 1f);
                }
                else
                {
                    position.X += 200f;
                    velocity = Rand.GetRandomVector2(-20f, -10f, -4f, 1f);
                }
                position.Y -= 20f;
                scale.X = 0.3f;
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0, 0.3f);
                scale *= Rand.GetRandomFloat(1, 3);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 3.1415927f;
                scale *= 1.3f;
                velocity *= 1.2f;
            }
            velocity *= 0.95f;
            scale *= 0.89f;
            scale.X *= 0.98f;
            // Green falls 5 a call (180 after frame 14), then 13 a call from frame 15 (102 after
            // frame 20), then 43 a call. Deplete brings it to 0 at frame 23 rather than letting it
            // wrap.
            green = Deplete(green, 5);
            // The < 245 test caps the fade-in at 251, so += 7 cannot wrap the byte.
            if (opacity < 245)
            {
                opacity += 7;
            }
            if (currentFrame > 14)
            {
                green = Deplete(green, 8);
            }
            if (currentFrame > 20)
            {
                opacity = Deplete(opacity, 50);
                red = Deplete(red, 30);
                blue = Deplete(blue, 30);
                green = Deplete(green, 30);
            }
            if (currentFrame > 25)
            {
                Reset();
            }
        }
        /// <summary>
        /// Same fade and colour schedule as RuterPunch, but the side offset is 100 + POW × 0.25,
        /// the owner's velocity is carried at 80%, and size and speed scale with POW (factors 0.01
        /// and 0.018). POW 50 gives an offset of 112.5, scale ×1.0 and velocity ×1.4.
        /// </summary>
        public void WildBlastPlatinum()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 0;
                addBlend = true;
                fixBlend = false;
                sheetIndex = 32;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= (100f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.25f));
                    velocity = Rand.GetRandomVector2(10f, 20f, -4f, 1f);
                }
                else
                {
                    position.X += (100f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.25f));
                    velocity = Rand.GetRandomVector2(-20f, -10f, -4f, 1f);
                }
                position.Y -= 20f;
                scale.X = 0.3f;
                scale.Y = 1;
                scale.Y += Rand.GetRandomFloat(0, 0.3f);
                scale *= Rand.GetRandomFloat(1, 3);
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 3.1415927f;
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
                scale *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f));
                velocity *= (0.5f + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.018f));
            }
            velocity *= 0.95f;
            scale *= 0.89f;
            scale.X *= 0.98f;
            green = Deplete(green, 5);
            if (opacity < 245)
            {
                opacity += 7;
            }
            if (currentFrame > 14)
            {
                green = Deplete(green, 8);
            }
            if (currentFrame > 20)
            {
                opacity = Deplete(opacity, 50);
                red = Deplete(red, 30);
                blue = Deplete(blue, 30);
                green = Deplete(green, 30);
            }
            if (currentFrame > 25)
            {
                Reset();
            }
        }

        /// <summary>
        /// Subtracts _rate from a byte and floors the result at 0 instead of wrapping: Deplete(18,
        /// 50) returns 0 and Deplete(60, 50) returns 10. The &gt;= test lets an exact match return
        /// 0 through the subtraction.
        /// </summary>
        public byte Deplete(byte _variable, byte _rate)
        {
            if (_variable >= _rate)
            {
                _variable -= _rate;
            }
            else
            {
                _variable = 0;
            }
            return _variable;
        }
        /// <summary>
        /// Adds _rate and caps the result at 255. Because 255 - _rate is computed as an int, the
        /// test itself never underflows: Inflate(250, 10) returns 255 and Inflate(200, 10) returns
        /// 210.
        /// </summary>
        public byte Inflate(byte _variable, byte _rate)
        {
            if (_variable <= 255 - _rate)
            {
                _variable += _rate;
            }
            else
            {
                _variable = 255;
            }
            return _variable;
        }
    }
}
