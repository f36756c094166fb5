/*
 * Per-frame update routines for hit particles and title-screen effects, each a method on the
 * partial HitSparks class that reads currentFrame to decide its stage. On frame 0 a routine
 * typically places the spark at or near the owning actor through Game1 lookups keyed by
 * ownerIndex, and picks its sprite, origin, colour and blend mode. Later calls grow, fade, spin,
 * drift or tint it, and most routines call Reset once currentFrame passes a limit. The fields they
 * change (position, velocity, scale, opacity, the colour bytes, rotation, Zvelocity) belong to the
 * spark, so each routine builds on values left by its own earlier calls. ContrailEmitter spawns
 * further sparks through Game1.GetNewSpark, and the title routines follow Game1.titleLogoPos and
 * Menu.type so the logo and its flashes move together.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

//PARTICLES THAT ARE USED ON HIT

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Draws sparks in toward a point near the owning actor. Frame 0 drops the spark up to 150
        /// pixels off that point on each axis and aims it. Every call then halves the remaining gap
        /// while the sprite shrinks and red and green climb, and the spark resets after frame 25.
        /// </summary>
        public void ChargeSpark1()
        {
            addBlend = true;
            sheetIndex = 51;
            origin = new Vector2(8, 8);
            // tempVector stays zero for any action other than 14, 18, 37 or 40, so the spark then
            // homes on the actor's own position.
            Vector2 tempVector = new Vector2();
            switch (Game1.GetActorAction(ownerIndex)) //so if the player is charging at one of these moves (because everyone shares this code)
            {           //there would be a correct magnetizing spot
                case 14: tempVector = new Vector2(-37, 3); break; //FIST POSITION THAT WAY SPARK IS AT FIST
                case 18: tempVector = new Vector2(40, 0); break;
                case 37: tempVector = new Vector2(-15, 40); break;
                case 40: tempVector = new Vector2(-6, -66); break;
            }
            if (currentFrame == 0) //depending on which one the actor is using, magnetize toward the proper location
            {
                opacity = 255;
                position = Game1.GetActorPosition(ownerIndex) - tempVector;
                position.X += Rand.GetRandomFloat(-150, 150);
                position.Y += Rand.GetRandomFloat(-150, 150);
                Vector2 tempDist = new Vector2();
                tempDist = Game1.GetActorPosition(ownerIndex) - tempVector - position;
                // The aim uses the unmirrored offset because mirroring happens further down. Acos
                // of the Y part over the distance gives 0 when the target is straight below
                // (screen Y grows downward) and π when it is straight above. The sign of X does
                // not change it, so sparks 100 pixels left and 100 pixels right of the target get
                // the same rotation.
                rotation = (float)Math.Acos(tempDist.Y / Math.Sqrt((tempDist.X * tempDist.X +
                    tempDist.Y * tempDist.Y)));
            }
            // A left-facing actor mirrors tempVector before the slide and scale below.
            if (Game1.GetActorFacing(ownerIndex) == true)//if facing left then mirror the xy position
            {
                tempVector.X *= -1;
            }
            // Halving the gap each call, frame 0 included, closes in fast: a spark 120 pixels off
            // is 60 away after the first call, 30 after the second and under 1 after seven, long
            // before the frame-25 reset.
            position += (Game1.GetActorPosition(ownerIndex) - tempVector - position) / 2;//slide and scale down
            // Scale falls by 0.12 per frame from 2.5, so it is 1.3 at frame 10 and 0.1 at frame
            // 20. Frame 0 alone is doubled to 5 below, which makes the spawn frame much larger
            // than the rest.
            scale.X = 2.5f - (currentFrame * .12f);
            scale.Y = 2.5f - (currentFrame * .12f);
            if (currentFrame == 0)
            {
                scale *= 2;
            }
            // Red and green rise together by 6 per frame from 100, reaching 250 at frame 25. Blue
            // is not set here, so it keeps whatever value the spark already held.
            green = (byte)(100 + (currentFrame * 6));
            red = (byte)(100 + (currentFrame * 6));
            if (currentFrame > 25)
                Reset();
        }

        /// <summary>
        /// Expands from where the owner stood on frame 0. Scale grows linearly to 1.16 at frame 23,
        /// then creeps up by 0.01 per call. Opacity falls from 255 by 7 per frame, down to 10 on
        /// the reset frame 35.
        /// </summary>
        public void BurstWave()
        {
            addBlend = true;
            sheetIndex = 4;
            origin = new Vector2(82, 82);
            if (currentFrame == 0)
                position = Game1.GetActorPosition(ownerIndex);
            if (currentFrame < 24)
            {
                scale.X = .01f + (currentFrame * .05f);
                scale.Y = .01f + (currentFrame * .05f);
            }
            else
            {
                scale.X += .01f;
                scale.Y += .01f;
            }
            opacity = (byte)(255 - (currentFrame * 7));
            if (currentFrame > 34)
                Reset();
        }

        public void BlastDust2() //TWO TIMES THE SIZE
        {
            sheetIndex = 7;
            origin = new Vector2(36, 72);
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                // Facing is captured once on frame 0, so a later turn by the owner does not flip
                // the dust. Facing left puts it 40 pixels left of the owner; otherwise,
                // subtracting -40 puts it 40 pixels right.
                if (Game1.GetActorFacing(ownerIndex) == true)
                    facingLeft = true;
                else
                    facingLeft = false;
                if (facingLeft == true)
                    position.X += -40;
                else
                    position.X -= -40;
            }
            // Scale climbs 0.06 per frame from 0.6 to 0.96 at frame 6, then grows 0.02 per call
            // while fading.
            if (currentFrame < 7)
            {
                scale.X = .6f + (currentFrame * .06f);
                scale.Y = .6f + (currentFrame * .06f);
            }
            else
            {
                scale.X += .02f;
                scale.Y += .02f;
                // From frame 7 through the reset frame 41, opacity drops by 7 thirty-five times,
                // 245 in all. Opacity is not set in this routine, so it needs a starting value of
                // at least 245 to reach the reset without going below zero.
                opacity -= 7;
            }
            if (currentFrame > 40)
                Reset();
        }

        /// <summary>
        /// A six-frame flash 40 pixels below the owner's spawn-time position. Scale grows from 3 by
        /// 0.09 per frame, and opacity steps 255, 205, 155, 105, 55, 5 over frames 0 to 5 before
        /// the reset.
        /// </summary>
        public void BlurFlash1()
        {
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 40;
                origin = new Vector2(53, 53);
            }
            // addBlend is not set here, so the blend mode is whatever the spark already held.
            // BlurFlash2 differs by forcing additive blending.
            sheetIndex = 2;
            scale.X = 3 + (currentFrame * 0.09f);
            scale.Y = 3 + (currentFrame * 0.09f);
            opacity = (byte)(255 - (currentFrame * 50));
            if (currentFrame > 5)
                Reset();
        }

        public void DarkFlash() //same as blurflash1 except dark
        {
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 40;
                origin = new Vector2(53, 53);
                // Switching to normal blending and zeroing all three colour channels on frame 0
                // turns the same growth-and-fade into a black blot. These fields are not touched
                // again, so they hold for the whole flash.
                addBlend = false;
                sheetIndex = 8;
                red = 0;
                green = 0;
                blue = 0;
            }
            scale.X = 3 + (currentFrame * 0.09f);
            scale.Y = 3 + (currentFrame * 0.09f);
            opacity = (byte)(255 - (currentFrame * 50));
            if (currentFrame > 5)
                Reset();
        }

        public void BlurFlash2() //same as blur flash 1 except blend
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 30;
                origin = new Vector2(53, 53);
            }
            sheetIndex = 2;
            // Starts at scale 4 instead of 3 and sits 30 rather than 40 pixels below the owner,
            // with the same 0.09 growth and 50-per-frame fade.
            scale.X = 4 + (currentFrame * 0.09f);
            scale.Y = 4 + (currentFrame * 0.09f);
            opacity = (byte)(255 - (currentFrame * 50));
            if (currentFrame > 5)
                Reset();
        }

        /// <summary>
        /// Spins a sprite from a random starting angle between 0 and π, turning 0.2 radians back
        /// each call. It loses 20 opacity per call over frames 0 to 11, 240 in all, then resets. It
        /// copies the owner's velocity on frame 0, so it starts out with the owner's momentum.
        /// </summary>
        public void Buzzsaw()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                rotation = Rand.GetRandomFloat(0, 3.1415f);
                position = Game1.GetActorPosition(ownerIndex);
                sheetIndex = 45;
                // Centring the origin on the sprite's source rectangle (integer halves of its
                // width and height, from sheet 0 of the current texture) makes rotation and scale
                // pivot about the sprite's middle. StandardSprite wraps this same lookup.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Height / 2);
                scale.X = 0.9f;
                scale.Y = 0.9f;
                velocity = Game1.GetActorVelocity(ownerIndex);
            }
            rotation -= 0.2f;
            opacity -= 20;
            if (currentFrame > 10)
            {
                Reset();
            }
        }

        public void RockDebris2() //two times the size
        {
            if (currentFrame == 0)
            {
                // The roll picks one of four rock sprites, 10 to 13. A result outside 0 to 3 would
                // leave sheetIndex as it was.
                int tempInt = Rand.GetRandomInt(0, 4);
                if (tempInt == 0)
                    sheetIndex = 10;
                else if (tempInt == 1)
                    sheetIndex = 11;
                else if (tempInt == 2)
                    sheetIndex = 12;
                else if (tempInt == 3)
                    sheetIndex = 13;
                opacity = 255;
                // Zvelocity serves here as a spin rate: each call adds it to rotation, up to 0.05
                // radians either way.
                Zvelocity = Rand.GetRandomFloat(-.05f, .05f);
                // The same random amount is taken off all three channels, so each rock gets a
                // darker shade without a change of hue. The byte subtraction expects the channels
                // to start at least that high.
                tempInt = Rand.GetRandomInt(0, 100);
                red -= (byte)tempInt;
                green -= (byte)tempInt;
                blue -= (byte)tempInt;
                addBlend = false;
                rotation = Rand.GetRandomFloat(0, 3.1415f);
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 80;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Height / 2);
                // Each axis gets its own factor from 0.7 to 2, then both are scaled by 0.4 and by
                // one shared factor from 1 to 2. Each axis therefore ends between 0.28 and 1.6, so
                // rocks differ in both size and proportions.
                scale.X = Rand.GetRandomFloat(.7f, 2);
                scale.Y = Rand.GetRandomFloat(.7f, 2);
                scale *= 0.4f;
                scale *= Rand.GetRandomFloat(1, 2);
                // X speed is -10 to 10 and Y speed -15 to -5, which is upward on screen since Y
                // grows downward.
                velocity = Rand.GetRandomVector2(-10, 10, -15, -5);
            }
            rotation += Zvelocity;
            // Gravity of 0.3 and then drag of 0.95 apply each call. A rock launched at -10 is at
            // about -9.2 after one call and crosses zero after about 20 calls. It settles toward a
            // falling speed of 5.7, where the 0.3 added and the 5% removed balance out.
            velocity.Y += .3f;
            velocity *= .95f;
            // Frames 41 to 61 fade and darken the rock. Twenty-one steps of 12 take a fresh 255
            // opacity down to 3 on the reset frame, and each colour channel loses a further 105.
            if (currentFrame > 40)
            {
                opacity -= 12;
                red -= 5;
                green -= 5;
                blue -= 5;
            }
            if (currentFrame > 60)
            {
                Reset();
            }
        }

        public void RockDebris() //same effect as on enemies attack
        {
            if (currentFrame == 0)
            {
                int tempInt = Rand.GetRandomInt(0, 4);
                if (tempInt == 0)
                    sheetIndex = 3;
                else if (tempInt == 1)
                    sheetIndex = 4;
                else if (tempInt == 2)
                    sheetIndex = 5;
                else if (tempInt == 3)
                    sheetIndex = 6;
                opacity = 255;
                Zvelocity = Rand.GetRandomFloat(-.05f, .05f);
                tempInt = Rand.GetRandomInt(0, 100);
                red -= (byte)tempInt;
                green -= (byte)tempInt;
                blue -= (byte)tempInt;
                addBlend = false;
                rotation = Rand.GetRandomFloat(0, 3.1415f);
                position = Game1.GetActorPosition(ownerIndex) ;
                // Otherwise this matches RockDebris2, but with sprites 3 to 6. X comes from the
                // owner's position, while Y is set 20 pixels above the bottom of the owner's hit
                // box instead of 80 below its position.
                position.Y = Game1.GetActorHitBox(ownerIndex).Bottom - 20;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Height / 2);
                scale.X = Rand.GetRandomFloat(.7f, 2);
                scale.Y = Rand.GetRandomFloat(.7f, 2);
                scale *= 0.4f;
                scale *= Rand.GetRandomFloat(1, 2);
                velocity = Rand.GetRandomVector2(-10, 10, -15, -5);
            }
            rotation += Zvelocity;
            velocity.Y += .3f;
            velocity *= .95f;
            if (currentFrame > 40)
            {
                opacity -= 12;
                red -= 5;
                green -= 5;
                blue -= 5;
            }
            if (currentFrame > 60)
            {
                Reset();
            }
        }

        public void FiddlerShock()
        {
            if (currentFrame == 0)
            {
                // Starts invisible at full white with normal blending. Opacity climbs 30 per call
                // over frames 3 to 9, 210 in all, so the shape fades in while it stretches.
                opacity = 0;
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                fixBlend = false;
                // The random tilt of up to 0.6 radians either way is added to the rotation the
                // spark already holds rather than replacing it.
                rotation += Rand.GetRandomFloat(-0.6f, 0.6f);
                sheetIndex = 66;
                position = Game1.GetActorPosition(ownerIndex);
                position.Y += 10;
                // The origin is centred horizontally but pinned at row 316 of the sprite, so
                // vertical scaling stretches and squeezes about that fixed row rather than the
                // middle.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Width / 2, 316);
                scale.X = 2.8f;
                scale.Y = 0.35f;
            }
            if (currentFrame > 2 && currentFrame < 10)
                opacity += 30;
            // Width shrinks by 10% every call while height grows 12% per call up to frame 9.
            // Starting from 2.8 by 0.35, the scales reach about 0.98 wide and 1.09 tall by frame
            // 9. After that, height shrinks 5% per call.
            scale.X *= 0.9f;
            if (currentFrame < 10)
                scale.Y *= 1.12f;
            else
            {
                scale.Y *= 0.95f;
                // From frame 10, Deplete is applied to red, green and blue with steps 20, 25 and
                // 30, blue getting the largest, and to opacity with 20. The routine resets after
                // frame 20.
                red = Deplete(red, 20);
                green = Deplete(green, 25);
                blue = Deplete(blue, 30);
                opacity = Deplete(opacity, 20);
            }
            if (currentFrame > 20)
                Reset();
        }

        public void GlowySpark()
        {
            if (currentFrame == 0) //any spark that follows from contrail glow, does the above code in this index, so this didnt crash
            {
                sheetIndex = 2;
                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53, 53);
                // Launch speed is -10 to 10 sideways and -10 to 5 vertically. Scale starts at 1 by
                // 2, times a shared factor from 0.9 to 1.2.
                velocity = Rand.GetRandomVector2(-10, 10, -10, 5);
                scale.X = 1f;
                scale.Y = 2f;
                scale *= Rand.GetRandomFloat(0.9f, 1.2f);
                opacity = 255;
            }
            // For frames 0 to 19 only the height shrinks, by 1.0 in all, so with a factor of 1 the
            // spark goes from 1 by 2 to 1 by 1. From frame 20, both axes shrink 0.03 and opacity
            // drops 4 per call.
            if (currentFrame < 20)
                scale.Y -= 0.05f;
            else
            {
                opacity -= 4;
                scale.X -= 0.03f;
                scale.Y -= 0.03f;
            }
            if (currentFrame > 30)
            {
                // After frame 30 it falls under the same 0.3 gravity and 0.95 drag as the rock
                // debris.
                velocity.Y += .3f;
                velocity *= .95f;
            }
            if (currentFrame > 60)
                Reset();
            // Turns the sprite to face its motion. Acos of minus the Y speed over the speed gives
            // 0 for straight up and π for straight down, and the sign flip for leftward motion
            // covers the other half. Velocity (3, -4) gives about 0.64 radians and (-3, -4) about
            // -0.64. This runs every call, so the angle follows the arc as gravity bends it.
            rotation = (float)(Math.Acos((-1f * velocity.Y) / Math.Sqrt(
                (velocity.X * velocity.X + velocity.Y * velocity.Y))));
            if (velocity.X < 0)
                rotation *= -1;
        }

        private void StandardSprite()//have sheet already defined
        {
            // The origin becomes the integer half-width and half-height of the current
            // sheetIndex's rectangle in sheet 0 of the current texture, so a 15-by-9 rectangle
            // gives (7, 4). Callers change sheetIndex or texture first, as ContrailEmitter and
            // CyboMuzzle do.
            origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                        sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                        sheetIndex).Height / 2);
        }

        public void ContrailGlow() //for the buster arm
        {
            // Only frame 0 does anything. It sets up the same launch, scale and opacity as
            // GlowySpark, but with sprite 8 and without touching addBlend; this routine never
            // moves, fades or resets the spark itself.
            if (currentFrame == 0)
            {
                sheetIndex = 8;
                position = Game1.GetActorPosition(ownerIndex);
                origin = new Vector2(53, 53);
                velocity = Rand.GetRandomVector2(-10, 10, -10, 5);
                scale.X = 1f;
                scale.Y = 2f;
                scale *= Rand.GetRandomFloat(0.9f, 1.2f)  ;
                opacity = 255;
            }
        }

        public void ContrailEmitter()
        {
            addBlend = true;
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                velocity = Rand.GetRandomVector2(-15, 15, -15, 5);
                sheetIndex = 8;
                StandardSprite();
                scale.X = 1f;
                scale.Y = 1f;
                opacity = 255;
                // Jumps currentFrame ahead by three times a random number from 3 upward. This
                // shortens the emitter's life by a random amount while keeping the count on a
                // multiple of 3, so the spawn check below fires at once. A roll of 5 puts it at
                // frame 15, and it then spawns whenever the count is a multiple of 3 until it
                // passes 50.
                currentFrame += Rand.GetRandomInt(3, 12) * 3;
                // Opacity ends setup at 0, so the emitter itself starts unseen and its trail comes
                // from the sparks it spawns.
                opacity = 0;
            }

            if (currentFrame > 50)
            {
                // The reset returns at once, so on its last call the emitter spawns nothing and
                // leaves its scale and opacity unchanged.
                Reset();
                return;
            }
            if (currentFrame % 3 == 0)
                Game1.GetNewSpark(126, index, true, counter);
            if (currentFrame > 25)
            {
                velocity.Y += .3f;
                velocity *= .95f;
            }
            // Opacity goes through Deplete by 4 per call, and scale shrinks 0.03 per call from 1.
            opacity = Deplete(opacity, 4);
            scale.X -= 0.03f;
            scale.Y -= 0.03f;
        }

        public void ChooseBar()
        {
            addBlend = false;
            if (currentFrame == 0)
            {
                // Starts at X -750 and moves 100 right on every call, including frame 0. It is at
                // -650 after the first call and lands on 350 after the eleventh, where the clamp
                // holds it. It never resets itself, and it uses whatever texture and sheetIndex
                // the spark already has.
                position = new Vector2(-750, 33);
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
            }
            position.X += 100;
            if (position.X > 350)
                position.X = 350;
        }

        public void TitleSparkle()
        {
            // Sets texture 0, sprite 108 and additive blending on frame 0. It then fades by 60 per
            // call from frame 3 and resets after frame 6.
            if (currentFrame == 0)
            {
                texture = 0;
                subTexture = 0;
                sheetIndex = 108;
                DefaultSprite();
                addBlend = true;
            }
            if (currentFrame > 2)
            {
                opacity -= 60;
            }
            if (currentFrame > 6)
            {
                Reset();
            }
        }

        public void TitleLogo()
        {
            addBlend = false;
            if (currentFrame == 0)
            {
                texture = 2;
                sheetIndex = 5;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                position = Game1.titleLogoPos;
            }
            // Menu.type picks where the logo heads. Types 1, 2 and 6 move it left by 27% of the
            // game width, types 3, 4 and 5 by the whole width, and any other type sends it back to
            // titleLogoPos itself.
            if (Menu.type == 1 || Menu.type == 2 || Menu.type == 6)
                offset = new Vector2(-Game1.gameWidth * .27f, 0);
            else if (Menu.type == 3 || Menu.type == 4 || Menu.type == 5)
                offset = new Vector2(-Game1.gameWidth, 0);
            else
                offset = new Vector2(0, 0);
            // Each call covers 29% of the remaining gap, leaving 71%, so about 18% remains after 5
            // calls and about 3% after 10. With a game width of 1000, a switch to type 1 moves the
            // logo about 221 of its 270 pixels in 5 calls.
            position += (Game1.titleLogoPos - position + offset) * .29f;
            // A negative currentFrame from -99 to -1 pushes the logo 120 pixels left on each call,
            // on top of the easing. Once the count lies between -49 and -1, the logo is also
            // Reset.
            if (currentFrame < 0 && currentFrame>-100)
                position.X -= 120;
            if(currentFrame >-50 && currentFrame<0)
            {
                Reset();
            }
        }

        public void TitleAFlash()
        {
            addBlend = true;
            // This and the seven flashes after it share one pattern. Opacity drops 15 before the
            // frame-0 set to 255, so it is 255 on frame 0, 240 on frame 1 and 30 on frame 15, and
            // the spark resets on frame 16. offset and flashFixer are not set in these routines,
            // so they hold whatever the spark was given.
            opacity -= 15;
            if (currentFrame == 0)
            {
                position = new Vector2(352, 262) + offset + Game1.titleLogoPos;
                texture = 2;
                sheetIndex = 7;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            // Position is rebuilt rather than accumulated, so a change to Game1.titleLogoPos,
            // offset or flashFixer shows up on the same call. It also replaces the frame-0
            // position set above on that same call.
            position = new Vector2(352, 262) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleCFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern as TitleAFlash, placed 149 pixels right of and 40 above the A
                // point, with sprite 8.
                position = new Vector2(501, 222) + offset + Game1.titleLogoPos;
                sheetIndex = 8;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(501, 222) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleEFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern, at (604, 221) from the logo position with sprite 10.
                position = new Vector2(604, 221) + offset + Game1.titleLogoPos;
                sheetIndex = 10;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(604, 221) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleSFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern, at (703, 222) from the logo position with sprite 13.
                position = new Vector2(703, 222) + offset + Game1.titleLogoPos;
                sheetIndex = 13;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(703, 222) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleWFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern, at (426, 340) from the logo position with sprite 14.
                position = new Vector2(426, 340) + offset + Game1.titleLogoPos;
                sheetIndex = 14;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(426, 340) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleIFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern, at (555, 302) from the logo position with sprite 11.
                position = new Vector2(555, 302) + offset + Game1.titleLogoPos;
                sheetIndex = 11;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(555, 302) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleLFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern, at (614, 302) from the logo position with sprite 12.
                position = new Vector2(614, 302) + offset + Game1.titleLogoPos;
                sheetIndex = 12;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(614, 302) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void TitleDFlash()
        {
            addBlend = true;
            opacity -= 15;
            if (currentFrame == 0)
            {
                // Same pattern, at (719, 302) from the logo position with sprite 9.
                position = new Vector2(719, 302) + offset + Game1.titleLogoPos;
                sheetIndex = 9;
                texture = 2;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                sheetIndex).Height / 2);
                opacity = 255;
            }
            position = new Vector2(719, 302) + offset + Game1.titleLogoPos + flashFixer;
            if (currentFrame > 15)
            {
                Reset();
            }
        }

        public void BulletDust()
        {
            if (currentFrame == 0)
            {
                addBlend = false;
                // Starts pale yellow (254, 255, 190) with normal blending, 40 pixels below the
                // owner and shifted up to 3 pixels sideways. The origin (97.5, 0) sits on the
                // sprite's top edge, so rotation swings the sprite about that edge.
                red = 254;
                green = 255;
                blue = 190;
                sheetIndex = 15;
                origin = new Vector2(97.5f, 0);
                position = Game1.GetActorPosition(ownerIndex);
                position.X += Rand.GetRandomFloat(-3, 3);
                position.Y += 40;
                rotation = 3.1415f;
                scale.X = 0.25f;
                scale.Y = 0.15f;
                velocity.Y = -1;
                // Each axis gets its own 0.8 to 1.2 factor and then a shared 1.2 to 1.6 factor.
                // The base 0.25 by 0.15 therefore ends between 0.24 and 0.48 wide and between
                // 0.144 and 0.288 tall.
                scale.X *= Rand.GetRandomFloat(0.8f, 1.2f);
                scale.Y *= Rand.GetRandomFloat(0.8f, 1.2f);
                scale *= Rand.GetRandomFloat(1.2f, 1.6f);
                switch (Game1.GetActorCollideSide(ownerIndex))//this allows it to angle towards where it hit the target
                {
                    // Sides 3, 6, 9 and 12 give quarter-circle steps of π/4: side 3 gives 0.785, 6
                    // gives 1.571 and 9 gives 2.356. Side 12 gives 3.1415, the same as the default
                    // set above, which any other side also keeps.
                    case 3: rotation = 0.785375f; break;
                    case 6: rotation = 1.570750f; break;
                    case 9: rotation = 2.356125f; break;
                    case 12: rotation = 3.1415f; break;
                }
            }
            if (currentFrame > 10)
                opacity -= 25;
            // Over the 22 calls from frame 0 to the reset on frame 21, the colour sinks from (254,
            // 255, 190) to (78, 35, 58). Meanwhile width shrinks to about a quarter (×0.94 each
            // call) and height grows about 1.5 times (×1.02 each call), stretching the dust into a
            // streak.
            red -= 8;
            green -= 10;
            blue -= 6;
            scale.X *= .94f;
            scale.Y *= 1.02f;
            if (currentFrame > 20)
                Reset();
        }

        public void ShellCasing()
        {
            if (currentFrame == 0)
            {
                sheetIndex = 43;
                position = Game1.GetActorPosition(ownerIndex);
                // A left-facing owner throws the casing right and a right-facing one throws it
                // left, at 3 to 4 pixels per call. For actor type 49, the casing starts 80 pixels
                // toward the facing side and 20 up; for every other type it starts 32 pixels below
                // the owner.
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    velocity.X = Rand.GetRandomFloat(3, 4);
                    if (Game1.GetActorType(ownerIndex) == 49)
                    {
                        position.X -= 80;
                        position.Y -= 20;
                    }
                    else
                        position.Y += 32;
                }
                else
                {
                    velocity.X = -Rand.GetRandomFloat(3, 4);
                    if (Game1.GetActorType(ownerIndex) == 49)
                    {
                        position.X += 80;
                        position.Y -= 20;
                    }
                    else
                        position.Y += 32;
                }
                // Vertical launch speed comes from the range -2 to -4, which is upward on screen.
                velocity.Y = Rand.GetRandomFloat(-2, -4);
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(
                    sheetIndex).Height / 2);
                // Action 249 discards the offsets above and drops the casing at the owner's exact
                // position.
                if (Game1.GetActorAction(ownerIndex) == 249)
                {
                    position.X = Game1.GetActorPosition(ownerIndex).X; //so as they step the casings are released right next to actor
                    position.Y = Game1.GetActorPosition(ownerIndex).Y;
                }
            }
            // Fades 20 per call over frames 31 to 41, 220 in all, and resets on frame 41.
            if (currentFrame > 30)
                opacity -= 20;
            // Gravity here is 0.5 per call with no drag, plus a steady 0.15 radian spin. A casing
            // launched at -3 has zero vertical speed after 6 calls.
            velocity.Y += 0.5f;//not as light
            rotation += 0.15f;
            if (currentFrame > 40)
                Reset();
        }

        public void CyboMuzzle()
        {
            if (currentFrame == 0)
            {
                // Zvelocity holds a variant number here rather than a spin rate. The roll picks
                // one of four first sprites, 34 to 37, and frame 2 switches to the matching one of
                // 38 to 41.
                Zvelocity = (byte)Rand.GetRandomInt(0, 4);
                sheetIndex = 34 + (int)Zvelocity;
                StandardSprite();
                position = Game1.GetActorPosition(ownerIndex);
                // Subtracting the owner's velocity backs the flash off by one step of the owner's
                // movement.
                position -= Game1.GetActorVelocity(ownerIndex) ;
                if (Game1.GetActorFacing(ownerIndex) == true)
                {
                    facingLeft = true;
                    // The owner's animation frame modulo 4 picks one of four offsets, mirrored in
                    // X by facing, and then 56 more pixels outward and 15 up are added. Facing
                    // right on frame 5 gives +123 X and -86 Y from the backed-off position.
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 0)
                    {
                        position.X -= 136;
                        position.Y -= 61;
                    }
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 1)
                    {
                        position.X -= 67;
                        position.Y -= 71;
                    }
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 2)
                    {
                        position.X -= 136;
                        position.Y -= 20;
                    }
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 3)
                    {
                        position.X -= 60;
                        position.Y -= 26;
                    }
                    position.X -= 56;
                }
                else
                {
                    facingLeft = false;
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 0)
                    {
                        position.X += 136;
                        position.Y -= 61;
                    }
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 1)
                    {
                        position.X += 67;
                        position.Y -= 71;
                    }
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 2)
                    {
                        position.X += 136;
                        position.Y -= 20;
                    }
                    if (Game1.GetActorFrame(ownerIndex) % 4 == 3)
                    {
                        position.X += 60;
                        position.Y -= 26;
                    }
                    position.X += 56;
                }
                position.Y -= 15;
                addBlend = true;
                scale *= 1;
                scale.X *= Rand.GetRandomFloat(0.85f, 1.15f);
                scale.Y *= Rand.GetRandomFloat(0.85f, 1.15f);
            }
            if (currentFrame == 1)
            {
                addBlend = false; //switches to glow then back at frame 3
            }
            if (currentFrame == 2)
            {
                sheetIndex = 38 + (int)Zvelocity;
            }
            // Frames 3 and 4 take 1 off red and 20 off green and grow the scale by 1%. The reset
            // comes on frame 4, so the whole flash lasts five calls.
            if (currentFrame > 2)
            {
                red--;
                green -= 20;
                scale *= 1.01f; //goes to nothing anyway
            }
            if (currentFrame > 3)
            {
                Reset();
            }
        }
    }
}
