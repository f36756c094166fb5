/*
 * Per-update routines for individual effect kinds, all working on the same particle instance
 * fields. While currentFrame is 0, a routine sets color, blend mode, sprite sheet cell, origin,
 * position, scale and motion, mostly read from the owning actor through Game1 lookups by
 * ownerIndex. On later calls it nudges those fields (fading, shrinking, drifting, tinting) and
 * calls Reset once currentFrame passes that routine's lifetime. Some routines re-read the actor
 * position every call so the effect stays attached, while others read it once and then move on
 * their own. Zvelocity and timer are reused for different per-effect values, such as spin rate,
 * damage amount or a gray level.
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
    partial class HitSparks
    {
        /// <summary>
        /// Burst placed 25 px to one side of the actor and 30 px up, turned a quarter turn (π/2)
        /// one way or the other. It is pushed at 5 px per update toward the opposite side, plus 80%
        /// of the actor's own velocity.
        /// </summary>
        public void WildBlastCenterPlatinum()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 32;
                // Origin is the sprite's horizontal center, 30 px down from its top edge.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 30);
                position = Game1.GetActorPosition(ownerIndex);
                velocity.X = 0;
                rotation = 0;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 25;
                    velocity.X = 5;
                    rotation -= 1.5707963267949f;
                }
                else
                {
                    position.X += 25;
                    velocity.X = -5;
                    rotation += 1.5707963267949f;
                }
                position.Y -= 30;
                scale.X = 2;
                scale.Y = 1.5f;
                // One random factor of 1.2–1.5 multiplies both axes, so the 2 : 1.5 aspect is
                // kept; for example, 1.4 gives (2.8, 2.1).
                scale *= Rand.GetRandomFloat(1.2f, 1.5f);
                velocity += Game1.GetActorVelocity(ownerIndex) * 0.8f;
            }

            // Each update the speed drops 5% and the width 16%, while the height grows by 0.1, so
            // the burst narrows and stretches; green and blue falling by 8 tints it toward red.
            velocity *= 0.95f;
            scale.X *= 0.84f;
            scale.Y += 0.1f;
            opacity -= 15;
            green -= 8;
            blue -= 8;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void DecayDust()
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
                position += Rand.GetRandomVector2(-15, 15, -10, 10);
                velocity = Game1.GetActorVelocity(ownerIndex);
                scale.X = 0.08f;
                scale.Y = 0.08f;
                // Applied three times, the factor is cubed: scale = 0.08 × (−velocity.Y × 0.1)³.
                // An actor Y velocity of −10 leaves 0.08, and −20 gives 0.64.
                scale *= -velocity.Y * 0.1f;
                scale *= -velocity.Y * 0.1f;
                scale *= -velocity.Y * 0.1f;
                // Zvelocity holds the puff's spin per update and is added to rotation below.
                Zvelocity = Rand.GetRandomFloat(-0.1f, 0.1f);
                rotation = Rand.GetRandomFloat(-3, 3);
                // The actor velocity read above only sizes the puff; the drift itself is a small
                // random vector that loses 10% per update.
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
            }
            rotation += Zvelocity;
            velocity *= 0.9f;
            scale.X += 0.01f;
            scale.Y += 0.01f;
            opacity -= 8;
            if (currentFrame > 30)
            {
                Reset();
            }
        }

        public void DogPee()
        {
            // These decrements run before the frame-0 setup, so the setup overwrites them on the
            // first call and the fade only shows from the second call on.
            opacity -= 20;
            green -= 40;
            blue -= 40;

            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 27;
                // The origin is the top center, so the long Y stretch of 15 hangs from the spawn
                // point and the rotation swings it around that point.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X += 50;
                }
                else
                {
                    position.X -= 50;
                }
                position.Y -= 7;
                scale.X = 0.9f;
                scale.Y = 15;
                rotation = -1.6f;
                // The angle follows the actor's animation frame: frame 28 gives the base −1.6 rad,
                // and each frame beyond it adds 0.1, so frame 31 gives −1.3.
                rotation += (Game1.GetActorFrame(ownerIndex) - 28) * 0.1f;
            }
            // The width shrinks 30% per update; with green and blue dropping 40 per update after
            // the first call, the stream narrows and goes red over its six updates.
            scale.X *= 0.7f;
            if (currentFrame > 5)
            {
                Reset();
            }
        }

        public void DogPeeThick()
        {
            // Same ordering as DogPee: these run before the frame-0 setup. The fade here is
            // steeper, and the width grows 0.1 per update from the 0.4 set below.
            opacity -= 50;
            green -= 50;
            blue -= 50;
            scale.X += 0.1f;
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 27;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X += 50;
                }
                else
                {
                    position.X -= 50;
                }
                position.Y -= 7;
                scale.X = 0.4f;
                scale.Y = 10;
                rotation = -1.7f;
                rotation += (Game1.GetActorFrame(ownerIndex) - 28) * 0.1f;
            }
            // Turns 0.085 rad per update, so the stream sweeps through an arc over its five
            // updates.
            rotation += 0.085f;
            if (currentFrame > 4)
            {
                Reset();
            }
        }

        /// <summary>
        /// Uses sheet cell 64 with a fixed −1.5 rad start angle that does not depend on the actor
        /// frame. It turns 0.1 rad per update across a 30-update life.
        /// </summary>
        public void DogPeeOLD()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 64;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X += 50;
                }
                else
                {
                    position.X -= 50;
                }
                position.Y -= 7;
                scale.X = 0.3f;
                scale.Y = 10;
                rotation = -1.5f;
            }
            green -= 8;
            blue -= 8;
            rotation += 0.1f;
            if (currentFrame > 29)
            {
                Reset();
            }
        }

        public void DogDashWave()
        {
            if (currentFrame == 0)
            {
                facingLeft = false;
                red = 255;
                green = 255;
                blue = 200;
                addBlend = true;
                sheetIndex = 58;
                // Origin is 70 px in from the left edge and vertically centered, with up to ±5 px
                // of random jitter on each axis.
                origin = new Vector2(70, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                origin.X += Rand.GetRandomFloat(-5, 5);
                origin.Y += Rand.GetRandomFloat(-5, 5);
                scale.X = 1;
                scale.Y = 0.7f;
                scale *= Rand.GetRandomFloat(0.9f, 1.1f);
                velocity = Game1.GetActorVelocity(ownerIndex);
                // Angle of the actor's velocity: acos(−vy/|v|) is the angle from straight up, its
                // sign is taken from vx, then π/2 is subtracted. For example, v=(5,0) gives π/2 −
                // π/2 = 0, v=(−5,0) gives −π, and v=(0,−5) gives −π/2.
                rotation = (float)Math.Acos((-1 * (velocity.Y / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y)))));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                rotation -= 1.5707963267949f;
                // The velocity is only borrowed to find the angle and is cleared so the wave does
                // not drift; instead the position is copied from the actor every update.
                velocity *= 0;
            }
            green -= 20;
            blue -= 19;
            // Moving origin.X 10 px further each update slides the drawn sprite along its own
            // rotated X axis relative to the actor anchor.
            origin.X += 10;
            // Each update the height shrinks by a random factor of 0.65–1.05, while the width
            // grows by 0.03–0.13.
            scale.Y *= (0.85f + Rand.GetRandomFloat(-0.2f, 0.2f));
            scale.X += (0.08f + Rand.GetRandomFloat(-0.05f, 0.05f));
            position = Game1.GetActorPosition(ownerIndex);
            opacity -= 27;
            if (currentFrame > 8)
            {
                Reset();
            }
        }

        public void BernardPunchWave()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 0;
                addBlend = true;
                sheetIndex = 58;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.X = 1;
                scale.Y = 0.5f;
            }
            scale.Y *= (0.85f + Rand.GetRandomFloat(-0.2f, 0.2f));
            scale.X += (0.08f + Rand.GetRandomFloat(-0.05f, 0.05f));
            position = Game1.GetActorPosition(ownerIndex);
            if (Game1.GetActorFacing(ownerIndex) == true)
            {
                facingLeft = true;
                // The offset toward the facing side starts at 128 px and closes 13 px per update
                // (128 at frame 0, 76 at frame 4, 24 at frame 8), so the wave rushes in toward the
                // actor.
                position.X -= (128 - (currentFrame * 13));
            }
            else
            {
                facingLeft = false;
                position.X += (128 - (currentFrame * 13));
            }
            position.Y -= 12;
            // Blue starts at 0 and climbs 27 per update (27 on the first call, 243 by frame 8),
            // moving the tint from yellow toward white as opacity falls.
            blue += 27;
            opacity -= 27;
            if (currentFrame > 8)
            {
                Reset();
            }
        }

        public void DamageText()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 1;
                addBlend = false;
                fixBlend = true;
                green = 150;
                blue = 150;
                red = 255;
                origin = new Vector2(0, 0);
                Zvelocity = Game1.GetActorDamage(ownerIndex); //actual damage
                if ((Zvelocity > 0 && Zvelocity < 1))
                    Zvelocity = 1; //so it doesn't display 0
                // Launches at speed 8 from the spark's current position toward Player.scroll, plus
                // up to 1 px of random jitter per axis. The position is not set in this routine,
                // so the direction depends on where the spark already is.
                velocity = Vector2.Normalize(Player.scroll - position);
                velocity *= 8;
                velocity += Rand.GetRandomVector2(-1, 1, -1, 1);
                scale *= 0.5f;
                // Size grows with damage^0.7 × 0.01443. Damage 100 gives 25.1 × 0.01443 ≈ +0.36 on
                // each axis over the halved base, so larger hits draw larger text on a flattened
                // curve.
                scale.X += (float)Math.Pow(Zvelocity, 0.7f) * 3.7f * 0.0039f;
                scale.Y += (float)Math.Pow(Zvelocity, 0.7f) * 3.7f * 0.0039f;
            }
            // Green pulses with sin(currentFrame) between 255 − 1.4 × damage and 255; damage 100
            // spans 115 to 255. On frame 0 it is 255 − 0.7 × damage, which replaces the 150 set
            // above.
            green = (byte)((Zvelocity * (float)Math.Sin(currentFrame) - Zvelocity) * 0.7f + 255);
            velocity *= 0.915f;
            // After frame 46 the text fades by 40 and swells 5% per update, and Reset follows
            // after frame 52.
            if (currentFrame > 46)
            {
                opacity -= 40;
                scale *= 1.05f;
            }
            if (currentFrame > 52)
            {
                Reset();
            }
        }

        public void BonusText()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 1;
                addBlend = false;
                fixBlend = true;
                origin = new Vector2(0, 0);
                Zvelocity = Game1.GetActorDamage(ownerIndex); //actual damage
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                // The launch direction is fixed: (1.5, −2) normalized is (0.6, −0.8), and times 8
                // that gives (4.8, −6.4); the speed then loses 8.5% per update.
                velocity = new Vector2(1.5f, -2);
                velocity.Normalize();
                velocity *= 8;
                scale *= 0.5f;
                // Size tracks the stored amount very gently: 10000 adds 0.1 on each axis.
                scale.X += Zvelocity * 0.00001f;
                scale.Y += Zvelocity * 0.00001f;
            }
            velocity *= 0.915f;
            // From frame 41 the color darkens (red −10, green −15, blue −20 per update) ahead of
            // the fade and swell after frame 46.
            if (currentFrame > 40)
            {
                red -= 10;
                green -= 15;
                blue -= 20;
            }
            if (currentFrame > 46)
            {
                opacity -= 40;
                scale *= 1.05f;
            }
            if (currentFrame > 52)
            {
                Reset();
            }
        }

        public void BonusSparkle()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 23;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                // Placed relative to the status display coordinates rather than an actor, at
                // statusX + 380 and statusY + 93, then scattered up to ±50 px horizontally and ±25
                // px vertically.
                position = new Vector2(Game1.statusX + 330, Game1.statusY + 65);
                position += new Vector2(50, 28);
                scale.X = 2;
                scale.Y = 2;
                position += Rand.GetRandomVector2(-50, 50, -25, 25);
                velocity *= 0;
            }
            // Shrinks 15% per update while blue and green fall, lasting 17 updates with no motion.
            blue -= 15;
            green -= 10;
            scale *= 0.85f;
            if (currentFrame > 16)
            {
                Reset();
            }
        }

        public void CoinSparkle()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 57;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                scale.X = 1;
                scale.Y = 1;
                position += Rand.GetRandomVector2(-10, 10, -10, 10);
                // An upward kick of 5–7 px on negative Y that slows 12% per update; only the Y
                // component is assigned.
                velocity.Y = Rand.GetRandomFloat(-7, -5);
            }
            blue -= 20;
            scale *= 0.85f;
            velocity *= 0.88f;
            if (currentFrame > 10)
            {
                Reset();
            }
        }

        /// <summary>
        /// Same sheet cell as CoinSparkle, but centered exactly on the actor at scale 1.5, with no
        /// scatter or launch, lasting 16 updates.
        /// </summary>
        public void CoinSparkleCenter()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                sheetIndex = 57;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                scale.X = 1.5f;
                scale.Y = 1.5f;
            }
            blue -= 20;
            scale *= 0.85f;
            velocity *= 0.88f;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void WildFlame()
        {
            if (currentFrame == 0)
            {
                red = 255;
                // The actor's WildPlusPOW value drives color, size, height, rise speed and
                // opacity. A value of 20 gives green 16, scale (0.37, 0.49), position.Y +8 on top
                // of the random −80..−40, and velocity.Y −1.87.
                green = (byte)(Game1.GetActorWildPlusPOW(ownerIndex)*0.8f);
                blue = 0;
                addBlend = true;
                sheetIndex = 55;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                scale.X = 0.17f;
                scale.Y = 0.17f;
                scale.X += Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f;
                scale.Y += Game1.GetActorWildPlusPOW(ownerIndex) * 0.016f;
                position += Rand.GetRandomVector2(-40, 40, -80, -40);
                position.Y += Game1.GetActorWildPlusPOW(ownerIndex) * 0.4f;
                velocity.Y = Game1.GetActorWildPlusPOW(ownerIndex) * -0.09f - 0.07f;
                // Below 16, opacity ramps with the value (10 gives 150, 15 gives 225); from 16 up
                // it is 255 minus a random amount from GetRandomInt(0, 100).
                if (Game1.GetActorWildPlusPOW(ownerIndex) < 16)
                {
                    opacity = (byte)(Game1.GetActorWildPlusPOW(ownerIndex) * 15);
                }
                else
                {
                    opacity = 255;
                    opacity -= (byte)(Rand.GetRandomInt(0, 100));
                }
            }
            // Height shrinks faster than width (10% vs 6% per update). After frame 12 opacity
            // halves each update, so the flame is nearly invisible well before the Reset after
            // frame 30.
            scale.X *= 0.94f;
            scale.Y *= 0.9f;
            if (currentFrame > 12)
            {
                opacity /= 2;
            }
            if (currentFrame > 30)
            {
                Reset();
            }
        }

        public void WildFail()
        {
            if (currentFrame == 0)
            {
                red = 255;
                // Red starts at 255 minus a random amount up to 30; green is a fixed 41, giving an
                // orange-red ember.
                red -= (byte)Rand.GetRandomInt(0, 30);
                green = 41;
                blue = 0;
                addBlend = false;
                sheetIndex = 20;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                opacity = 255;
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity *= Rand.GetRandomFloat(3, 15);
                // ScoreHelper scales the burst: each unit adds 3% speed and 1% size, so 10 gives
                // 1.3× speed and 1.1× size. This sits on top of a random speed of 3–15 and size of
                // 0.5–1.5, and both are then multiplied by 0.8.
                velocity *= 1 + (Game1.GetActorScoreHelper(ownerIndex) * 0.03f);
                scale *= Rand.GetRandomFloat(0.5f, 1.5f);
                scale *= 1 + (Game1.GetActorScoreHelper(ownerIndex) * 0.01f);
                scale *= 0.8f;
                velocity *= 0.8f;
            }
            scale *= 0.91f;
            velocity *= 0.94f;
            // For frames 0–40, red drops 5 and green 1 per update. Green starts at 41 and reaches
            // exactly 0 on frame 40; red loses 205, so a start of 225 or more ends at 20 or above.
            // Frames 41–50 then fade by 30 each.
            if (currentFrame < 41)
            {
                red -= 5;
                green -= 1;
            }
            if (currentFrame > 40)
            {
                opacity -= 30;
            }
            if (currentFrame > 50)
            {
                Reset();
            }
        }

        public void WallSlideDust()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                // timer holds a random 0–40 that is subtracted equally from all three channels,
                // giving a random light gray.
                timer = Rand.GetRandomInt(0, 40);
                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                sheetIndex = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-15, 15, -15, 15);
                // The puff sits 42 px below the actor and 42 px toward negative X when the actor's
                // facing flag is true, or toward positive X otherwise.
                position.Y += 42;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    position.X -= 42;
                }
                else
                {
                    position.X += 42;
                }
                scale *= Rand.GetRandomFloat(0.8f, 1.1f);
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
                scale *= 0.2f;
                // Zvelocity is a slow random spin of up to 0.01 rad per update.
                Zvelocity = Rand.GetRandomFloat(-0.01f, 0.01f);
            }
            rotation += Zvelocity;
            scale.X += 0.008f;
            scale.Y += 0.008f;
            opacity -= 8;
            if (currentFrame > 30)
            {
                Reset();
            }
        }

        public void TinyDust()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                timer = Rand.GetRandomInt(0, 40);
                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                sheetIndex = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-15, 15, -15, 15);
                position.Y += 0;
                scale *= Rand.GetRandomFloat(0.8f, 1.1f);
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
                scale *= 0.3f;
            }
            scale.X += 0.01f;
            scale.Y += 0.01f;
            if (currentFrame > 20)
            {
                opacity -= 12;
            }
            // The gray darkens by 3 per update for the first 10 frames and by 2 after that. A
            // start of 215 (timer 40) ends at 215 − 30 − 62 = 123 by frame 40; fading at 12 per
            // update begins after frame 20.
            if (currentFrame < 10)
            {
                red -= 3;
                green -= 3;
                blue -= 3;
            }
            else
            {
                red -= 2;
                green -= 2;
                blue -= 2;
            }
            if (currentFrame > 40)
            {
                Reset();
            }
        }

        public void SamsChopper()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 48;
                addBlend = true;
                // DefaultSprite runs after sheetIndex and addBlend are set and before the scale,
                // rotation and opacity assignments below, so those later values take precedence
                // over whatever it sets.
                DefaultSprite();
                scale.X = 5;
                scale.Y = 1.8f;
                // Each axis gets its own random factor of 0.9–1.1, varying the 5 × 1.8 stretch.
                scale *= Rand.GetRandomVector2(0.9f, 1.1f, 0.9f, 1.1f);
                position += Rand.GetRandomVector2(-5, 5, -5, 5);
                facingLeft = Game1.GetActorFacing(ownerIndex);
                // −90° in radians (−π/2). It is flipped to +π/2 with the effect placed 160 px to
                // the right when facingLeft is false, and placed 160 px to the left otherwise.
                rotation = -90 / (180 / (float)Math.PI);
                position = Game1.GetActorPosition(ownerIndex);
                if (facingLeft == false)
                {
                    rotation *= -1;
                    position.X += 160;
                }
                else
                {
                    position.X -= 160;
                }
                position.Y -= 30;
                opacity = 120;
            }
            // Red and green drop by 28 per update, leaving blue dominant; the effect fades by 20
            // per update after frame 4 and resets after frame 8.
            green -= 28;
            red -= 28;
            if (currentFrame > 4)
            {
                opacity -= 20;
            }
            if (currentFrame > 8)
            {
                Reset();
            }
        }

        public void SamsFrogger()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 48;
                addBlend = false;
                fixBlend = false;
                DefaultSprite();
                opacity = 150;
                scale.X = 12;
                scale.Y = 1.8f;
                facingLeft = Game1.GetActorFacing(ownerIndex);
                // The base angle is −504° in radians, negated when not facing left. Zvelocity adds
                // a sweep that grows with the actor's animation frame, 198° × (frame − 12)^0.27:
                // frame 13 adds 198°, and frame 44 adds about 505° (32^0.27 ≈ 2.55).
                rotation = -504 / (180 / (float)Math.PI);
                position = Game1.GetActorPosition(ownerIndex);
                Zvelocity = 198 / (180 / (float)Math.PI) * (float)Math.Pow(Game1.GetActorFrame(ownerIndex)-12, 0.27f);
                // Width shrinks 6% per actor frame; frame 10 leaves 12 × 0.54 ≈ 6.5.
                scale.X *= (float)Math.Pow(0.94f, Game1.GetActorFrame(ownerIndex)); 
                red -= (byte)Game1.GetActorFrame(ownerIndex);
                if (facingLeft == false)
                {
                    // Placing the origin 100 px plus the actor frame below the sprite's top moves
                    // the pivot outside the sprite, so the rotation carries it along an arc around
                    // a point well below it.
                    origin = new Vector2(20, 100 + Game1.GetActorFrame(ownerIndex));
                    rotation *= -1;
                    position.X -= 0;
                    rotation += Zvelocity;
                }
                else
                {
                    origin = new Vector2(32, 100 + Game1.GetActorFrame(ownerIndex));
                    position.X += 0;
                    rotation -= Zvelocity;
                }
                position.Y -= 30;
                opacity = 120;
            }
            // From the second update, red and green drop by 50 and the width by 25% each update.
            // Opacity, which the frame-0 setup leaves at 120 rather than 150, falls by 40 from
            // frame 3, and the effect lasts 5 updates.
            if (currentFrame > 0)
            {
                green -= 50;
                red -= 50;
                scale.X *= 0.75f;
            }
            if (currentFrame > 2)
            {
                opacity -= 40;
            }
            if (currentFrame > 4)
            {
                Reset();
            }
        }

        public void SamsRiser()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 48;
                addBlend = false;
                fixBlend = false;
                DefaultSprite();
                opacity = 150;
                scale.X = 12;
                // Height thins by 0.01 per actor frame, and width by 8% per actor frame through
                // the power of 0.92.
                scale.Y = 1.8f - Game1.GetActorFrame(ownerIndex) * 0.01f;
                // facingLeft is the inverse of the actor's facing flag, and the base angle is 270°
                // in radians.
                facingLeft = !Game1.GetActorFacing(ownerIndex);
                rotation = 270 / (180 / (float)Math.PI);
                position = Game1.GetActorPosition(ownerIndex);
                // The sweep is 60° × (frame − 5)^0.555: frame 6 adds 60°, and frame 9 adds about
                // 60° × 2.16 ≈ 129°.
                Zvelocity = 60 / (180 / (float)Math.PI) * (float)Math.Pow(Game1.GetActorFrame(ownerIndex) - 5, 0.555f);
                scale.X *= (float)Math.Pow(0.92f, Game1.GetActorFrame(ownerIndex));
                red -= (byte)Game1.GetActorFrame(ownerIndex);
                if (facingLeft == false)
                {
                    origin = new Vector2(20, 100 + Game1.GetActorFrame(ownerIndex));
                    rotation *= -1;
                    position.X -= 0;
                    rotation += Zvelocity;
                }
                else
                {
                    origin = new Vector2(32, 100 + Game1.GetActorFrame(ownerIndex));
                    position.X += 0;
                    rotation -= Zvelocity;
                }
                position.Y -= 30;
                opacity = 120;
            }
            if (currentFrame > 0)
            {
                green -= 50;
                red -= 50;
                scale.X *= 0.8f;
            }
            if (currentFrame > 2)
            {
                opacity -= 40;
            }
            if (currentFrame > 4)
            {
                Reset();
            }
        }

        public void SamsRender2()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                sheetIndex = 64;
                DefaultSprite();
                opacity = 0;
                fixBlend = false;
                // scale *= 3 followed by scale.X = 0.05 leaves only the Y axis tripled. X then
                // grows 1.5% and Y 1.3% per WildPlusPOW point.
                scale *= 3;
                scale.X = 0.05f;
                opacity = 255;
                scale.X *= (1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.015f);
                scale.Y *= (1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.013f);
                // Zvelocity is the width added per update (5), while the height drops 25% per
                // update, flattening the sprite into a widening band. Opacity ends the setup at 0
                // and rises by 10 per update.
                Zvelocity = 5;
                opacity = 0;
            }
            position = Game1.GetActorPosition(ownerIndex);
            position.Y -= 18;
            scale.Y *= 0.75f;
            scale.X += Zvelocity;
            opacity += 10;
            // Frames divisible by 4 get (0, 255, 141) and other even frames get (255, 0, 114); odd
            // frames keep the previous color, so the tint flips every two updates.
            if ((currentFrame % 4) == 0)
            {
                red = 0;
                green = 255;
                blue = 141;
            }
            else if ((currentFrame % 2) == 0)
            {
                red = 255;
                green = 0;
                blue = 114;
            }
            if (currentFrame > 18)
            {
                Reset();
            }
        }

        public void SamsRender()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                sheetIndex = 63;
                DefaultSprite();
                fixBlend = false;
                position = Game1.GetActorPosition(ownerIndex);
                // The origin is set after DefaultSprite at 410 px across and 35 px down; cases 1
                // and 3 below move origin.X to 144 on every update.
                origin.Y = 35;
                origin.X = 410;
                scale.X = 0.05f;
                scale.Y = 5;
                scale.X *= (1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.015f);
                scale.Y *= (1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.013f);
                // Starts black and invisible. On frame 2 it turns white with opacity still 0; from
                // frame 3 opacity rises and green falls by 13 per update, reaching 143 opacity by
                // frame 13, and after that the 40-per-update drop outweighs the rise.
                red = 0;
                green = 0;
                blue = 0;
                opacity = 0;
            }
            if (currentFrame == 2)
            {
                opacity = 0;
                red = 255;
                green = 255;
                blue = 255;
            }
            position = Game1.GetActorPosition(ownerIndex);
            // counter picks one of four placements. Cases 0 and 1 lift the effect by 20 × (0.2 +
            // 0.01 × WildPlusPOW) px, which is 10 px at a value of 30; cases 2 and 3 lower it by
            // half that and turn it a half turn. Any other value keeps only the common offsets.
            switch(counter)
            {
                case 0: //charged

                    position.Y -= 20 * (0.2f + Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f);
                    facingLeft = true;
                    position.X -= 35;
                    break;
                case 1:
                    position.Y -= 20 * (0.2f + Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f);
                    position.X += 35;
                    facingLeft = false;
                    origin.X = 144;
                    break;
                case 2: //headsweep
                    position.Y += 10 * (0.2f + Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f);
                    facingLeft = true;
                    position.X += 35;
                    rotation = (float)Math.PI;
                    break;
                case 3:
                    position.Y += 10 * (0.2f + Game1.GetActorWildPlusPOW(ownerIndex) * 0.01f);
                    position.X -= 35;
                    facingLeft = false;
                    origin.X = 144;
                    rotation = (float)Math.PI;
                    break;
            }
            if (currentFrame > 2)
            {
                opacity += 13;
                green -= 13;
            }
            position.Y -= 16;
            scale.X += 0.065f * (1 + Game1.GetActorWildPlusPOW(ownerIndex) * 0.022f);
            // The height multiplier shrinks with the frame (0.9 at frame 0, 0.4 at frame 10, 0.15
            // at frame 15), so the band collapses vertically while its width grows by 0.065 × (1 +
            // 0.022 × WildPlusPOW) per update.
            scale.Y *= 0.9f - (currentFrame * 0.05f);
            if (currentFrame > 13)
            {
                opacity -= 40;
            }
            if (currentFrame > 15)
            {
                Reset();
            }
        }
    }
}
