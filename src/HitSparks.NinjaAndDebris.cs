/*
 * Drives a family of short-lived particle effects for a hit-spark object, one method per effect,
 * each called once per frame for a single spark. Every method follows the same pattern. When
 * currentFrame is 0 it sets up sprite, blend, color, scale and motion from the owner actor, looked
 * up through Game1 by ownerIndex, often with Rand jitter and a power-based boost. On every call it
 * then advances scale, color, opacity, rotation or velocity, and past a frame limit it calls
 * Reset(). None of these methods changes currentFrame, so they rely on the caller advancing it
 * between calls. counter picks a variant per spark, and Zvelocity is reused as a spin rate or, in
 * Orbital1, an orbit angle; no method here adds velocity to position.
 */
using Microsoft.Xna.Framework;
using System;
namespace Aces_Wild_Proto
{

    partial class HitSparks
    {
        /// <summary>
        /// Flattened additive flash at the owner's feet that starts wide and low, then narrows and
        /// rises into a thin column. It lives for frames 0–8, fades by 60 opacity per frame from
        /// frame 5, and calls Reset() from frame 9.
        /// </summary>
        public void NinjaExplodoSpark()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 47;
                DefaultSprite();
                origin.Y = 460f;
                red = 255;
                green = 255;
                blue = 255;
                opacity = 255;
                scale.X = 1.6f;
                scale.Y = 0.3f;
                // Starting scale is (1.6, 0.3) × 0.8 = (1.28, 0.24), before the random 0.7–0.85
                // factor below.
                scale *= 0.8f;
                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                // Anchors the flash at the bottom edge of the owner's hit box rather than at its
                // position.
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom;
                facingLeft = Game1.GetActorFacing(ownerIndex);
                position.X += Rand.GetRandomInt(-20, 20);
                // For owners whose AI value is below 5, counter spreads paired sparks: counter 0
                // lands 100 left of the owner, counter 1 lands 100 right.
                if (Game1.GetActorAI(ownerIndex) < 5)
                {
                    position.X -= 100;
                    position.X += 200 * counter;
                }
                
                scale *= Rand.GetRandomFloat(0.7f, 0.85f);
                // The facing copied from the owner above is replaced here, so the random draw
                // alone decides the sprite's facing.
                if (Rand.GetRandomInt(0, 2) == 1)
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                Zvelocity = 1.3f;

                
                // Scales whatever velocity the field already holds, since this method does not set
                // it. With a WildPlusPOW of 100, both velocity and scale grow by 1 + 100 × 0.002 =
                // 1.2.
                velocity *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.002f);
                scale *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.002f);
            }

            // Blue drops 20 and green 10 per frame while red stays at 255, shifting the flash away
            // from white toward red.
            blue -= 20;
            green -= 10;
            Zvelocity *= 0.99f;
            // X loses 30% per frame while Y gains a flat 0.1, so the flash turns from wide to tall
            // within a few frames.
            scale.X *= 0.7f;
            scale.Y += 0.1f;
            if (currentFrame > 4)
            {
                opacity -= 60;
            }

            if (currentFrame > 8)
            {
                Reset();
            }
        }
        /// <summary>
        /// Smoke puff thrown upward from the owner, tinted and faded through fixed frame bands and
        /// reset after frame 60. Its size at spawn is tied to its upward speed, so faster puffs
        /// start larger.
        /// </summary>
        public void NinjaExplodo()
        {
            switch (currentFrame)
            {
                case 0:
                    
                    position = Game1.GetActorPosition(ownerIndex);
                    // Same AI-gated offset as NinjaExplodoSpark: counter 0 shifts 100 left,
                    // counter 1 shifts 100 right.
                    if (Game1.GetActorAI(ownerIndex) < 5)
                    {
                        position.X -= 100;
                        position.X += 200 * counter;
                    }
                    position.Y += 20;
                    fixBlend = false;
                    scale.X = 1;
                    scale.Y = 1;
                    sheetIndex = 1;
                    StandardSprite();
                    rotation = Rand.GetRandomFloat(-3f, 3f);
                    position += Rand.GetRandomVector2(-1, 1, -1, 1);
                    // After the random factor and the 0.7 subtraction, each axis lies between 0
                    // and 1.3 before the later scaling.
                    scale *= Rand.GetRandomFloat(0.7f, 2f);
                    scale.X -= 0.7f;
                    scale.Y -= 0.7f;
                    // Direction is mostly upward with some sideways spread. After normalizing it
                    // gets a speed of 2–6, then an extra 10–60 kick toward negative Y.
                    velocity = Rand.GetRandomVector2(-0.7f,0.7f,-1,-2);
                    velocity.Normalize();
                    velocity *= Rand.GetRandomFloat(2, 6);
                    velocity.Y -= Rand.GetRandomFloat(10, 60);
                    Zvelocity = Rand.GetRandomFloat(-0.5f, 0.5f);
                    red = 85;
                    green = 85;
                    blue = 85;
                    // Starts invisible; opacity rises only in the frame bands below.
                    opacity = 0;
                    scale*=0.1f;
                    // Size follows upward speed. With a velocity.Y of -30 the factor is 30 × 0.2 =
                    // 6, so a base of 1.0 becomes 1.0 × 0.1 × 6 = 0.6 before the power boost.
                    scale *= -velocity.Y*0.2f;

                    velocity *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.002f);
                    scale *= 1 + (Game1.GetActorWildPlusPOW(ownerIndex) * 0.002f);

                    break;

            }

            // Adds 0.1 per axis on frames 0–6 only.
            if (currentFrame < 7)
            {
                scale.X += 0.1f;
                scale.Y += 0.1f;
            }

            // Color bands traced from the starting 85 gray. Frames 0–9 bring red to 255, green to
            // 245 and blue to 145. Frames 10–24 take them to 240, 125 and 25 while opacity gains
            // 60. Frames 25–39 take red to 120 and blue to 130. Frame 40 snaps all three to 128,
            // and frames 41–59 darken them together.
            if (currentFrame < 10)
            {
                red+=17;
                green+=16;
                blue+=6;
            }
            else if (currentFrame < 25)
            {
                red-=1;
                green-=8;
                blue-=8;
                opacity += 4;
            }
            else if (currentFrame < 40)
            {
                red-=8;
                blue+=7;
            }
            else if (currentFrame < 41)
            {
                red = 128;
                green = 128;
                blue = 128;
            }
            else if (currentFrame < 60)
            {
                red-=6;
                green -= 6;
                blue -= 6;

            }

            // Frame 25 falls between both opacity bands and gets no change. Frames 26–49 add 120
            // more, for 180 in total before the fade.
            if (currentFrame > 25 && currentFrame < 50)
            {
                opacity += 5;
            }

            // Spin and speed decay geometrically: Zvelocity keeps 87% and velocity keeps 80% each
            // frame. After 20 frames velocity is at 0.8^20 ≈ 1% of its start.
            rotation += Zvelocity;
            Zvelocity *= 0.87f;
            velocity *= 0.8f;
            if (currentFrame > 20)
            {
                scale *= 0.99f;
            }
            // From frame 51 opacity drops 13 per frame, so by frame 60 it has lost 130 of its 180.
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
        /// Slash sprite that stays attached to its owner. On frame 0 it sets the sheet, origin,
        /// blue tint, additive blending and facing. On every frame it re-reads the owner's position
        /// so it moves with them. Frame 11 calls Reset() from inside the switch, and frames past 15
        /// call it as well.
        /// </summary>
        public void NinjaSlash1()
        {
            switch (currentFrame)
            {
                
                case 0:                    
                    blue = 200;
                    addBlend = true;
                    origin = new Vector2(73, 102);
                    sheetIndex = 27;
                    position = Game1.GetActorPosition(ownerIndex);
                    // Facing is copied only on frame 0, so a later turn by the owner does not flip
                    // the slash.
                    if (Game1.GetActorFacing(ownerIndex))
                    {
                        facingLeft = true;
                    }
                    else
                    {
                        facingLeft = false;
                    }                    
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
                    Reset();
                    break;

            }
            position = Game1.GetActorPosition(ownerIndex);
            // Offset depends on the owner's current facing each frame: 25 left of the owner when
            // facing left, 15 right otherwise, and 13 down in both cases.
            if (Game1.GetActorFacing(ownerIndex))
            {
                position.X -= 25;
            }
            else
            {
                position.X += 15;
            }
            position.Y += 13;
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Gray dust mote scattered over the owner's sprite area, slowly growing, spinning and
        /// fading for frames 0–60.
        /// </summary>
        public void DebrisDust()
        {
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;

                // timer holds a random darkening amount of 0–40, subtracted from each 255 channel,
                // so motes differ in shade of gray; for example, 30 gives 225 on all three
                // channels.
                timer = Rand.GetRandomInt(0, 40);
                Rectangle sourceRectOld = Game1.GetActorSource(ownerIndex);
                addBlend = false;
                red -= (byte)timer;
                green -= (byte)timer;
                blue -= (byte)timer;
                sheetIndex = 0;
                // Centers the origin on cell 0 of sheet 0 for the current texture, so rotation
                // turns about the middle.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                position = Game1.GetActorPosition(ownerIndex);
                // Jitters the spawn within the owner's source rectangle size around its position:
                // a 64×96 sprite allows ±32 in X and ±48 in Y.
                position += Rand.GetRandomVector2((-sourceRectOld.Width / 2), (sourceRectOld.Width / 2), (-sourceRectOld.Height / 2), (sourceRectOld.Height / 2));
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                scale *= Rand.GetRandomFloat(0.4f, 1.3f);
                rotation = Rand.GetRandomFloat(-3.14f, 3.14f);
                scale *= 0.5f;
                Zvelocity = Rand.GetRandomFloat(-0.01f, 0.01f);
            }
            rotation += Zvelocity;
            scale.X += 0.006f;
            scale.Y += 0.006f;
            // Opacity drops 4 per frame, 244 in total over the 61 frames before Reset().
            opacity -= 4;

            if (currentFrame > 60)
            {
                Reset();
            }
        }
        /// <summary>
        /// Breaks the owner's current sprite into horizontal strips that fly off with part of the
        /// owner's momentum. The strips fall under gravity, spin, fade after frame 20 and reset
        /// after frame 40. Setting texture 3 with the owner's sprite as subTexture draws each piece
        /// from the owner's own graphic.
        /// </summary>
        public void CrateDebris()
        {


            if (currentFrame == 0)
            {
                texture = 3;
                subTexture = Game1.GetActorSprite(ownerIndex);

                Rectangle sourceRectOld = Game1.GetActorSource(ownerIndex);
                // Strip height is one sixth of the owner's source height; width starts as the full
                // width.
                sourceRect.Height = sourceRectOld.Height / 6;
                sourceRect.Width = sourceRectOld.Width / 1;
                switch(counter)
                {
                    case 0:
                        sourceRect = new Rectangle(sourceRectOld.X, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 1:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 2:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width*2, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 3:
                        sourceRect = new Rectangle(sourceRectOld.X, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;
                    case 4:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;
                    case 5:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width * 2, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;

                }
                // counter is folded by a single subtraction of 6, so 6–11 map to 0–5. This changes
                // the shared counter field itself.
                if (counter > 5)
                {
                    counter -= 6;
                }
                // This assignment sets the final rectangle: strip number counter from the top,
                // inset 5 pixels on each side. For a 60×120 source and counter 2, it is X+5, Y+40,
                // 50 wide and 20 tall.
                sourceRect = new Rectangle(sourceRectOld.X + 5, sourceRectOld.Y + (sourceRect.Height * counter), sourceRect.Width - 10, sourceRect.Height);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2((-sourceRectOld.Width / 2), (sourceRectOld.Width / 2), (-sourceRectOld.Height/2), (sourceRectOld.Height/2));
                // Origin at the strip's center, so it spins about its middle.
                origin = new Vector2((sourceRect.Width / 2), (sourceRect.Height / 2));
                Zvelocity = Rand.GetRandomFloat(-0.4f, 0.4f);
                // Inherits 70% of the owner's velocity plus a random push of ±6 in X and -7 to +3
                // in Y, biased upward.
                velocity = Game1.GetActorVelocity(ownerIndex);
                velocity *= 0.7f;
                velocity += Rand.GetRandomVector2(-6f, 6f, -7f, 3f);
            }
            // Gravity: 0.3 is added to Y velocity every frame.
            velocity.Y += 0.3f;
            rotation += Zvelocity;
            // Frames 21–40 each remove 11 opacity, 220 in total.
            if (currentFrame > 20)
            {
                opacity -= 11;
            }

            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Same strip slicing, gravity, spin and fade as CrateDebris, but the launch ignores the
        /// owner's motion. Each strip flies out in a random direction at a burst speed.
        /// </summary>
        public void ExplosiveCrateDebris()
        {


            if (currentFrame == 0)
            {
                texture = 3;
                subTexture = Game1.GetActorSprite(ownerIndex);

                Rectangle sourceRectOld = Game1.GetActorSource(ownerIndex);
                sourceRect.Height = sourceRectOld.Height / 6;
                sourceRect.Width = sourceRectOld.Width / 1;
                switch (counter)
                {
                    case 0:
                        sourceRect = new Rectangle(sourceRectOld.X, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 1:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 2:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width * 2, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 3:
                        sourceRect = new Rectangle(sourceRectOld.X, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;
                    case 4:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;
                    case 5:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width * 2, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;

                }
                if (counter > 5)
                {
                    counter -= 6;
                }
                sourceRect = new Rectangle(sourceRectOld.X + 5, sourceRectOld.Y + (sourceRect.Height * counter), sourceRect.Width - 10, sourceRect.Height);
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2((-sourceRectOld.Width / 2), (sourceRectOld.Width / 2), (-sourceRectOld.Height / 2), (sourceRectOld.Height / 2));
                origin = new Vector2((sourceRect.Width / 2), (sourceRect.Height / 2));
                Zvelocity = Rand.GetRandomFloat(-0.4f, 0.4f);
                // The Y range of -1 to 0.4 tilts directions upward. After normalizing, the speed
                // is 6–13 whatever the draw.
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 0.4f);
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(6f, 13f);
            }
            velocity.Y += 0.3f;
            rotation += Zvelocity;
            if (currentFrame > 20)
            {
                opacity -= 11;
            }

            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Splits the character's current frame into quarters that fly off with inherited momentum,
        /// then fall, spin, fade after frame 20 and reset after frame 40.
        /// </summary>
        public void CharacterDebris()
        {


            if (currentFrame == 0)
            {
                // CharacterGraphic() runs first because the next lines read texture, subTexture
                // and sheetIndex to find the frame's rectangle.
                CharacterGraphic();
                position = Game1.GetActorPosition(ownerIndex);

                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                sourceRect.Width = sourceRect.Width / 2;
                sourceRect.Height = sourceRect.Height / 2;
                origin = new Vector2(sourceRect.Right, sourceRect.Bottom);
                // This origin replaces the previous one, centering it on the quarter.
                origin = new Vector2((sourceRect.Width / 2), (sourceRect.Height / 2));
                Zvelocity = Rand.GetRandomFloat(-0.4f, 0.4f);
                velocity = Game1.GetActorVelocity(ownerIndex);
                velocity *= 0.7f;
                velocity += Rand.GetRandomVector2(-6f, 6f, -7f, 3f);
                // counter picks the quarter: 0 top-left, 1 top-right, 2 bottom-left, 3
                // bottom-right. Any other value keeps the top-left.
                switch (counter)
                {
                    case 0:
                        break;
                    case 1:
                        sourceRect.X += sourceRect.Width;
                        break;
                    case 2:
                        sourceRect.Y += sourceRect.Height;
                        break;
                    case 3:
                        sourceRect.X += sourceRect.Width;
                        sourceRect.Y += sourceRect.Height;
                        break;
                }
            }
            velocity.Y += 0.3f;
            rotation += Zvelocity;
            if (currentFrame > 20)
            {
                opacity -= 11;
            }

            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Short additive burst placed 40 pixels from the owner in a random direction, shrinking
        /// and reddening until Reset() at frame 7.
        /// </summary>
        public void FlakSpark()
        {

            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 56;
                DefaultSprite();
                position = Game1.GetActorPosition(ownerIndex);
                
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                velocity.Normalize();
                // velocity only supplies a random unit direction for the 40-pixel offset and is
                // then zeroed, so the burst stays where it is placed.
                position += velocity * 40;
                velocity *= 0f;
                scale *= Rand.GetRandomFloat(0.4f, 1.7f);
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
            }
            // Shrinks by 5% per frame.
            scale *= 0.95f;
            if (currentFrame == 2)
            {
                // addBlend is set only on frame 0, so from frame 2 on the burst draws without
                // additive blending.
                addBlend = false;
            }
            // From frame 4, green and blue drop 40 per frame against 12 for red, shifting the
            // burst toward red. From frame 6, opacity drops 50 per frame.
            if (currentFrame > 3)
            {
                red -= 12;
                green -= 40;
                blue -= 40;
            }

            if (currentFrame > 5)
            {
                opacity -= 50;
            }
            if (currentFrame > 6)
            {
                Reset();                
            }
        }
        /// <summary>
        /// Breaks the owner's sprite into a 3×2 grid of pieces that keep 70% of the owner's
        /// velocity plus a random push. The pieces then fall under gravity, spin, fade after frame
        /// 20 and reset after frame 40.
        /// </summary>
        public void Debris()
        {


            if (currentFrame == 0)
            {
                texture = 3;
                subTexture = Game1.GetActorSprite(ownerIndex);
                Rectangle sourceRectOld = Game1.GetActorSource(ownerIndex);
                sourceRect.Height = sourceRectOld.Height / 2;
                sourceRect.Width = sourceRectOld.Width / 3;
                // counter 0–2 picks the top row from left to right, and 3–5 picks the bottom row.
                // With a 90×60 source each piece is 30×30, so counter 4 starts at X+30, Y+30. Any
                // other counter keeps the new size at the rectangle's previous X and Y.
                switch (counter)
                {
                    case 0:
                        sourceRect = new Rectangle(sourceRectOld.X, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 1:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 2:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width * 2, sourceRectOld.Y, sourceRect.Width, sourceRect.Height);
                        break;
                    case 3:
                        sourceRect = new Rectangle(sourceRectOld.X, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;
                    case 4:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;
                    case 5:
                        sourceRect = new Rectangle(sourceRectOld.X + sourceRect.Width * 2, sourceRectOld.Y + sourceRect.Height, sourceRect.Width, sourceRect.Height);
                        break;

                }
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2((-sourceRectOld.Width / 2), (sourceRectOld.Width / 2), (-sourceRectOld.Height / 2), (sourceRectOld.Height / 2));
                origin = new Vector2((sourceRect.Width / 2), (sourceRect.Height / 2));
                Zvelocity = Rand.GetRandomFloat(-0.4f, 0.4f);
                velocity = Game1.GetActorVelocity(ownerIndex);
                velocity *= 0.7f;
                velocity += Rand.GetRandomVector2(-6f, 6f, -7f, 3f);
            }
            velocity.Y += 0.3f;
            rotation += Zvelocity;
            if (currentFrame > 20)
            {
                opacity -= 11;
            }

            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Spark that spirals in on the owner. Each frame it places itself on a circle around the
        /// owner's current position, turning 10 degrees and moving 5 pixels closer, and it resets
        /// after frame 100.
        /// </summary>
        public void Orbital1()
        {

            if (currentFrame == 0)
            {
                addBlend = true;
                origin = new Vector2(32, 32);
                sheetIndex = 24;
                position = Game1.GetActorPosition(ownerIndex);
                // A random unit direction times 500 puts the spark 500 pixels from the owner, so
                // the radius computed below comes out as 500.
                velocity = Rand.GetRandomVector2(-1, 1, -1, 1);
                velocity.Normalize();
                velocity *= 500;
                position += velocity;
                velocity *= 0;
                // Zvelocity holds the orbit angle in degrees, starting at a random 0–360. It is
                // not tied to the spawn direction, so the orbit formula below moves the spark on
                // this same call.
                Zvelocity = Rand.GetRandomInt(0,360);
                speed = 10;
                radius = (float)Math.Sqrt(((Game1.GetActorPosition(ownerIndex).X - position.X) * (Game1.GetActorPosition(ownerIndex).X - position.X) + ((Game1.GetActorPosition(ownerIndex).Y - position.Y) * (Game1.GetActorPosition(ownerIndex).Y - position.Y))));

                
            }
            scale *= 0.99f;
            // Radius starts at 500 and shrinks 5 per frame, reaching 0 on frame 99. At 10 degrees
            // per frame, one full turn takes 36 frames.
            radius -= 5;
            Zvelocity += speed;
            // Converts degrees to radians: 90 gives π/2, placing the spark at the owner's X and at
            // Y + radius.
            float angle = (float)((Zvelocity / 180f) * Math.PI);
            position.X = (float)(Game1.GetActorPosition(ownerIndex).X + (Math.Cos(angle) * radius));
            position.Y = (float)(Game1.GetActorPosition(ownerIndex).Y + (Math.Sin(angle) * radius));

            if (currentFrame > 100)
            {
                Reset();
            }
        }
        /// <summary>
        /// Additive streak at the owner's position with random rotation. Each frame X thins by 0.09
        /// and Y stretches by a shrinking step, while green and blue fade faster than red, until
        /// Reset() after frame 10.
        /// </summary>
        public void HitBlockOLD()
        {

            addBlend = true;
            if (currentFrame == 0)
            {
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(33, 128);
                sheetIndex = 21;
                opacity = 255;
                scale.Y = 1;
                scale.X = 1;
                scale.X += Rand.GetRandomFloat(-0.3f, 0.3f);
                scale.Y += Rand.GetRandomFloat(-0.3f, 0.3f);
            }                
            red -= 5;
            green -= 15;
            blue -= 15;
            scale.X -= 0.09f;
            // Y growth falls with the frame number: frame 0 adds 0.15 and frame 10 adds 0.05.
            scale.Y += (15 - ((float)currentFrame)) / 100;
            if (currentFrame > 10)
            {
                Reset();
            }
        }
        /// <summary>
        /// Half-size HitBlockOLD variant that also fades 20 opacity per frame, stretches more
        /// gently and lasts until frame 15.
        /// </summary>
        public void HitBlockMid()
        {

            addBlend = true;
            if (currentFrame == 0)
            {
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(33, 128);
                sheetIndex = 21;
                opacity = 255;
                scale.Y = 0.5f;
                scale.X = 0.5f;
                scale.X += Rand.GetRandomFloat(-0.4f, 0.15f);
                scale.Y += Rand.GetRandomFloat(-0.4f, 0.15f);
            }
            red -= 5;
            green -= 15;
            blue -= 20;
            scale.X -= 0.07f;
            // Half the HitBlockOLD stretch: frame 0 adds 0.075 and frame 15 adds 0.
            scale.Y += (15 - ((float)currentFrame)) / 200;
            opacity -= 20;
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Block flash at the owner's strike spot with normal blending. It fades in from invisible,
        /// then darkens to black before Reset() after frame 15. Whether the owner is smashed picks
        /// a larger start and a faster shrink, and WildPlusPOW enlarges the flash and speeds the
        /// shrink.
        /// </summary>
        public void HitBlock()
        {
                        
            if (currentFrame == 0)
            {
                fixBlend = false;
                addBlend = false;
                Zvelocity = 0.01f;
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                position = Game1.GetActorStrikeSpot(ownerIndex);
                // Shifts the spot by 30 times the owner's chaos vector.
                position += Game1.GetActorChaos(ownerIndex)*30;
                origin = new Vector2(33, 128);
                sheetIndex = 8;
                opacity = 0;
                // Smashed gives a base of 1 with -0.8 to +0.3 jitter per axis; otherwise the base
                // is 0.5 with -0.4 to +0.15.
                if(Game1.GetActorSmashed(ownerIndex))
                {
                    scale.Y = 1;
                    scale.X = 1;
                    scale.X += Rand.GetRandomFloat(-0.8f, 0.3f);
                    scale.Y += Rand.GetRandomFloat(-0.8f, 0.3f);
                }
                else
                {
                    scale.Y = 0.5f;
                    scale.X = 0.5f;
                    scale.X += Rand.GetRandomFloat(-0.4f, 0.15f);
                    scale.Y += Rand.GetRandomFloat(-0.4f, 0.15f);
                }
                // With a WildPlusPOW of 200, the start scale grows by 1 + 0.0015 × 200 = 1.3.
                scale *= 1+(0.0015f*Game1.GetActorWildPlusPOW(ownerIndex));
            }
            // Smashed is read every frame, so a change mid-life switches the shrink and stretch
            // rates. With a WildPlusPOW of 200, the smashed X shrink is 0.08 + 0.003 = 0.083 per
            // frame.
            if(Game1.GetActorSmashed(ownerIndex))
            {
                scale.X -= (0.08f+(0.000015f * Game1.GetActorWildPlusPOW(ownerIndex)));
                scale.Y += (15 - ((float)currentFrame)) / 100;
            }
            else
            {
                scale.X -= (0.045f + (0.000015f * Game1.GetActorWildPlusPOW(ownerIndex)));
                scale.Y += (15 - ((float)currentFrame)) / 200;
            }
            // X shrinks every frame, so it is held at zero instead of going below it.
            if (scale.X < 0)
            {
                scale.X = 0;
            }
            // Fades in by 10 per frame, and by 20 per frame from frame 10 on.
            opacity += 10;
            if (currentFrame > 9)
            {
                opacity += 10;
                red-=40;
                green-=40;
                blue-=40;
            }
            // From frame 14 the color is forced to black, whatever the earlier darkening left.
            if (currentFrame > 13)
            {
                red = 0;
                green = 0;
                blue = 0;
            }
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Same as HitBlock except it uses additive blending, sheet 21 and full opacity from the
        /// start with no opacity change. Its look changes only through scale and the ramp to black.
        /// </summary>
        public void HitBlockNotAsOld()
        {

            addBlend = true;
            if (currentFrame == 0)
            {
                Zvelocity = 0.01f;
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                position = Game1.GetActorStrikeSpot(ownerIndex);
                position += Game1.GetActorChaos(ownerIndex) * 30;
                origin = new Vector2(33, 128);
                sheetIndex = 21;
                opacity = 255;
                if (Game1.GetActorSmashed(ownerIndex))
                {
                    scale.Y = 1;
                    scale.X = 1;
                    scale.X += Rand.GetRandomFloat(-0.8f, 0.3f);
                    scale.Y += Rand.GetRandomFloat(-0.8f, 0.3f);
                }
                else
                {
                    scale.Y = 0.5f;
                    scale.X = 0.5f;
                    scale.X += Rand.GetRandomFloat(-0.4f, 0.15f);
                    scale.Y += Rand.GetRandomFloat(-0.4f, 0.15f);
                }
                scale *= 1 + (0.0015f * Game1.GetActorWildPlusPOW(ownerIndex));
            }
            if (Game1.GetActorSmashed(ownerIndex))
            {
                scale.X -= (0.08f + (0.000015f * Game1.GetActorWildPlusPOW(ownerIndex)));
                scale.Y += (15 - ((float)currentFrame)) / 100;
            }
            else
            {
                scale.X -= (0.045f + (0.000015f * Game1.GetActorWildPlusPOW(ownerIndex)));
                scale.Y += (15 - ((float)currentFrame)) / 200;
            }
            if (scale.X < 0)
            {
                scale.X = 0;
            }
            if (currentFrame > 9)
            {
                
                red -= 40;
                green -= 40;
                blue -= 40;
            }
            if (currentFrame > 13)
            {
                red = 0;
                green = 0;
                blue = 0;
            }
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Long thin additive spark that starts about five times taller than wide and stretches
        /// further each frame until Reset() after frame 10.
        /// </summary>
        public void LongSpark()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                rotation = Rand.GetRandomFloat(-3.1415f, 3.1415f);
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(32, 20);
                sheetIndex = 24;
                opacity = 255;
                scale.Y = 5;
                scale.X = 1;
                scale.X += Rand.GetRandomFloat(-0.8f, 0.3f);
                scale.Y += Rand.GetRandomFloat(-0.8f, 0.3f);
            }
            red -= 5;
            green -= 15;
            blue -= 20;
            scale.X -= 0.05f;
            // The per-frame stretch is ten times that of HitBlockOLD: 1.5 on frame 0 down to 0.5
            // on frame 10, adding 11 over its life.
            scale.Y += (15 - ((float)currentFrame))/10;
            if (currentFrame > 10)
            {
                Reset();
            }
        }
        /// <summary>
        /// Vapor trail that lines up with the owner's velocity at spawn, with its length set by
        /// speed. It then slowly widens, fades after frame 40 and resets after frame 60.
        /// </summary>
        public void VaporStream()
        {
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                sheetIndex = 19;
                addBlend = false;
                origin = new Vector2(64, 0);
                scale.X = 0.4f;
                // Angle between the velocity and straight up (0, -1), from acos(-vy / |v|): (0,
                // -10) gives 0 and (10, 0) gives π/2. acos is never negative, so the sign comes
                // from the X check below, which turns (-10, 0) into -π/2.
                rotation = (float)(Math.Acos((-1f*Game1.GetActorVelocity(ownerIndex).Y) / Math.Sqrt((Game1.GetActorVelocity(ownerIndex).X * Game1.GetActorVelocity(ownerIndex).X) + (Game1.GetActorVelocity(ownerIndex).Y * Game1.GetActorVelocity(ownerIndex).Y))));
                if(Game1.GetActorVelocity(ownerIndex).X<0)
                {
                    rotation *= -1f;
                }
                // Length is speed divided by 10: a speed of 30 gives a scale.Y of 3.
                scale.Y = (float)Math.Sqrt((Game1.GetActorVelocity(ownerIndex).X * Game1.GetActorVelocity(ownerIndex).X) + (Game1.GetActorVelocity(ownerIndex).Y * Game1.GetActorVelocity(ownerIndex).Y))/10f;
            }
            if (currentFrame > 40)
            {
                
                opacity -= 12;
            }
            scale.X += 0.008f;
            
           
            if (currentFrame > 60)
            {
                Reset();
            }
        }
        /// <summary>
        /// Additive streak from a fixed position rather than the owner, aimed in a random
        /// direction. It grows 6% per frame as red and green drain, until Reset() after frame 50.
        /// </summary>
        public void CosmicSpark()
        {
            if (currentFrame == 0)
            {
                addBlend = true;
                velocity.Y = Rand.GetRandomFloat(-1f, 1f);
                velocity.X = Rand.GetRandomFloat(-1f, 1f);
                velocity.Normalize();
                // Same up-referenced angle formula as VaporStream, here applied to a random unit
                // direction.
                rotation = (float)(Math.Acos((-1f * velocity.Y) / Math.Sqrt((velocity.X * velocity.X) + (velocity.Y * velocity.Y))));
                if (velocity.X < 0)
                {
                    rotation *= -1f;
                }
                position = new Vector2(533, 335);
                origin = new Vector2(32, 10);
                sheetIndex = 24;
                opacity = 255;
                scale.Y = 5;
                scale.X = 1;            
                scale.X += Rand.GetRandomFloat(-0.8f, 0.3f);
                scale.Y += Rand.GetRandomFloat(-0.8f, 0.3f);
                // Randomly shrinks the starting size to one thirteenth or one tenth.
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
            // Growth compounds: after 50 frames, scale has grown about 1.06^50 ≈ 18 times and
            // velocity about 1.09^50 ≈ 74 times.
            velocity *= 1.09f;
            scale *= 1.06f;

            if (currentFrame > 50)
            {
                Reset();
            }
        }
        /// <summary>
        /// Additive streak at a fixed position on texture 1. It fades in over the first 20 frames
        /// while it stretches, faster in Y than in X, until Reset() after frame 30.
        /// </summary>
        public void GroundSpeed()
        {

            if (currentFrame == 0)
            {
                opacity = 0;
                addBlend = true;
                red = 200;
                green = 255;
                blue = 255;
                position = new Vector2(532, 455);
                texture = 1;
                sheetIndex = 14;
                origin = new Vector2(551, 65);
                scale.Y = 0.3f;
                scale.X = 0.5f;                
            }
            if (currentFrame < 20)
            {
                opacity += 13;
            }
            // Per-frame growth is 18% in Y and 10% in X. After 31 frames, Y is about 0.3 × 169 ≈
            // 51 and X about 0.5 × 19 ≈ 9.6.
            scale.Y *= 1.18f;
            scale.X *= 1.1f;
            if (currentFrame > 30)
            {
                Reset();
            }

        }


    }

}
