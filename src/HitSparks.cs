/*
 * Drives short-lived sprite effects: each instance carries one effect's sprite choice, transform,
 * colour and timing, and each spark-action method is the per-tick update for one kind of effect.
 * The methods branch on currentFrame: at 0 they seed position, sprite index, origin, scale and
 * colour from the owning actor (queried through Game1 by ownerIndex) and from Rand, and on every
 * call they step velocity, scale, colour and opacity. None of them advances currentFrame; each one
 * calls Reset once currentFrame passes its own cutoff. The two sprite sheets are static, so
 * LoadTextures fills them once for every instance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SpriteSheetRuntime;

namespace Aces_Wild_Proto
{
    partial class HitSparks
    {
        /// <summary>
        /// Second index passed to Game1.GetGraphicsSheet by the afterimage effects; the other
        /// effects pass 0 instead.
        /// </summary>
        public int subTexture;
        public int counter;
        public int index;
        public int ownerIndex; //which actor index this is following
        public float radius;
        public float speed;
        /// <summary>
        /// Only StrikeSparkNEO uses this: a per-call multiplier on velocity, drawn once in
        /// 0.93..0.96.
        /// </summary>
        public float Zvelocity;
        public Vector2 velocity;
        /// <summary>
        /// Effects use this differently: the title effects ease toward it, KOSparkle re-spawns
        /// around it, and ShadowBall stores a random unit vector in it.
        /// </summary>
        public Vector2 originalPosition;
        public bool addBlend;
        public Vector2 origin;
        public Vector2 scale;
        public static Vector2 offset;
        public Color color;
        /// <summary>
        /// Colour channels and opacity are bytes, so every per-call step below works within 0..255.
        /// </summary>
        public byte red;
        public byte green;
        public byte blue;
        public byte opacity;
        public int sparkType;
        public int timer;
        public int currentFrame;
        public string text = "";
        public Rectangle sourceRect;
        /// <summary>
        /// The constructor sets this to 0, so the initializer's 18 is never seen by a constructed
        /// spark. Effects then choose a sprite by assigning it at frame 0.
        /// </summary>
        public int sheetIndex = 18;
        /// <summary>
        /// First index for Game1.GetGraphicsSheet. The spark effects use 1, the title effects 2,
        /// and the afterimage effects 0.
        /// </summary>
        public int texture = 1;
        public bool alive;
        public float rotation;
        public Vector2 position;
        public bool facingLeft;
        /// <summary>
        /// True by default; DodgeSparkle is the only effect here that clears it.
        /// </summary>
        public bool fixBlend = true;
        public int frameCount = 16;
        /// <summary>
        /// Static, so both sheets are shared by all sparks; they stay unset until LoadTextures
        /// runs.
        /// </summary>
        public static SpriteSheet sparksheet;
        public static SpriteSheet menusheet;
        #region Initialize, Load, Update, and Draw
        /// <summary>
        /// Starts inactive (alive false), fully white and opaque at unit scale, with currentFrame
        /// 0, so the first action call takes each effect's spawn branch. sheetIndex becomes 0 and
        /// texture 1.
        /// </summary>
        public HitSparks(int type ,int owner)
        {
            sheetIndex = 0;
            ownerIndex = owner;
            scale = new Vector2(1f,1f);
            red = 255;
            blue = 255;
            green = 255;
            opacity = 255;
            sparkType = type;
            currentFrame = 0;
            alive = false;
            sourceRect = new Rectangle(0,0,0,0);
            texture = 1;
        }
        /// <summary>
        /// Loads both sheets from the content pipeline. Because the fields are static, one call
        /// covers every instance; it has to run before anything reads sparksheet or menusheet.
        /// </summary>
        internal static void LoadTextures(Microsoft.Xna.Framework.Content.ContentManager content)
        {
            sparksheet = content.Load<SpriteSheet>("Sprites\\Hitsparks\\sparksheet");
            menusheet = content.Load<SpriteSheet>("Sprites\\Menu\\menusheet");
        }
        #endregion
        #region Spark Actions
        /// <summary>
        /// Creates wild uber-style flare
        /// </summary>
        public void WildFlare2()
        {
            // Spawn: copies the owner's position and velocity, then turns the velocity into a
            // heading for the sprite and a random speed.
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                addBlend = false;
                sheetIndex = 56;
                // The pivot sits 20 px below the sprite's bottom edge: a source rectangle 100 px
                // tall gives origin (35, 120), so the flare rotates about a point beneath its
                // base.
                origin = new Vector2(35, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height + 20);
                scale.X = 2f;
                scale.Y = 0.2f;
                velocity = Game1.GetActorVelocity(ownerIndex);
                int actorAction = Game1.GetActorAction(ownerIndex);
                // While the owner's action is 50, the flare starts 40 px up and 130 px to the side
                // given by its facing, with rotation set to ±1.57 (about ±π/2) before the velocity
                // check below.
                if (actorAction == 50)
                {
                    position.Y -= 40;
                    if (Game1.GetActorFacing(ownerIndex))
                    {
                        facingLeft = false;
                        rotation = 1.57f;
                        position.X -= 130;
                        // A mostly horizontal random velocity that replaces the owner's: X 1..2 or
                        // -2..-1 by facing, Y within ±0.5.
                        velocity = Rand.GetRandomVector2(2f, 1f, -.5f, .5f);
                    }
                    else
                    {
                        facingLeft = true;
                        rotation = -1.57f;
                        position.X += 130;
                        velocity = Rand.GetRandomVector2(-2f, -1f, -.5f, .5f);
                    }
                }
                // Normalizing first means the random 5..10 factor on the next lines sets the speed
                // exactly. A zero velocity from the actor stays zero and keeps the current rotation.
                if (velocity != Vector2.Zero)
                {
                    velocity.Normalize();
                    // Angle from straight up to the velocity: acos(-vy/|v|) lies in 0..π, so a
                    // velocity pointing up gives 0 and one pointing down gives π.
                    rotation = (float)Math.Acos(-1f * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
                }

                // Negating for leftward motion turns the 0..π angle into a signed one: (1, 0)
                // gives π/2 and (-1, 0) gives -π/2.
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                // The velocity is a unit vector here (unless it was zero), so this factor is the
                // speed: a roll of 7 gives 7 px per call, which then decays by 0.97 each call.
                velocity *= Rand.GetRandomFloat(5, 10);
                // Worked example: with both rolls at 0.3, scale goes from (2, 0.2) to (0.6, 0.06)
                // and then to (0.24, 0.024) after the 0.4 factor.
                scale.X *= Rand.GetRandomFloat(.2f, .5f);
                scale.Y *= Rand.GetRandomFloat(.2f, .5f);
                scale *= .4f;
            }
            velocity *= .97f;
            // The first five calls widen and lengthen the flare; after that its width shrinks 15%
            // per call.
            if (currentFrame < 5)
            {
                scale.X += .1f;
                scale.Y += .08f;
            }
            else
            {
                scale.X *= .85f;
            }
            // Assuming currentFrame rises by one per call, frames 21 through 31 take eleven steps
            // of 23, which is 253 in all. Starting from 255, opacity reaches 2 on the call that
            // resets.
            if (currentFrame > 20)
            {
                opacity -= 23;
                scale.X *= .7f;
            }
            if (currentFrame > 30)
            {
                this.Reset();
            }
            // Green and blue fall every call while red stays, so the flare shifts from white
            // toward orange and red.
            green -= 4;
            blue -= 8;
        }
        /// <summary>
        /// Creates Wild Flare
        /// </summary>
        public void WildFlare()
        {
            // Same spawn as WildFlare2 except addBlend is true, and it keeps the owner's velocity
            // as is, with no rotation derived from it.
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                addBlend = true;
                sheetIndex = 56;
                origin = new Vector2(35, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height + 20);
                scale.X = 2f;
                scale.Y = 0.2f;
                velocity = Game1.GetActorVelocity(ownerIndex);
                int actorAction = Game1.GetActorAction(ownerIndex);
                if (actorAction == 50)
                {
                    position.Y -= 40;
                    if (Game1.GetActorFacing(ownerIndex))
                    {
                        facingLeft = false;
                        rotation = 1.57f;
                        position.X -= 130;
                    }
                    else
                    {
                        facingLeft = true;
                        rotation = -1.57f;
                        position.X += 130;
                    }
                   
                }
            }
            // The action is read again on every call, not only at spawn. For as long as the owner
            // stays in action 50, the flare slides 5 px per call back toward the owner, the
            // opposite way from its 130 px spawn offset.
            int actorAction2 = Game1.GetActorAction(ownerIndex);
            if (actorAction2 == 50)
            {
                if (Game1.GetActorFacing(ownerIndex))
                {
                    position.X += 5;
                }
                else
                {
                    position.X -= 5;
                }
            }
            // Length grows steadily: from 0.2 it reaches 0.255 after the first call and about
            // 1.135 after 17 calls.
            scale.Y += .055f;
            if (currentFrame < 5)
            {
                scale.X += .1f;
            }
            else
            {
                scale.X *= .85f;
            }
            // The fade and the faster narrowing start at frame 10, and the flare resets after
            // frame 15, so it lasts 17 calls if currentFrame counts up by one.
            if (currentFrame > 9)
            {
                opacity -= 40;
                scale.X *= .7f;
            }
            if (currentFrame > 15)
            {
                this.Reset();
            }
        }
        /// <summary>
        /// Flaring guard shield for when the enemy uses a bunch of special moves against guarded hits
        /// </summary>
        public void GuardShield()
        {
            // Position is re-read on every call, so the shield follows its owner, held 50 px to
            // the side picked by the owner's facing.
            position = Game1.GetActorPosition(ownerIndex);
            if (Game1.GetActorFacing(ownerIndex))
            {
                facingLeft = true;
                position.X -= 50;
            }
            else
            {
                facingLeft = false;
                position.X += 50;
            }
            // Colour, sprite and pivot are set only once. After that, only the position and the
            // fade change.
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 30;
                origin = new Vector2(29, 56);
                red = 0;
                green = 100;
                blue = 150;
            }
            // Stays fully visible through frame 10, then loses 20 opacity per call until it resets
            // after frame 20.
            if (currentFrame > 10)
            {
                opacity -= 20;
            }
            if (currentFrame > 20)
            {
                this.Reset();
            }
        }
        /// <summary>
        /// An 'A' that comes in at the start of the title sequence. White version
        /// </summary>
        public void TitleWhiteAce()
        {
            // Uses texture 2, and sets its pivot from that sprite's own size, so the letter scales
            // and rotates about its centre.
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                texture = 2;
                sheetIndex = 1;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;

                // Starts at (2210, 338), far off to the right, with a target of (237, 332).
                position = new Vector2(2000, 93);
                originalPosition = new Vector2(31, 93);

                position += new Vector2(210, 245);
                originalPosition += new Vector2(206, 239); 
            }
            // Exponential easing: each call closes one eighth of the remaining gap. The 1973 px
            // horizontal gap becomes about 1726 after one call and about 9.5 after 40, since the
            // gap is multiplied by (7/8) each time.
            position += (originalPosition - position) / 8;
            if (currentFrame > 200)
            {
                this.Reset();
            }
        }
        /// <summary>
        /// An ninj animation that comes in at the start of the title sequence.White version
        /// </summary>
        public void TitleWhiteNinja()
        {

            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = false;
                texture = 2;
                sheetIndex = 17;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;
                // The target is chosen by the current title frame. For a title frame not listed
                // below, originalPosition keeps whatever value it already held.
                switch (Game1.GetTitleFrame())
                {
                    #region Which title frame
                    case 1:
                        originalPosition = new Vector2(793, 316);
                        break;
                    case 6:
                        originalPosition = new Vector2(686, 183);
                        break;
                    case 11:
                        originalPosition = new Vector2(679, 215);
                        break;
                    case 16:
                        originalPosition = new Vector2(728, 261);
                        break;
                    case 21:
                        originalPosition = new Vector2(595, 218);
                        break;
                    case 26:
                        originalPosition = new Vector2(786, 200);
                        break;
                    case 31:
                        originalPosition = new Vector2(616, 242);
                        break;
                    #endregion
                }
                // Adjusts the target by (-2, -34) and starts the sprite 1500 px to its left. Title
                // frame 1, for example, gives target (791, 282) and start (-709, 282).
                this.originalPosition.Y -= 34;
                originalPosition.X += -2;
                position = originalPosition;
                position.X -= 1500;
            }
            // The same one-eighth easing as TitleWhiteAce, so the sprite slides in from the left
            // and settles onto the target.
            position += (originalPosition - position) / 8;
            if (currentFrame > 180)
            {
                this.Reset();
            }
        }
        /// <summary>
        /// Super ugly rainbow lens flare
        /// </summary>
        public void LensFlare()
        {
            // Spawns at a random point from Rand.GetRandomVector2 with bounds 220..880 and
            // 100..520, using sprite 61 on texture 1 at 1.5× scale. Scale then shrinks 6% per
            // call.
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                addBlend = true;
                position = Rand.GetRandomVector2(220, 880, 100, 520);
                sheetIndex = 61;
                texture = 1;
                DefaultSprite();
                scale.Y = 1.5f;
                scale.X = 1.5f;
                opacity = 155;
            }
            scale *= .94f;
            #region Flash
            // The flash alternates opacity on the early frames. Combined with the +50 below, frame
            // 1 ends at 50, frame 2 at 205, frames 3 and 5 at 0, and frame 4 at 155.
            if (currentFrame < 6)
            {
                if (currentFrame % 2 == 1)
                {
                    opacity = 0;
                }
                else
                {
                    opacity = 155;
                }
            }
            #endregion
            if (currentFrame > 0)
            {
                #region Opacity Control
                // After frame 6, opacity, red and green each drop 20 per call, leaving blue, until
                // the reset after frame 18.
                if (currentFrame < 3)
                {
                    opacity += 50;
                }
                else if (currentFrame > 6)
                {
                    opacity -= 20;
                    red -= 20;
                    green -= 20;
                }
                #endregion
                if (currentFrame > 18)
                {
                    Reset();
                }
            }
        }
        /// <summary>
        /// Creates a shadowball that pop out of the enemy defeat sequence
        /// </summary>
        public void ShadowBall()
        {
            // Spawns somewhere within ±80 px of the owner, as a red-orange sprite centred on its
            // own pivot.
            if (currentFrame == 0)
            {
                sheetIndex = 20;
                red = 255;
                green = 40;
                blue = 0;
                addBlend = false;
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-80f, 80f, -80, 80);
                originalPosition = Rand.GetRandomVector2(-1f, 1f, -1, 1);
                originalPosition.Normalize();
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;
            }
            // Shrinks 15% per call, reaching about 3% of its size after 21 calls.
            scale *= .85f;
            // Red falls 12 per call: frames 0 through 20 take 21 steps, 252 in all, so red ends at
            // 3 when it resets. Green falls more slowly.
            red -= 12;
            green -= 2;
            if (currentFrame > 19)
            {
                Reset();
            }
        }
        /// <summary>
        /// Does the afterimage for the enemy super selection sequence
        /// </summary>
        public void NewAfterImage()
        {
            // Snapshots the owner's current pose as a fading ghost that stays where it was
            // spawned.
            if (currentFrame == 0)
            {
                position = Game1.GetActorPosition(ownerIndex);
                #region Positions
                if (Game1.GetActorFacing(ownerIndex))
                {
                    // The owner's animation offset is applied as is for one facing and mirrored in
                    // X for the other, so the ghost lines up with the drawn sprite either way.
                    position += Game1.GetActorAnimationOffset(ownerIndex);
                }
                else
                {
                    position += new Vector2(Game1.GetActorAnimationOffset(ownerIndex).X * -1, Game1.GetActorAnimationOffset(ownerIndex).Y);
                }
                #endregion
                texture = 0;
                // sheetIndex and subTexture are read here but not set, so they must already name
                // the owner's frame before the first call.
                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                // Later owner frames start fainter: owner frame 10 gives (30 − 10) × 8 = 160, and
                // frame 0 gives 240.
                opacity = (byte)((30 - Game1.GetActorFrame(ownerIndex)) * 8);
                #region Colors
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                // Actors of type 2 get a pale blue tint; any other type keeps the colour the spark
                // already has.
                if (Game1.GetActorType(ownerIndex) == 2)
                {
                    red = 200;
                    green = 200;
                    blue = 255;
                }
                #endregion
            }
            #region Opacity
            // The guard keeps opacity from going below zero: 160 drops to 10 after 15 calls and
            // then stays at 10.
            if (opacity > 10)
            {
                opacity -= 10;
            }
            #endregion
            if (currentFrame > 15)
            {
                Reset();
            }
        }
        /// <summary>
        /// Another afterimage that expands a little
        /// </summary>
        public void AssaultImage()
        {
            // A red, expanding ghost. Its position is jittered by up to 8 px from whatever value
            // position already holds, so the caller must set position before frame 0.
            if (currentFrame == 0)
            {
                addBlend = true;
                red = 255;
                blue = 0;
                green = 10;
                position += Rand.GetRandomVector2(-8, 8, -8, 8);
                #region Colors
                texture = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                #endregion
                opacity = 0;
            }
            // Grows 1.5% per call, about 18% larger after 11 calls.
            scale *= 1.015f;
            // Fades in over the first three calls, from 0 up to 150, and after that fades out by
            // 18 per call.
            if (currentFrame < 3)
            {
                opacity += 50;
            }
            else
            {
                opacity -= 18;
            }
            if (currentFrame > 10)
            {
                Reset();
            }
        }
        /// <summary>
        /// Creates flashing fragments that show up when an enemy is defeated
        /// </summary>
        public void DeadFlashers()
        {
            // This decrement runs before the spawn branch, so on frame 0 it is overwritten by the
            // 255 set below. It only takes effect from frame 1 onward.
            opacity -= 20;
            if (currentFrame == 0)
            {
                sheetIndex = 26;
                addBlend = false;
                subTexture = 0;
                #region figure out position and sprite
                texture = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = Rand.GetRandomFloat(.3f, 1.3f);
                scale.X = Rand.GetRandomFloat(.3f, 1.3f);
                // Random spin in roughly −π..π with independent random X and Y scales, so each
                // fragment looks different.
                rotation = Rand.GetRandomFloat(-3.14159f, 3.14159f);
                velocity *= 0;
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                opacity = 255;
                position = Game1.GetActorPosition(ownerIndex);
                // The owner's animation frame number is added to X as a pixel shift, so later
                // frames push the fragments further right.
                position.X += Game1.GetActorFrame(ownerIndex);
                position += Rand.GetRandomVector2(-40f, 40f, -40f, 40f);
                if (Rand.GetRandomInt(0, 2) == 0)
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                scale *= 1.25f;
                #endregion
            }
            #region Color Changes
            // Even frames advance the sprite (26 becomes 31 by frame 10) and set a near-white
            // colour, with red at 255 − 5f (245 at frame 2). Odd frames switch to a blue-green
            // with green at 255 − 10f (225 at frame 3).
            if (currentFrame > 0)
            {
                if (currentFrame % 2 == 0)
                {
                    sheetIndex++;
                    addBlend = false;
                    red = (byte)(255 - currentFrame * 5);
                    green = 255;
                    blue = 255;
                }
                else
                {
                    addBlend = false;
                    red = 0;
                    green = (byte)(255 - (currentFrame * 10));
                    blue = 255;
                }
            }
            #endregion
            if (currentFrame > 9)
            {
                this.Reset();
            }
            // Whatever the branches above assigned, addBlend ends every call true.
            addBlend = true;
        }
        /// <summary>
        /// Wild version of the running afterimage. shimmers with orange and yellow glow based on power of companion
        /// </summary>
        public void WildAfterImage()
        {
            // Colour, size and opacity all scale with the owner's GetActorWildPlusPOW value.
            if (currentFrame == 0)
            {
                addBlend = true;
                red = 255;
                blue = 0;
                green = 0;
                // Worked example: POW 50 gives green 100, scale 1.15, and starting opacity 130.
                // Blue stays 0 unless POW is over 85; for instance POW 90 gives green 180 and blue
                // 90.
                green += (byte)(Game1.GetActorWildPlusPOW(ownerIndex) * 2f);
                if (Game1.GetActorWildPlusPOW(ownerIndex) > 85f)
                {
                    blue += (byte)(Game1.GetActorWildPlusPOW(ownerIndex) * 1f);
                }
                #region Colors
                texture = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;
                scale *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * .003f;
                // Steps back by one frame of the owner's movement so the image trails behind, then
                // swaps in a small random drift that grows 4% per call.
                velocity = -Game1.GetActorVelocity(ownerIndex);
                position += velocity;
                velocity = Rand.GetRandomVector2(-3, 3, -3, 3);
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                #endregion
                opacity = 255;
                opacity = (byte)(80 + Game1.GetActorWildPlusPOW(ownerIndex) * 1);
            }
            velocity *= 1.04f;
            // The byte cast truncates the fade step: POW 50 gives 5 + 2.5 = 7.5, so opacity drops
            // 7 per call.
            opacity -= (byte)(5 + Game1.GetActorWildPlusPOW(ownerIndex) * .05f);
            if (currentFrame > 14)
            {
                Reset();
            }
        }
        /// <summary>
        /// Creates the blue afterimage for the drive feature
        /// </summary>
        public void DriveAfterImage()
        {

            // A fixed cyan-blue ghost that trails behind the owner, built the same way as
            // WildAfterImage but with a constant colour.
            if (currentFrame == 0)
            {
                addBlend = true;
                red = 0;
                blue = 255;
                green = 192;
                texture = 0;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = 1f;
                scale.X = 1f;
                velocity = -Game1.GetActorVelocity(ownerIndex);
                position += velocity;
                velocity = Rand.GetRandomVector2(-3, 3, -3, 3);
                sourceRect = Game1.GetGraphicsSheet(texture, subTexture).SourceRectangle(sheetIndex);
                if (Game1.GetActorFacing(ownerIndex))
                {
                    facingLeft = true;
                }
                else
                {
                    facingLeft = false;
                }
                opacity = 255;
            }
            // Green starts at 192 and drops 14 per call for frames 0–7 (112 in all), then 10 per
            // call for frames 8–15 (80 in all), so it reaches exactly 0 on the frame that resets.
            if (currentFrame < 8)
            {
                green = (byte)(green - 4);
            }
            velocity *= 1.04f;
            // Sixteen calls of 15 take opacity from 255 down to 15 when the reset comes after
            // frame 14.
            opacity = (byte)(opacity - 15);
            green = (byte)(green - 10);
            if (currentFrame > 14)
            {
                Reset();
            }
        }
        /// <summary>
        /// Creates the sparkle that the back of your companion during the aed version
        /// </summary>
        public void KOSparkle()
        {
            // Remembers the owner's spawn position as an anchor and scatters within ±100 px around
            // it. It keeps whatever texture the spark already has.
            if (currentFrame == 0)
            {
                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                originalPosition = position;
                position += Rand.GetRandomVector2(-100, 100, -100, 100);
                sheetIndex = 17;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = .37f;
                scale.X = .37f;
            }
            // Every ninth frame (0, 9, 18, 27, 36, 45) re-spawns the sparkle at a fresh spot
            // around the anchor with full opacity and size. Across each cycle of nine calls,
            // opacity falls to 30 and scale to about 0.26.
            if (currentFrame % 9 == 0)
            {
                opacity = 255;
                scale.Y = .37f;
                scale.X = .37f;
                position = originalPosition + Rand.GetRandomVector2(-100, 100, -100, 100);
            }
            opacity -= 25;
            scale *= .96f;
            if (currentFrame > 44)
            {
                Reset();
            }
        }
        /// <summary>
        /// Creates the sparkles that create the ball of sparks indicating gold and when the pinata suprise is triggered
        /// </summary>
        public void PinataSparkle()
        {
            // Starts magenta within a ±60 by ±100 box around the owner, half size, shrinking 9%
            // per call.
            if (currentFrame == 0)
            {
                red = 255;
                green = 100;
                blue = 255;
                opacity = 255;
                sheetIndex = 46;
                DefaultSprite();
                addBlend = true;
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-60, 60, -100, 100);
                velocity *= 0;
                scale.X = .5f;
                scale.Y = .5f;
            }
            // Blue falls 30 per call on frames 1–3 and 18 per call after that, so 255 becomes 165
            // after frame 3 and 21 by frame 11.
            if (currentFrame > 0)
            {
                if (currentFrame < 4)
                {
                    green = Deplete(green, 30);
                    blue -= 12;
                }
                blue -= 18;
            }
            scale *= .91f;
            // Frames 9 through 11 take red and opacity down by 150 in all, from 255 to 105.
            if (currentFrame > 8)
            {
                opacity -= 50;
                red -= 50;
            }
            if (currentFrame > 10)
            {
                Reset();
            }
        }
        /// <summary>
        /// The pinata smoke for the pinata suprise
        /// </summary>
        public void PinataSmoke()
        {
            // A magenta-red puff that rises from its spawn point, with a random negative Y
            // velocity of 2..5 px per call, shrinking 8% per call.
            if (currentFrame == 0)
            {
                red = 255;
                green = 0;
                blue = 62;
                opacity = 205;
                sheetIndex = 20;
                DefaultSprite();
                addBlend = false;
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-40, 40, -40, 80);
                velocity *= 0;
                velocity.Y = Rand.GetRandomFloat(-5, -2);
                scale.X = .5f;
                scale.Y = .5f;
            }
            // Two steps of 25 bring the starting 205 up to exactly 255 by frame 2.
            if (currentFrame > 0 && currentFrame < 3)
            {
                opacity += 25;
            }
            red = Deplete(red, 15);
            blue = Deplete(blue, 5);
            scale *= .92f;
            if (currentFrame > 27)
            {
                opacity = Deplete(opacity, 50);
            }
            if (currentFrame > 30)
            {
                Reset();
            }
        }
        /// <summary>
        /// A sparkle for the drive dodge action
        /// </summary>
        public void DodgeSparkle()
        {
            // A faint sparkle near the owner whose size grows with GetActorWild: 50 gives 0.3 ×
            // 1.5 = 0.45.
            if (currentFrame == 0)
            {
                red = 255;
                green = 255;
                blue = 255;
                opacity = 10;
                addBlend = false;
                fixBlend = false;
                position = Game1.GetActorPosition(ownerIndex);
                position += Rand.GetRandomVector2(-20, 20, -40, 40);
                sheetIndex = 17;
                origin = new Vector2(Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Width / 2, Game1.GetGraphicsSheet(texture, 0).SourceRectangle(sheetIndex).Height / 2);
                scale.Y = .3f;
                scale.X = .3f;
                scale *= 1 + Game1.GetActorWild(ownerIndex) * .01f;
                velocity = Rand.GetRandomVector2(-2, 2, -2, 2);
                rotation = .7f;
            }
            scale *= .95f;
            green -= 4;
            blue -= 4;
            // Opacity starts at 10 and rises 2 per call, reaching 92 after frame 40. From then on
            // the −6 below makes the net change −4 per call, which leaves 48 when it resets after
            // frame 50.
            opacity += 2;
            // Alternates between near-white on even frames and pure blue on odd ones, which makes
            // it flicker.
            if (currentFrame % 2 == 0)
            {
                red = 255;
                green = (byte)(255 - currentFrame);
                blue = 255;
            }
            else
            {
                red = 0;
                green = 0;
                blue = 255;
            }
            if (currentFrame > 40)
            {
                opacity -= 6;
            }

            if (currentFrame > 50)
            {
                this.Reset();
            }
        }
        /// <summary>
        /// Creates the attack penalty flash that shines during the guard crush action
        /// </summary>
        public void GuardCrush()
        {
            // Blend, sprite and pivot are reapplied on every call; only rotation, scale, opacity
            // and position are limited to the spawn frame.
            addBlend = true;
            sheetIndex = 15;
            origin = new Vector2(146, 190);
            if (currentFrame == 0)
            {
                rotation = 1.5f;
                scale = new Vector2(1.5f, 1.5f);
                opacity = 255;
                position = Game1.GetActorPosition(ownerIndex);
            }
            // Starting from 255, blue and green lose 3 on each of 42 calls and another 6 on each
            // of 21 calls after frame 20, reaching 3. Opacity, losing 12 on those 21 calls, also
            // ends at 3.
            blue -= 3;
            green -= 3;
            if (currentFrame > 20)
            {
                opacity -= 12;
                blue -= 6;
                green -= 6;
            }
            if (currentFrame > 40)
            {
                Reset();
            }
        }
        /// <summary>
        /// Creates a ring sparkle to indicate full wild gauge
        /// </summary>
        public void RingSparkle()
        {
            // Sprite, pivot and unit scale are reapplied on every call. The switch acts only on
            // specific frames.
            addBlend = false;
            sheetIndex = 16;
            origin = new Vector2(99, 99);
            scale = new Vector2(1f, 1f);
            // Only cases 0, 26, 31, 33, 37 and 39 do anything: 0 places the ring at the owner, and
            // the others change opacity or reset. Cases 3–21, 32 and 38, and every unlisted frame,
            // leave the state unchanged.
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    break;
                case 3:
                case 6:
                case 9:
                case 12:
                case 15:
                case 18:
                case 21:
                case 32:
                case 38:
                    break;
                // Opacity is assigned after Reset, so 0 is the value that remains after this call.
                case 26:
                    Reset();
                    opacity = 0;
                    break;
                case 31:
                    opacity = 255;
                    break;
                case 33:
                    opacity = 0;
                    break;
                case 37:
                    opacity = 255;
                    break;
                case 39:
                    Reset();
                    break;
            }
        }
        /// <summary>
        /// Kinda not working but creates sparkly lines when doing drive attacks
        /// </summary>
        public void AttackSparkle()
        {
            // Red ring at the owner's position. From frame 21 it fades 20 per call, and it resets
            // at frame 23.
            addBlend = false;
            sheetIndex = 16;
            origin = new Vector2(99, 99);
            scale = new Vector2(1f, 1f);
            if (currentFrame > 20)
            {
                opacity -= 20;
            }
            switch (currentFrame)
            {
                case 0:
                    red = 255;
                    green = 0;
                    blue = 0;

                    position = Game1.GetActorPosition(ownerIndex);
                    break;
                case 3:
                case 6:
                case 9:
                case 12:
                case 15:
                case 18:
                case 21:
                case 22:
                    break;
                case 23:
                    Reset();
                    break;
            }
        }
        /// <summary>
        /// Upgraded version of RingSparkle when you're maxed out on wild cost with extreme. Adds a shimmer layer
        /// </summary>
        public void ExtremeRing()
        {
            addBlend = true;
            sheetIndex = 16;
            origin = new Vector2(99, 99);
            scale = new Vector2(1f, 1f);
            // Each channel falls on every call: over 28 calls (frames 0–27), red loses 252, green
            // 224 and blue 168, so from white it ends near 3, 31 and 87.
            red -= 9;
            green -= 8;
            blue -= 6;
            // Frames 19 through 27 take opacity from 255 down to 93.
            if (currentFrame > 18)
            {
                opacity -= 18;
            }
            // Only frames 0 (place at owner) and 27 (reset) act; the other listed cases do
            // nothing.
            switch (currentFrame)
            {
                case 0:
                    position = Game1.GetActorPosition(ownerIndex);
                    break;
                case 27:
                    Reset();
                    break;
                case 3:
                case 6:
                case 9:
                case 12:
                case 15:
                case 18:
                case 21:
                    break;
            }
        }
        /// <summary>
        /// Creates small sparks that explode off of attacks
        /// </summary>
        public void PlainSpark()
        {
            // A thin streak launched from the owner's position in a random direction.
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 2;
                StandardSprite();
                // Worked example: a random add of 0.15 on both axes gives 0.45, then Y × 3 = 1.35
                // and X ÷ 2.5 = 0.18, and the final 0.6 factor leaves (0.108, 0.81). The result is
                // tall and narrow.
                scale = new Vector2(.3f, .3f);
                scale += Rand.GetRandomVector2(0f, .3f, 0f, .3f);
                scale.Y *= 3;
                scale.X /= 2.5f;
                opacity = 255;
                red = 255;
                green = 255;
                blue = 255;
                position = Game1.GetActorPosition(ownerIndex);
                // Each component is drawn from −4..4 and then tripled, so the initial speed can be
                // up to 12 px per call on each axis.
                velocity.X = Rand.GetRandomFloat(-4f, 4f);
                velocity.Y = Rand.GetRandomFloat(-4f, 4f);
                velocity *= 3f;
                scale *= .6f;

            }
            // The rotation is recomputed on every call from the current velocity, using the same
            // signed angle from straight up as WildFlare2, so the streak always points along its
            // motion.
            rotation = (float)Math.Acos(-1f * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
            if (velocity.X < 0)
            {
                rotation *= -1;
            }
            // Speed decays 5% and length shortens every call, while green and blue drain so the
            // spark fades toward red.
            velocity *= .95f;
            scale.Y -= .05f;
            scale *= .99f;
            green -= 9;
            blue -= 12;
            // Frames 11 through 21 take opacity from 255 down to 90 before the reset.
            if (currentFrame > 10)
            {
                opacity -= 15;
            }
            if (currentFrame > 20)
            {
                Reset();
            }
        }
        /// <summary>
        /// Creates the streaking sparks that fly off the strike spot of an attack.
        /// </summary>
        public void StrikeSparkNEO()
        {
            // Streaks that fly out from the owner's strike spot. Their speed, length and size all
            // grow with GetActorWildPlusPOW.
            if (currentFrame == 0)
            {
                addBlend = true;
                sheetIndex = 103;
                texture = 1;
                DefaultSprite();
                opacity = 255;
                red = 255;
                green = 255;
                blue = 255;
                position = Game1.GetActorStrikeSpot(ownerIndex);
                velocity = Rand.GetRandomVector2(-1f, 1f, -1f, 1f);
                velocity.Normalize();
                velocity *= Rand.GetRandomFloat(10, 2);
                // Scale is multiplied here rather than assigned, so it builds on the values
                // DefaultSprite left. POW 40 gives a factor of 0.38 + 0.1 = 0.48.
                scale *= .38f + Game1.GetActorWildPlusPOW(ownerIndex) * .0025f;
                scale.X *= Rand.GetRandomFloat(.1f, .2f);
                scale.Y *= 1.7f;
                scale *= Rand.GetRandomFloat(.4f, 1.4f);

                rotation = (float)Math.Acos(-1f * velocity.Y / Math.Sqrt(velocity.X * velocity.X + velocity.Y * velocity.Y));
                if (velocity.X < 0)
                {
                    rotation *= -1;
                }
                // Each streak gets its own damping factor, so sparks from the same hit slow down
                // at different rates.
                Zvelocity = Rand.GetRandomFloat(.93f, .96f);
                // POW 40 doubles the velocity here, 1 + 40 × 0.025 = 2, and the extra 1.3 below
                // raises that to 2.6×.
                velocity *= 1 + Game1.GetActorWildPlusPOW(ownerIndex) * .025f;
                scale.Y += Game1.GetActorWildPlusPOW(ownerIndex) * .0021f;
                // Faster streaks start longer: a speed of 10 adds 0.4 to the Y scale.
                scale.Y += velocity.Length() * .04f;
                velocity *= 1.3f;
            }
            velocity *= Zvelocity;
            // Length relaxes toward width by 14% of the gap each call: Y 1.0 with X 0.1 becomes
            // 0.874, so the streak becomes less elongated as it slows.
            scale.Y += (scale.X - scale.Y) * .14f;
            // Frames 13 through 25 take opacity from 255 down to 60 and drain blue fastest (down
            // to 47), so the streak cools toward yellow as it shrinks.
            if (currentFrame > 12)
            {
                opacity -= 15;
                red -= 2;
                green -= 4;
                blue -= 16;
                scale *= .9f;
                velocity *= .93f;
                scale.Y += (scale.X - scale.Y) * .01f;
            }
            if (currentFrame > 24)
            {
                Reset();
            }
        }
        #endregion
    }
}
