/*
 * Runs the frame-by-frame scripts for hit-spark effects. Each effect method reads currentFrame.
 * When it is 0, the method sets up sprite, colour, motion and blend fields. On every call it
 * applies that effect's fade, tint, spin, growth or damping. It calls Reset once a frame threshold
 * is passed. All scripts share the spark's fields, and most read their owner's position, facing,
 * hit stun or power from Game1 through ownerIndex, so the owner must be set before the frame-0
 * call. Origins come from the graphics sheet's source rectangle for the current texture and
 * sheetIndex, so sheetIndex has to be assigned before the origin is computed.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Shakes the owner's camera by a random offset in each axis of up to 15 times the zoom,
        /// while keeping the spark itself invisible. If the owner is in hit stun, the shake
        /// strength and the number of frames it lasts both grow with the owner's wild-plus power.
        /// </summary>
        public void ScreenShake()
        {
            opacity = 0;
            if (Game1.GetActorHitStun(ownerIndex) < 1)
            {
                // Not in hit stun: a fixed strength, and the shake stops once currentFrame passes
                // 9, giving ten shaking calls for frames 0 to 9.
                Game1.ScreenShake(Rand.GetRandomVector2(-1, 1, -1, 1) * Game1.zoom * 15, ownerIndex);
                if (currentFrame > 9)
                {
                    Reset();
                }
            }
            else
            {
                // Example: with a power of 100, the strength is (14 + 13) × zoom = 27 × zoom, and
                // Reset waits until currentFrame > 9 + 11 = 20.
                Game1.ScreenShake(Rand.GetRandomVector2(-1, 1, -1, 1) * Game1.zoom * (14 + Game1.GetActorWildPlusPOW(ownerIndex) * .13f), ownerIndex);
                if (currentFrame > 9 + Game1.GetActorWildPlusPOW(ownerIndex) * .11f)
                {
                    Reset();
                }
            }
        }
        /// <summary>
        /// Setting the frame back to 0 makes the next script call run its setup block again.
        /// </summary>
        public void SetFrame(int _frame)
        {
            this.currentFrame = _frame;
        }
        public void SetType(int _type)
        {
            this.sparkType = _type;
        }
        public void SetOwner(int _owner)
        {
            this.ownerIndex = _owner;
        }
        public void SetIndex(int _index)
        {
            this.index = _index;
        }
        public void SetCounter(int _counter)
        {
            this.counter = _counter;
        }
        public void SetAlive(bool _alive)
        {
            this.alive = _alive;
        }
        public void SetTexture(int _tex)
        {
            this.texture = _tex;
        }
        public void SetRotation(float _rotation)
        {
            this.rotation = _rotation;
        }
        public void SetSubTexture(int _sub)
        {
            this.subTexture = _sub;
        }
        public void SetSheetIndex(int _sheet)
        {
            this.sheetIndex = _sheet;
        }
        public void SetPosition(Vector2 _pos)
        {
            this.position = _pos;
        }
        /// <summary>
        /// Adds to the current position instead of replacing it, unlike SetPosition.
        /// </summary>
        public void ChangePosX(float _change)
        {
            this.position.X += _change;
        }
        public void ChangePosY(float _change)
        {
            this.position.Y += _change;
        }
        /// <summary>
        /// Full-screen style flash that fades in over 85 frames, holds, then fades out. The sprite
        /// is the centred sheet-2 image, scaled to 20000 by 30000 around a point far off to the
        /// upper left, with additive blending on.
        /// </summary>
        public void SlowFlash()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 2;
                texture = 2;
                position = new Vector2(-4000, -4000);
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.X = 20000f;
                scale.Y = 30000;
                opacity = 0;
            }
            // Frames 0 to 84 add 3 each, and 85 × 3 = 255, so the flash reaches full opacity
            // exactly at frame 84. It then holds until frame 100.
            if (currentFrame < 85)
            {
                opacity += 3;
            }
            else if (currentFrame > 100)
            {
                // From frame 101 it loses 12 per call, and it is reset after frame 120.
                opacity -= 12;
            }
            if (currentFrame > 120)
            {
                Reset();
            }
        }
        /// <summary>
        /// Short expanding wave. The origin is at the bottom centre, so the sprite grows outward
        /// from its anchor point, and its direction comes from timer read as a clock face.
        /// </summary>
        public void CollisionWave()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 21;
                scale.X = .1f;
                scale.Y = .1f;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
                // Clock directions: 12 points up (0), 3 points right (π/2), 6 points down (π) and
                // 9 points left (−π/2). Any other timer value leaves rotation as it was.
                switch (timer)
                {
                    case 12:
                        rotation = 0f;
                        break;
                    case 3:
                        rotation = (MathHelper.Pi / 2);
                        break;
                    case 6:
                        rotation = (MathHelper.Pi);
                        break;
                    case 9:
                        rotation = -(MathHelper.Pi / 2);
                        break;
                }
            }
            scale.X += .07f;
            scale.Y += .07f;
            // The fade speeds up as the frame count grows: frame n removes 2n, so frames 0 to 7
            // together remove 56. After frame 7 another 7 comes off each call.
            opacity -= (byte)(currentFrame * 2);
            if (currentFrame > 7)
            {
                opacity -= 7;
            }
            if (currentFrame > 10)
            {
                Reset();
            }
        }
        /// <summary>
        /// Streak that flies off in the clock direction given by timer, turns to face its velocity,
        /// thins in width and lengthens as it slows, and fades after frame 15.
        /// </summary>
        public void ImpactSpark()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 19;
                scale.X = 2;
                scale.Y = .7f;
                // The base size (2, 0.7) is halved to (1, 0.35), then scaled by a random factor of
                // 0.5 to 1.1. Width then gets a further random −0.4 to +0.5.
                scale *= .5f;
                scale *= Rand.GetRandomFloat(.5f, 1.1f);
                opacity = 255;
                // The same clock mapping as CollisionWave. For example, 12 gives a mostly sideways
                // X and a small negative, that is upward, Y. The vector is normalized before its
                // speed is applied.
                switch (timer)
                {
                    case 12:
                        velocity = Rand.GetRandomVector2(-1, 1, -.4f, -.01f);
                        break;
                    case 3:
                        velocity = Rand.GetRandomVector2(.4f, .01f, -1, 1);
                        break;
                    case 6:
                        velocity = Rand.GetRandomVector2(-1, 1, .4f, .01f);
                        break;
                    case 9:
                        velocity = Rand.GetRandomVector2(-.4f, -.01f, -1, 1);
                        break;
                }
                velocity.Normalize();
                velocity *= (float)Rand.GetRandomInt(1, 7);
                // Angle measured clockwise from straight up: acos(−vy/|v|) is 0 for (0,−1) and π/2
                // for (1,0). For (−1,0) it is also π/2, and the next step negates it to −π/2.
                rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                scale.X += Rand.GetRandomFloat(-.4f, .5f);
                // Bottom-centre origin, so the streak's base stays at position and its length
                // points along the rotation.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height);
            }
            // Additive blending covers only frames 0 to 4, the bright start of the spark.
            if (currentFrame > 4)
            {
                addBlend = false;
            }
            velocity *= .965f;
            // Starting from 255, the losses of 40 per call on frames 16 to 21 remove 240 in total
            // before Reset.
            if (currentFrame > 15)
            {
                opacity -= 40;
            }
            scale.X *= .95f;
            scale.Y += .05f;
            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// Ray that springs from the owner at a random angle, with a slightly random opacity and
        /// width. It loses opacity and blue each call and narrows after frame 5.
        /// </summary>
        public void SunBurst()
        {
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                sheetIndex = 48;
                scale.X = 1f;
                scale.Y = 1f;
                opacity = 255;
                opacity -= (byte)Rand.GetRandomInt(0, 25);
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                scale.X += Rand.GetRandomFloat(-.4f, .5f);
                // Top-centre origin, so the ray pivots around one end placed on the owner.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                scale *= Rand.GetRandomFloat(.4f, .6f);
            }
            // Eleven calls (frames 0 to 10) remove 99 from both opacity and blue, so the starting
            // 230 to 255 opacity stays above zero.
            opacity -= (byte)(9f);
            blue -= (byte)(9);
            if (currentFrame > 5)
            {
                scale.X *= 0.7f;
            }
            if (currentFrame > 10)
            {
                Reset();
            }
        }
        /// <summary>
        /// Burst that leaves the owner in a random direction with normal blending, then shrinks and
        /// slows over 50 frames.
        /// </summary>
        public void KOBlast()
        {
            if (currentFrame == 0)
            {
                speed = 5;
                addBlend = false;
                sheetIndex = 51;
                // speed 5 gives a starting scale of 0.5 and a velocity of length 15.
                scale.X = .1f * speed;
                scale.Y = .1f * speed;
                position = Game1.GetActorPosition(ownerIndex);
                opacity = 255;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity.Normalize();
                velocity *= 3f * speed;
                Zvelocity = 1;
            }
            // Scale and velocity both decay geometrically (×0.9 and ×0.93 per call), so the burst
            // shrinks and slows continuously until Reset after frame 50.
            scale *= .9f;
            velocity *= .93f;
            if (currentFrame > 50)
            {
                Reset();
            }
        }
        /// <summary>
        /// Additive blur kept centred on the owner. It grows on each call and blinks off every
        /// fourth frame.
        /// </summary>
        public void KOBlur()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 11;
                scale.X = .2f;
                scale.Y = .2f;
                opacity = 255;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
            }
            // Frames 0, 4, 8 and so on are invisible, which gives the flicker.
            if (currentFrame % 4 == 0)
            {
                opacity = 0;
            }
            else
            {
                opacity = 255;
            }
            position = Game1.GetActorPosition(ownerIndex);
            // Thirty-one calls take scale from 0.2 to 0.2 + 31 × 0.026 ≈ 1.006 by frame 30.
            scale.X += .026f;
            scale.Y += .026f;
            if (currentFrame > 30)
            {
                Reset();
            }
        }
        /// <summary>
        /// Beam that follows the owner and rotates around its top end at a random rate. It fades
        /// slowly, then collapses after frame 30.
        /// </summary>
        public void SunBeam()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 18;
                scale.X = 1f;
                scale.Y = 1f;
                opacity = 255;
                opacity -= (byte)Rand.GetRandomInt(0, 100);
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                scale.X += Rand.GetRandomFloat(-.4f, .5f);
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, 0);
                // Zvelocity is used here as a spin rate in radians per call, not as a depth speed.
                Zvelocity = Rand.GetRandomFloat(-.1f, .1f);
            }
            position = Game1.GetActorPosition(ownerIndex);
            opacity -= (byte)(2f);
            rotation += Zvelocity;
            // Width is tied to the spin: a clockwise spin thins the beam, and a counter-clockwise
            // spin widens it.
            scale.X -= Zvelocity * .4f;
            // Frames 31 to 40 add 17 more fade per call and squeeze the beam narrow and long
            // before Reset.
            if (currentFrame > 30)
            {
                opacity -= (byte)(17f);
                scale.X *= 0.7f;
                scale.Y += .05f;
            }
            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Smoke puff laid at an emitter's next position. It is sized by the emitter's age and
        /// aligned to the emitter's motion, then drifts upward while it darkens and fades.
        /// </summary>
        public void EmitterExCloud()
        {
            switch (currentFrame)
            {
                case 0:
                    addBlend = false;
                    fixBlend = true;
                    sheetIndex = 1;
                    position = Game1.GetEmitterPosition(ownerIndex);
                    position += Game1.GetEmitterVelocity(ownerIndex);
                    position.Y += .3f;
                    // Example: an emitter on frame 30 gives 1 − 0.498 = 0.502, before the speed
                    // stretch and the ×0.78.
                    scale.X = 1 - (Game1.GetEmitterFrame(ownerIndex) * .0166f);
                    scale.Y = 1 - (Game1.GetEmitterFrame(ownerIndex) * .0166f);
                    origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                    velocity = Game1.GetEmitterVelocity(ownerIndex);
                    scale.Y += velocity.Length() * .05f;
                    // This angle must be taken while velocity still holds the emitter's velocity.
                    // Velocity is overwritten with the puff's own drift a few lines further on.
                    rotation = (float)Math.Acos((-1 * velocity.Y) / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
                    if (velocity.X < 0)
                    {
                        rotation *= -1;
                    }
                    scale *= .78f;
                    // A random drift of at most ±0.5 in each axis, with a 2-unit upward bias. Each
                    // later call damps it by 0.8 and adds another 0.1 upward.
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity *= .5f;
                    velocity.Y -= 2;
                    red = 255;
                    green = 255;
                    blue = 255;
                    opacity = 255;
                    break;
            }
            // Sixty-one calls (frames 0 to 60) remove 244 from each channel and from opacity, so a
            // puff that starts at 255 ends at 11.
            red -= (byte)(4);
            green -= (byte)(4);
            blue -= (byte)(4);
            opacity -= (byte)(4f);
            velocity *= .8f;
            velocity.Y -= .1f;
            if (currentFrame > 60)
            {
                Reset();
            }
        }
        /// <summary>
        /// Caps sheetIndex at the class-wide maxIndex; values at or below it are left alone.
        /// </summary>
        public void ClampMaxIndex()
        { 
            if (sheetIndex > HitSparks.maxIndex)
            {
                sheetIndex = HitSparks.maxIndex;
            }
        }
        /// <summary>
        /// Clamps the index, resets scale to 1 and centres the origin. The caller must set
        /// sheetIndex first, because the origin is read from that sheet entry.
        /// </summary>
        public void DefaultSprite()
        {
            ClampMaxIndex();
            scale.X = 1;
            scale.Y = 1;
            origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
        }
        /// <summary>
        /// Vanish smoke near the owner. It is placed by its own random velocity, then spins,
        /// shrinks, darkens, fades and floats upward.
        /// </summary>
        public void NinjaVanishCloud2()
        {
            switch (currentFrame)
            {
                case 0:
                    sheetIndex = 1;
                    DefaultSprite();
                    position = Game1.GetActorPosition(ownerIndex);
                    velocity = Rand.GetRandomVector2(-3, 3, -4, 3);
                    rotation = Rand.GetRandomInt(0, 10) * .1f;
                    Zvelocity = Rand.GetRandomFloat(-.05f, .05f);
                    scale *= Rand.GetRandomFloat(1f, 1.6f);
                    // Adds the starting velocity once, so the puff begins up to 3 to 4 pixels away
                    // from the owner in the direction it will drift.
                    position += velocity;
                    // Darkens all three channels by one shared random amount, so the colour stays
                    // grey while the brightness varies from puff to puff.
                    byte c = (byte)Rand.GetRandomInt(0, 10);
                    red -= c;
                    green -= c;
                    blue -= c;
                    // Replaces the centred origin that DefaultSprite computed with a fixed point.
                    origin = new Vector2(53, 53);
                    break;
            }
            red -= 3;
            green -= 3;
            blue -= 3;
            opacity -= 4;
            rotation += Zvelocity;
            scale *= .98f;
            velocity *= .97f;
            velocity.Y -= .03f;
            if (currentFrame > 60)
            {
                Reset();
            }
        }
        /// <summary>
        /// Grey explosion cloud thrown outward and upward from near the owner. It spins down,
        /// slows, darkens, and fades after frame 50.
        /// </summary>
        public void ExplosionCloud()
        {
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    scale.X = 1;
                    scale.Y = 1;
                    sheetIndex = 1;
                    // StandardSprite runs after sheetIndex and the unit scale are set, and before
                    // the random scale multiplier.
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3, 3);
                    position += Rand.GetRandomVector2(-10, 10, -10, 10);
                    scale *= Rand.GetRandomFloat(1.5f, 2f);
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    // Random direction with a speed of 2 to 6, plus an extra 1 to 4 upward.
                    velocity *= Rand.GetRandomFloat(2f, 6f);
                    velocity.Y -= Rand.GetRandomFloat(1f, 4f);
                    Zvelocity = Rand.GetRandomFloat(-.6f, .6f);
                    red = 200;
                    green = 200;
                    blue = 200;
                    break;
            }
            // Subtracts only while at least 3 remains, so a channel stops between 0 and 2. For
            // example, 200 falls by 3 on 66 calls to 2 and then stays there.
            if (red >= 3)
            {
                red -= 3;
            }
            if (green >= 3)
            {
                green -= 3;
            }
            if (blue >= 3)
            {
                blue -= 3;
            }
            rotation += Zvelocity;
            Zvelocity *= .88f;
            velocity *= .94f;
            // Twenty calls (frames 51 to 70) remove 240 opacity before Reset.
            if (currentFrame > 50)
            {
                opacity -= 12;
            }
            if (currentFrame > 70)
            {
                Reset();
            }
        }
        /// <summary>
        /// Fireball cloud that starts white and invisible. It passes through yellow and fades in to
        /// solid grey by frame 38, then darkens and fades out.
        /// </summary>
        public void ExplosionCloud3()
        {
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    fixBlend = false;
                    scale.X = 1;
                    scale.Y = 1;
                    sheetIndex = 1;
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3, 3);
                    position += Rand.GetRandomVector2(-10, 10, -10, 10);
                    scale *= Rand.GetRandomFloat(1.5f, 2f);
                    // The −0.7 is won back by the +0.1 growth on frames 0 to 6.
                    scale.X -= .7f;
                    scale.Y -= .7f;
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    velocity *= Rand.GetRandomFloat(2f, 6f);
                    velocity.Y -= Rand.GetRandomFloat(1f, 4f);
                    Zvelocity = Rand.GetRandomFloat(-.5f, .5f);
                    red = 255;
                    green = 255;
                    blue = 255;
                    opacity = 0;
                    break;
            }
            if (currentFrame < 7)
            {
                scale.X += .1f;
                scale.Y += .1f;
            }
            // Trace from white: after frame 11, blue is 255 − 180 = 75. After frame 23, green is
            // 135, blue is 15 and opacity is 120.
            if (currentFrame < 12)// blue
            {
                blue -= 15;
            }
            else if (currentFrame < 24)
            {
                green -= 10;
                opacity += 10;
                blue -= 5;
            }
            else if (currentFrame < 39)
            {
                // Fifteen calls (frames 24 to 38) bring red to 255 − 135 = 120, green to 120 and
                // blue to 120, and opacity to 255, so the cloud becomes solid grey.
                red -= 9;
                green--;
                blue += 7;
                opacity += 9;
            }
            else if (currentFrame < 69)
            {
                red -= 3;
                green -= 3;
                blue -= 3;
            }
            // Forces full opacity at frame 40 whatever the earlier steps left.
            if (currentFrame == 40)
            {
                opacity = 255;
            }
            // Frames 51 to 70 remove 200, leaving 55 opacity at Reset. Frames 39 to 68 darken the
            // grey from 120 to 30.
            if (currentFrame > 50)
            {
                opacity -= 10;
            }
            rotation += Zvelocity;
            Zvelocity *= .87f;
            velocity *= .95f;
            if (currentFrame > 70)
            {
                Reset();
            }
        }
        /// <summary>
        /// Darker fireball that starts grey 85 and invisible. It warms to orange, shifts toward
        /// purple, snaps to grey at frame 40, then fades.
        /// </summary>
        public void ExplosionCloud2()
        {
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    fixBlend = false;
                    scale.X = 1;
                    scale.Y = 1;
                    sheetIndex = 1;
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3, 3);
                    position += Rand.GetRandomVector2(-7, 7, -7, 7);
                    scale *= Rand.GetRandomFloat(0.7f, 2f);
                    scale.X -= .7f;
                    scale.Y -= .7f;
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    velocity *= Rand.GetRandomFloat(2f, 6f);
                    velocity.Y -= Rand.GetRandomFloat(1f, 4f);
                    Zvelocity = Rand.GetRandomFloat(-.5f, .5f);
                    red = 85;
                    green = 85;
                    blue = 85;
                    opacity = 0;
                    break;
            }
            if (currentFrame < 7)
            {
                scale.X += .1f;
                scale.Y += .1f;
            }
            // Ten calls take red from 85 to 85 + 10 × 17 = 255 exactly, green to 245 and blue to
            // 145.
            if (currentFrame < 10)
            {
                red += 17;
                green += 16;
                blue += 6;
            }
            else if (currentFrame < 25)
            {
                red--;
                green -= 8;
                blue -= 8;
                opacity += 4;
            }
            else if (currentFrame < 40)
            {
                red -= 8;
                blue += 7;
            }
            else if (currentFrame < 41)
            {
                // Only frame 40 lands here; it resets all channels to grey 128 before the final
                // darkening.
                red = 128;
                green = 128;
                blue = 128;
            }
            else if (currentFrame < 60)
            {
                red -= 6;
                green -= 6;
                blue -= 6;
            }
            // Frames 26 to 49 add 120 to the 60 gained on frames 10 to 24, so opacity peaks at
            // 180.
            if (currentFrame > 25 && currentFrame < 50)
            {
                opacity += 5;
            }
            rotation += Zvelocity;
            Zvelocity *= .87f;
            velocity *= .95f;
            // From frame 51 on, both opacity and colour fall, and the channels end in single
            // digits by Reset.
            if (currentFrame > 50)
            {
                opacity -= 13;
                red--;
                green--;
                blue--;
            }
            if (currentFrame > 60)
            {
                Reset();
            }
        }
        /// <summary>
        /// Gold variant of ExplosionCloud3. It shares the first two phases but ends in dark gold,
        /// then grey, instead of neutral grey.
        /// </summary>
        public void ExplosionCloud4()
        {
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    fixBlend = false;
                    scale.X = 1;
                    scale.Y = 1;
                    sheetIndex = 1;
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3, 3);
                    position += Rand.GetRandomVector2(-10, 10, -10, 10);
                    scale *= Rand.GetRandomFloat(1.5f, 2f);
                    scale.X -= .7f;
                    scale.Y -= .7f;
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    velocity *= Rand.GetRandomFloat(2f, 6f);
                    velocity.Y -= Rand.GetRandomFloat(1f, 4f);
                    Zvelocity = Rand.GetRandomFloat(-.5f, .5f);
                    red = 255;
                    green = 255;
                    blue = 255;
                    opacity = 0;
                    break;
            }
            if (currentFrame < 7)
            {
                scale.X += .1f;
                scale.Y += .1f;
            }
            if (currentFrame < 12)// blue
            {
                blue -= 15;
            }
            else if (currentFrame < 24)//light gold
            {
                green -= 10;
                opacity += 10;
                blue -= 5;
            }
            else if (currentFrame < 48)//gold
            {
                // Twenty-four calls (frames 24 to 47) take red from 255 to 15 and green from 135
                // to 15, while blue stays at 15.
                red -= 10;
                green -= 5;
                opacity ++;
            }
            else if (currentFrame < 51)
            {
                red--;
                green--;
                blue--;
            }
            // This check runs after the gold phase's opacity++, so frame 40 always ends at 255.
            if (currentFrame == 40)
            {
                opacity = 255;
            }
            if (currentFrame > 50)
            {
                opacity -= 10;
            }
            rotation += Zvelocity;
            Zvelocity *= .87f;
            velocity *= .95f;
            if (currentFrame > 70)
            {
                Reset();
            }
        }
        /// <summary>
        /// Explosion cloud that starts white and invisible, fades in over its first 51 frames,
        /// yellows and reddens, then fades out after frame 50.
        /// </summary>
        public void ExplosionCloudOLD()
        {
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    fixBlend = false;
                    scale.X = 1;
                    scale.Y = 1;
                    sheetIndex = 1;
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3, 3);
                    position += Rand.GetRandomVector2(-10, 10, -10, 10);
                    scale *= Rand.GetRandomFloat(1.5f, 2f);
                    velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                    velocity.Normalize();
                    velocity *= Rand.GetRandomFloat(2f, 6f);
                    velocity.Y -= Rand.GetRandomFloat(1f, 4f);
                    Zvelocity = Rand.GetRandomFloat(-.6f, .6f);
                    red = 255;
                    green = 255;
                    blue = 255;
                    opacity = 0;
                    break;
            }
            // Blue drops to 15 by frame 11. Green then drops to 75 by frame 23, while red loses
            // only 2 per call.
            if (currentFrame < 12)
            {
                blue -= 20;
            }
            else if (currentFrame < 24)
            {
                green -= 15;
                red -=2;
            }
            else
            {
                red -= 3;
                green -= 1;
            }
            rotation += Zvelocity;
            Zvelocity *= .88f;
            velocity *= .94f;
            if (currentFrame > 50)
            {
                opacity -= 12;
                red -= 1;
            }
            else
            {
                // Fifty-one calls (frames 0 to 50) add 5 each, which is exactly 255.
                opacity += 5;
            }
            if (currentFrame > 70)
            {
                Reset();
            }
        }
        /// <summary>
        /// Additive glow dot near the owner that grows from almost nothing while it loses red and
        /// green faster than blue.
        /// </summary>
        public void GlowTrail()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-10, 10, -10, 10);
                origin = new Vector2(53, 53);
                sheetIndex = 8;
                scale.X = .01f;
                scale.Y = .01f;
            }
            // By frame 50 the scale is 0.01 + 51 × 0.02 = 1.03.
            scale.X += .02f;
            scale.Y += .02f;
            red -= 2;
            green -= 4;
            opacity -= 4;
            if (currentFrame > 50)
            {
                Reset();
            }
        }
        /// <summary>
        /// Additive slash drawn at double size. It is re-anchored to the owner every call, 25
        /// pixels toward the side the owner faces and 23 pixels lower.
        /// </summary>
        public void SamsSlasher1()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                origin = new Vector2(77, 75);
                scale.X = 2f;
                scale.Y = 2;
                sheetIndex = 62;
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)//true == facing left
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
            }
            // Frame 19 resets through this switch; the other listed frames do nothing.
            switch (currentFrame)
            {
                case 19:
                    Reset();
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 18:
                    break;
            }
            // Red and green fall ten times faster than blue, so the slash turns blue as it fades.
            red -= 10;
            green -= 10;
            blue -= 1;
            position = Game1.GetActorPosition(ownerIndex);
            if (Game1.GetActorFacing(ownerIndex) == true)
            {
                position.X -= 25;
            }
            else
            {
                position.X += 25;
            }
            position.Y += 23;
            if (currentFrame > 19)
            {
                Reset();
            }
        }
        /// <summary>
        /// Sword sprite that slides out from the owner in the facing direction, faster on each
        /// frame, while it spins.
        /// </summary>
        public void SamsSword1()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                origin = new Vector2(8, 78);
                sheetIndex = 29;
                position = Game1.GetActorPosition(ownerIndex);
                // facingLeft is deliberately the opposite of the owner's facing here. A
                // left-facing owner takes the else branch, which moves the sword left.
                if (Game1.GetActorFacing(ownerIndex) == true)//true == facing left
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }
            position = Game1.GetActorPosition(ownerIndex);
            if (facingLeft)
            {
                // The offset grows by 2 per frame: 20 pixels at frame 10 and 80 at frame 40.
                position.X += currentFrame * 2;
                rotation -= .2f;
            }
            else
            {
                position.X -= currentFrame * 2;
                rotation += .2f;
            }
            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Sword sprite held 10 pixels toward the owner's facing side, turning 0.14 rad per call
        /// and falling steadily.
        /// </summary>
        public void SamsSword2()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                origin = new Vector2(8, 78);
                sheetIndex = 29;
                position = Game1.GetActorPosition(ownerIndex);
                if (Game1.GetActorFacing(ownerIndex) == true)//true == facing left
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
            }
            position = Game1.GetActorPosition(ownerIndex);
            if (facingLeft)
            {
                position.X -= 10;
                rotation -= .14f;
            }
            else
            {
                position.X += 10;
                rotation += .14f;
            }
            // The drop is measured from the owner each call: 7.3 × 15 = 109.5 pixels at the last
            // frame before Reset.
            position.Y += 7.3f * currentFrame;
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Tall smoke column for an explosion. It is launched hard upward from the owner, or from a
        /// side offset chosen by counter, and is boosted by the owner's power.
        /// </summary>
        public void NinjaExplodo2()
        {
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    // With an AI value below 5 the column is placed beside the owner: counter 0
                    // gives −100, counter 1 gives +100.
                    if (Game1.GetActorAI(ownerIndex) < 5)//AIR stuff
                    {
                        position.X -= 100;
                        position.X += 200 * counter;
                    }
                    scale.X = 1f;
                    scale.Y = 1f;
                    sheetIndex = 1;
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3, 3);
                    position += Rand.GetRandomVector2(-10, 10, -10, 10);
                    scale *= Rand.GetRandomFloat(1f, 1.5f);
                    // A mostly downward unit direction times 2 to 6, then 10 to 30 taken off Y.
                    // The result always points upward, with a Y between about −28 and −4.
                    velocity = Rand.GetRandomVector2(-.5f, .5f, 1, 2);
                    velocity.Normalize();
                    velocity *= Rand.GetRandomFloat(2f, 6f);
                    velocity.Y -= Rand.GetRandomFloat(10, 30);
                    Zvelocity = Rand.GetRandomFloat(-.6f, .6f);
                    red = 200;
                    green = 200;
                    blue = 200;
                    scale *= velocity.Y * .05f;
                    // Power boost: a power of 100 multiplies both speed and size by 1.2.
                    velocity *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * .002f);
                    scale *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * .002f);
                    break;
            }
            if (red >= 3)
            {
                red -= 3;
            }
            if (green >= 3)
            {
                green -= 3;
            }
            if (blue >= 3)
            {
                blue -= 3;
            }
            rotation += Zvelocity;
            Zvelocity *= .88f;
            velocity *= .9f;
            if (currentFrame > 20)
            {
                scale *= .99f;
            }
            if (currentFrame > 50)
            {
                opacity -= 12;
            }
            if (currentFrame > 70)
            {
                Reset();
            }
        }
        /// <summary>
        /// Black silhouette of a fixed sprite frame, 200 pixels left of the owner. It slides right
        /// and blinks out after frame 8.
        /// </summary>
        public void NinjaCloneImage()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                subTexture = 0;
                texture = 0;
                subTexture = 9;
                sheetIndex = 78;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Height / 2);
                velocity *= 0;
                // Keeps the source rectangle for sheet 78 of sub-texture 9, matching the origin
                // computed just above.
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                opacity = 255;
                position = Game1.GetActorPosition(ownerIndex);
                position.X -= 200;
                // Records the starting spot 200 pixels left of the owner before any movement.
                originalPosition = position;
                if (Rand.GetRandomInt(0, 2) == 0)
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                scale *= 1;
                // Zeroing all channels tints the sprite solid black while its opacity stays full.
                red = 0;
                green = 0;
                blue = 0;
                opacity = 255;
                // A positive X speed always leaves facingLeft false.
                velocity.X = 40;
                velocity.Y = 0;
                if (velocity.X > 0)
                {
                    facingLeft = false;
                }
                else
                {
                    facingLeft = true;
                }
            }
            // Re-applied every call so the clone keeps this sheet frame even if these fields are
            // changed between calls.
            texture = 0;
            subTexture = 9;
            sheetIndex = 78;
            velocity *= .9f;
            // From frame 9 on, even frames are invisible, giving two blinks before Reset after
            // frame 12.
            if (currentFrame > 8)
            {
                if (currentFrame % 2 == 0)
                {
                    opacity = 0;
                }
                else
                {
                    opacity = 255;
                }
            }
            if (currentFrame > 12)
            {
                Reset();
            }
        }
    }
}
