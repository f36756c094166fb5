/*
 * Draws one frame for the current gameMode, and in editor mode also reads input and changes editor
 * state. Mode -1 is an animation editor: it handles keys and mouse clicks and draws a canvas of
 * the selected frame, built from GameObject.animations and GameObject.palettes. Mode 0 draws the
 * story sequence, the title and menu screens, the stage preview with its score table, and
 * character select. Mode 1 draws gameplay in layers: the stage background and back map layers,
 * actors in drawOrder, then sparks and projectiles, front map layers, screen effects, the player
 * HUD and the pause help. Each branch opens and closes its own SpriteBatch Begin/End pairs and
 * swaps the camera matrices, the HSL effect and the viewport between them. After the switch, a
 * quit overlay may be drawn in any mode, and then base.Draw runs.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Aces_Wild_Proto.map;

namespace Aces_Wild_Proto
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per frame by the XNA game loop. All drawing goes through spriteBatch[0] and
        /// spriteBatch[1]. Every branch must leave each batch it began closed, because the quit
        /// overlay after the switch calls Begin on spriteBatch[0] again, and XNA throws if Begin is
        /// called on a batch that is already open. Outside the editor, positions are given at game
        /// resolution and reach the window through camera matrices that scale by windowSize.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Only -1, 0 and 1 have branches. For any other gameMode the screen is neither cleared
            // nor drawn here, apart from the quit overlay when quitScreen is set.
            switch (gameMode)
            {
                // In editor mode, input handling and drawing share a single pass. One Deferred
                // batch with no transform matrix is opened here and closed near the end of the
                // branch. Every rectangle below is therefore in raw window pixels and can be
                // tested directly against Mouse.GetState() coordinates.
                case -1:
                    graphics.GraphicsDevice.Clear(Color.Black);
                    spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

                    Rectangle titleTxtD = new Rectangle(7, 7, 1000, 60);
                    // Tint for buttons that are not under the mouse. Hovered buttons use
                    // Color.White, so the hover state shows as a brighter, opaque icon.
                    Color iconColor = new Color(255, 100, 100, 100);
                    // These shortcuts work only while the hitbox tool (drawTool 1) is selected. X
                    // and Z both call AddHitbox and differ only in the flag they pass. Enter
                    // copies the hitboxes and Space clears them.
                    if (drawTool == 1)
                    {
                        // Each shortcut fires on the press edge: the key must be down now and up
                        // in prevKey, which is stored at the end of this branch. Holding a key
                        // down therefore triggers its action once, not on every frame.
                        if (Keyboard.GetState().IsKeyDown(Keys.X) && prevKey.IsKeyUp(Keys.X))
                        {
                            AddHitbox(false);
                        }
                        if (Keyboard.GetState().IsKeyDown(Keys.Z) && prevKey.IsKeyUp(Keys.Z))
                        {
                            AddHitbox(true);
                        }
                        if (Keyboard.GetState().IsKeyDown(Keys.Enter) && prevKey.IsKeyUp(Keys.Enter))
                        {
                            CopyHitboxes();
                        }
                        if (Keyboard.GetState().IsKeyDown(Keys.Space) && prevKey.IsKeyUp(Keys.Space))
                        {
                            ClearHitboxes();
                        }
                    }
                    // Q calls SpecialCopy under either tool, so it sits outside the drawTool
                    // check.
                    if (Keyboard.GetState().IsKeyDown(Keys.Q) && prevKey.IsKeyUp(Keys.Q))
                    {
                        SpecialCopy();
                    }
                    // O flips onionSkin, which decides whether the previous frame is drawn faintly
                    // behind the selected one.
                    if (Keyboard.GetState().IsKeyDown(Keys.O) && prevKey.IsKeyUp(Keys.O))
                    {
                        if (onionSkin == true)
                        {
                            onionSkin = false;
                        }
                        else
                        {
                            onionSkin = true;
                        }
                    }
                    if (Keyboard.GetState().IsKeyDown(Keys.P) && prevKey.IsKeyUp(Keys.P))
                    {
                        paletteIndex++;
                        if (paletteIndex > 3)
                        {
                            paletteIndex = 0;
                        }
                        paletteIndex = 0;
                    }
                    // H flips hitBoxesOn. While it is off, neither render path below draws the
                    // selected frame's hitboxes.
                    if (Keyboard.GetState().IsKeyDown(Keys.H) && prevKey.IsKeyUp(Keys.H))
                    {
                        if (hitBoxesOn == true)
                        {
                            hitBoxesOn = false;
                        }
                        else
                        {
                            hitBoxesOn = true;
                        }
                    }
                    // M flips mirrorAni, which switches the canvas to the mirrored render path.
                    // That path reflects part X positions and hitboxes about keyPosition.X and
                    // inverts each part's flip setting. It only reads the stored frame data and
                    // never writes it, so mirroring changes the view and not the animation.
                    if (Keyboard.GetState().IsKeyDown(Keys.M) && prevKey.IsKeyUp(Keys.M))
                    {
                        if (mirrorAni == true)
                        {
                            mirrorAni = false;

                        }
                        else
                        {
                            mirrorAni = true;

                        }
                    }
                    // LeftAlt cycles aniZoom through 1 → 2 → 4 → 1, and any other value returns to
                    // 1. aniZoom is a divisor: part positions, part scales and hitbox rectangles
                    // on the canvas are all divided by it. At 2 the animation shows at half size,
                    // and at 4 at quarter size.
                    if (Keyboard.GetState().IsKeyDown(Keys.LeftAlt) && prevKey.IsKeyUp(Keys.LeftAlt))
                    {
                        if (aniZoom == 1)
                        {
                            aniZoom = 2;
                        }
                        else
                            if (aniZoom == 2)
                            {
                                aniZoom = 4;
                            }
                            else
                            {
                                aniZoom = 1;
                            }

                    }
                    // Tab switches between the part tool (0) and the hitbox tool (1); any value
                    // other than 1 becomes 1. Under the part tool, clicking a sprite tile calls
                    // AddPart and clicking a part sets dragPart. Under the hitbox tool, the hitbox
                    // shortcuts are live and clicking the canvas sets hitBoxAnchor.
                    if (Keyboard.GetState().IsKeyDown(Keys.Tab) && prevKey.IsKeyUp(Keys.Tab))
                    {
                        if (drawTool == 1)
                        {
                            drawTool = 0;

                        }
                        else
                        {
                            drawTool = 1;

                        }

                    }
                    // Runs each editor frame before the button and canvas handling below. dragPart
                    // and hitBoxAnchor are assigned later in this pass, so anything set there
                    // reaches this call only on the next frame.
                    MouseDrag();

                    // Grey backing panels for the toolbar strip and the animation list. They are
                    // drawn first because a Deferred batch renders in call order, which puts the
                    // buttons and rows drawn later on top.
                    spriteBatch[0].Draw(blankTex, new Rectangle(7, 7, 1000, 60), new Color(75, 75, 75, 255));
                    spriteBatch[0].Draw(blankTex, new Rectangle(0, 90, 122, 550), new Color(75, 75, 75, 255));

                    // The canvas is 470 pixels square at (213, 73), so its centre is 213 + 235 =
                    // 448 across and 73 + 235 = 308 down. The green lines and the red dot drawn
                    // below mark exactly that centre, and a further horizontal green guide is
                    // drawn at groundLine.
                    Rectangle animFrame = new Rectangle(213, 73, 470, 470);
                    // With the hitbox tool, clicking inside the canvas stores the mouse position
                    // as hitBoxAnchor in raw window pixels. The value is not divided by aniZoom
                    // and not offset by keyPosition. This test runs before the canvas is painted,
                    // but it only reads input, so its place in the draw order does not matter.
                    if (HighlightButton(animFrame) && drawTool == 1 && LeftClick())
                    {
                        hitBoxAnchor.X = Mouse.GetState().X;
                        hitBoxAnchor.Y = Mouse.GetState().Y;
                    }
                    spriteBatch[0].Draw(blankTex, animFrame, new Color(75, 75, 75, 255));
                    spriteBatch[0].Draw(blankTex, new Rectangle(213, 308, 470, 1), new Color(0, 255, 0, 255));
                    spriteBatch[0].Draw(blankTex, new Rectangle(213, groundLine, 470, 1), new Color(0, 255, 0, 255));
                    spriteBatch[0].Draw(blankTex, new Rectangle(448, 73, 1, 470), new Color(0, 255, 0, 255));
                    spriteBatch[0].Draw(blankTex, new Rectangle(448, 308, 1, 1), new Color(255, 0, 0, 255));
                    // Backing panels for the frame list column and the sprite strip along the
                    // bottom edge.
                    spriteBatch[0].Draw(blankTex, new Rectangle(125, 85, 80, 443), new Color(75, 75, 75, 255));
                    spriteBatch[0].Draw(blankTex, new Rectangle(125, 550, 930, 100), new Color(75, 75, 75, 255));

                    // From here on, animFrame is reused as the rectangle of whichever button or
                    // row is being handled. Every button follows one pattern: if HighlightButton
                    // reports the mouse over it, its icon is drawn white and a left click runs its
                    // action; otherwise the icon gets iconColor. Icons are 64-pixel cells of the
                    // icons sheet, addressed by their top-left corner, so (64, 0) is the second
                    // cell of the first row.
                    animFrame = new Rectangle(15, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(0, 0, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            ReadAnimations();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(0, 0, 64, 64), iconColor);
                    }

                    // The second toolbar button calls WriteAnimations. Its click is handled in the
                    // same frame the button is drawn, just like the button before it.
                    animFrame = new Rectangle(60, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(64, 0, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            WriteAnimations();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(64, 0, 64, 64), iconColor);
                    }

                    // The animation-level buttons continue at x 115 and 170 with ClearAnimation
                    // and CopyAnimation. A gap follows before the frame-level group starts at x
                    // 250.
                    animFrame = new Rectangle(115, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(128, 0, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            ClearAnimation();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(128, 0, 64, 64), iconColor);
                    }

                    animFrame = new Rectangle(170, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(64, 64, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            CopyAnimation();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(64, 64, 64, 64), iconColor);
                    }

                    // Frame buttons start at x 250 and step 65 pixels: AddFrame, CopyFrame,
                    // ClearFrame, DeleteFrame. The list and canvas further down read
                    // GameObject.animations again later in this pass, so any change these helpers
                    // make is visible in the same frame.
                    animFrame = new Rectangle(250, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(320, 64, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            AddFrame();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(320, 64, 64, 64), iconColor);
                    }

                    animFrame = new Rectangle(315, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(0, 64, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            CopyFrame();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(0, 64, 64, 64), iconColor);
                    }

                    animFrame = new Rectangle(380, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(128, 64, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            ClearFrame();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(128, 64, 64, 64), iconColor);
                    }

                    animFrame = new Rectangle(445, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(192, 64, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            DeleteFrame();
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(192, 64, 64, 64), iconColor);
                    }

                    // The buttons at x 575 and 640 only show which tool is active; neither has a
                    // click action, and the tool is changed with Tab. An inactive tool's icon gets
                    // iconColor, the active tool's icon is half-transparent white, and a hovered
                    // icon is full white.
                    animFrame = new Rectangle(575, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(320, 0, 64, 64), Color.White);
                    }
                    else
                        if (drawTool == 0)
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(320, 0, 64, 64), new Color(255, 255, 255, 150));
                        }
                        else
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(320, 0, 64, 64), iconColor);
                        }

                    animFrame = new Rectangle(640, 15, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 0, 64, 64), Color.White);
                    }
                    else
                        if (drawTool == 1)
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 0, 64, 64), new Color(255, 255, 255, 150));
                        }
                        else
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 0, 64, 64), iconColor);
                        }

                    // These arrows step charaIndex and clamp it to 0..15. charaIndex is the first
                    // index into GameObject.palettes for the sprite strip, so that dimension must
                    // hold at least 16 entries.
                    animFrame = new Rectangle(780, 510, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            charaIndex--;
                            if (charaIndex < 0)
                            {
                                charaIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), iconColor);
                    }
                    animFrame = new Rectangle(830, 510, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            charaIndex++;
                            if (charaIndex > 15)
                            {
                                charaIndex = 15;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), iconColor);
                    }

                    // The play button toggles playAnimation and resets aniFrameIndex to 0 in both
                    // directions, so playback always restarts from the first frame. When not
                    // hovered, the icon is white while playing and dimmed otherwise. When hovered,
                    // it is white while playing and half-transparent otherwise.
                    animFrame = new Rectangle(690, 480, 64, 64);
                    if (HighlightButton(animFrame))
                    {
                        if (playAnimation == true)
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(192, 0, 64, 64), Color.White);
                        }
                        else
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(192, 0, 64, 64), new Color(255, 255, 255, 150));
                        }
                        if (LeftClick())
                        {
                            if (playAnimation == true)
                            {
                                playAnimation = false;
                                aniFrameIndex = 0;
                            }
                            else
                            {
                                playAnimation = true;
                                aniFrameIndex = 0;
                            }
                        }
                    }
                    else
                        if (playAnimation == true)
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(192, 0, 64, 64), Color.White);
                        }
                        else
                        {
                            spriteBatch[0].Draw(icons, animFrame, new Rectangle(192, 0, 64, 64), iconColor);
                        }

                    // The frame list scrolls ten rows per click. Scrolling up floors frameScroll
                    // at 0.
                    animFrame = new Rectangle(145, 65, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            frameScroll -= 10;
                            if (frameScroll < 0)
                            {
                                frameScroll = 0;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), iconColor);
                    }
                    // Scrolling down caps frameScroll at the frame count minus 10. With 25 frames,
                    // two clicks go 0 → 10 → 20 and the second is cut back to 15. The list then
                    // shows frames 15 to 24, and the remaining rows of its 15-row window stay
                    // empty.
                    animFrame = new Rectangle(145, 505, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            frameScroll += 10;
                            if (frameScroll > GameObject.animations[animationIndex].frames.Length - 10)
                            {
                                frameScroll = GameObject.animations[animationIndex].frames.Length - 10;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), iconColor);
                    }

                    // The animation list has a small pair of arrows stepping animationScroll by 5
                    // and a larger pair stepping it by 40. Both pairs floor it at 0 and cap it at
                    // the animation count minus 15. With 100 animations the cap is 85: the 16-row
                    // list then shows animations 85 to 99, and its last slot fails the bound
                    // check.
                    animFrame = new Rectangle(34, 75, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            animationScroll -= 5;
                            if (animationScroll < 0)
                            {
                                animationScroll = 0;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), iconColor);
                    }
                    animFrame = new Rectangle(34, 620, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            animationScroll += 5;
                            if (animationScroll > GameObject.animations.Length - 15)
                            {
                                animationScroll = GameObject.animations.Length - 15;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), iconColor);
                    }

                    animFrame = new Rectangle(74, 70, 50, 50);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            animationScroll -= 40;
                            if (animationScroll < 0)
                            {
                                animationScroll = 0;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(256, 192, 64, 64), iconColor);
                    }
                    animFrame = new Rectangle(74, 615, 50, 50);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            animationScroll += 40;
                            if (animationScroll > GameObject.animations.Length - 15)
                            {
                                animationScroll = GameObject.animations.Length - 15;
                            }
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(384, 192, 64, 64), iconColor);
                    }
                    // The sprite strip scrolls seven tiles per click. The floor of 0 is applied
                    // inside the hover branch, whether or not a click happened this frame.
                    animFrame = new Rectangle(105, 580, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(448, 192, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            spriteScroll -= 7;
                        }
                        if (spriteScroll < 0)
                        {
                            spriteScroll = 0;
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(448, 192, 64, 64), iconColor);
                    }
                    // spriteScroll is capped at 246. The strip shows ten tiles, so the highest
                    // sprite index reached is 246 + 9 = 255, and GameObject.palettes must hold at
                    // least 256 entries in its third dimension. As with the left arrow, the clamp
                    // runs only while the mouse is over this button.
                    animFrame = new Rectangle(1035, 580, 40, 40);
                    if (HighlightButton(animFrame))
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(448, 128, 64, 64), Color.White);
                        if (LeftClick())
                        {
                            spriteScroll += 7;
                        }
                        if (spriteScroll > 246)
                        {
                            spriteScroll = 246;
                        }
                    }
                    else
                    {
                        spriteBatch[0].Draw(icons, animFrame, new Rectangle(448, 128, 64, 64), iconColor);
                    }

                    // Draw animation select
                    for (int i = animationScroll; i < 16 + animationScroll; i++)
                    {
                        // The loop covers 16 rows from animationScroll onward, and this check
                        // drops rows past the last animation, so a short list just leaves blank
                        // space.
                        if (i < GameObject.animations.Length)
                        {
                            // Each row sits 30 pixels below the previous one, starting at y 112.
                            // With animationScroll 5, animation 7 is row 2, at y = 30 × 2 + 112 =
                            // 172. Hovered rows are red, the selected animation is green and the
                            // rest are black. A click sets only animationIndex; frameIndex keeps
                            // its value.
                            animFrame = new Rectangle(2, 30 * (i - animationScroll) + 112, 115, 24);
                            if (animFrame.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                            {
                                spriteBatch[0].Draw(blankTex, animFrame, Color.Red);
                                if (LeftClick())
                                {
                                    animationIndex = i;
                                }
                            }
                            else
                                if (i == animationIndex)
                                {
                                    spriteBatch[0].Draw(blankTex, animFrame, Color.Green);
                                }
                                else
                                {
                                    spriteBatch[0].Draw(blankTex, animFrame, Color.Black);
                                }
                            // The row label is the absolute animation index followed by a colon,
                            // drawn 3 pixels above the row box at scale 0.4.
                            spriteBatch[0].DrawString(font, i + ":", new Vector2(3, 30 * (i - animationScroll) + 109), Color.White, 0, new Vector2(0, 0), .4f, SpriteEffects.None, 0);
                        }
                    }

                    // Draw animation frame select
                    for (int i = frameScroll; i < 15 + frameScroll; i++)
                    {
                        // Frame slots whose index is -1 get no row. Row position still comes from
                        // i, so a hidden slot leaves a 27-pixel gap instead of pulling the
                        // following frames up.
                        if (i < GameObject.animations[animationIndex].frames.Length)
                        {
                            if (GameObject.animations[animationIndex].frames[i].index != -1)
                            {
                                // Rows use the same layout as the animation list, with 27-pixel
                                // spacing starting at y 105. The label is drawn 15 pixels above
                                // its box at scale 0.8. A click sets frameIndex, which the canvas,
                                // the hover labels and the hitbox overlay all read below.
                                animFrame = new Rectangle(131, 27 * (i - frameScroll) + 105, 70, 25);
                                if (animFrame.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                                {
                                    spriteBatch[0].Draw(blankTex, animFrame, Color.Red);
                                    if (LeftClick())
                                    {
                                        frameIndex = i;
                                    }
                                }
                                else
                                    if (i == frameIndex)
                                    {
                                        spriteBatch[0].Draw(blankTex, animFrame, Color.Green);
                                    }
                                    else
                                    {
                                        spriteBatch[0].Draw(blankTex, animFrame, Color.Black);
                                    }
                                spriteBatch[0].DrawString(font, i.ToString(), new Vector2(134, 27 * (i - frameScroll) + 90), Color.White, 0, new Vector2(0, 0), .8f, SpriteEffects.None, 0);
                            }
                        }
                    }
                    // Draw character image select
                    for (int i = spriteScroll; i < 10 + spriteScroll; i++)
                    {
                        // Tile i sits at x = 90 × (i − spriteScroll) + 142, so with spriteScroll
                        // 14, sprite 17 is the fourth tile, at x 412. A click on a tile under the
                        // part tool passes the absolute sprite index i to AddPart, not the tile's
                        // position in the strip.
                        animFrame = new Rectangle(90 * (i - spriteScroll) + 142, 560, 82, 82);
                        if (animFrame.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                        {
                            spriteBatch[0].Draw(blankTex, animFrame, Color.DarkRed);
                            if (LeftClick() && drawTool == 0)
                            {
                                AddPart(i);
                            }
                        }
                        else
                        {
                            spriteBatch[0].Draw(blankTex, animFrame, Color.Black);
                        }
                        // A tile whose palette texture is null stays a plain box. A texture that
                        // exists is stretched into the 82-pixel square whatever its size, so the
                        // strip is a thumbnail view and not shown at true scale.
                        if (GameObject.palettes[charaIndex, paletteIndex, i] != null)
                        {
                            spriteBatch[0].Draw(GameObject.palettes[charaIndex, paletteIndex, i], animFrame, Color.White);
                        }
                    }

                    // Draw/edit selected part data.
                    spriteBatch[0].DrawString(font, charaIndex + "," + paletteIndex + "," + spriteIndex, new Vector2(800, 8), Color.White, 0, new Vector2(0, 0), .8f, SpriteEffects.None, 0);
                    // The second readout line, under the charaIndex, paletteIndex and spriteIndex
                    // triple, shows frameSize() of the selected animation.
                    spriteBatch[0].DrawString(font, GameObject.animations[animationIndex].frameSize().ToString(), new Vector2(800, 58), Color.White, 0, new Vector2(0, 0), .8f, SpriteEffects.None, 0);
                    // There are two render paths with the same structure: onion skin, then the
                    // parts of the current frame with hover handling, then hitboxes. The normal
                    // path draws stored coordinates as they are. The mirrored path negates X and
                    // inverts the flip of each part.
                    if (mirrorAni == false)
                    {
                        // An onion skin needs a previous frame, so nothing is drawn behind frame
                        // 0.
                        if (frameIndex > 0)
                        {
                            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex - 1].parts.Length; i++)
                            {
                                Character.Part renderPart = GameObject.animations[animationIndex].frames[frameIndex].parts[i];
                                // renderPart starts as the selected frame's part. With onion
                                // skinning on it is replaced by slot i of the previous frame; with
                                // it off, this loop draws nothing. Onion parts use a fixed tint
                                // with alpha 100 instead of their own colour, and the current
                                // frame is drawn after them, so they sit faintly behind it.
                                if (onionSkin)
                                {
                                    renderPart = GameObject.animations[animationIndex].frames[frameIndex - 1].parts[i];
                                    if (renderPart.index != -1)
                                    {
                                        if (GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex] != null)
                                        {
                                            if (renderPart.flip)
                                            {
                                                // The screen position is location / aniZoom +
                                                // keyPosition, so a part stored at (100, −40) with
                                                // aniZoom 2 lands at keyPosition + (50, −20). The
                                                // origin is the texture centre, from integer halves
                                                // of its width and height, so rotation turns the
                                                // sprite about its middle. The part's scale is
                                                // divided by aniZoom as well, keeping its size
                                                // consistent with the position.
                                                spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], renderPart.location / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), new Color(255, 255, 255, 100), renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.FlipHorizontally, 0);
                                            }
                                            else
                                            {
                                                spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], renderPart.location / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), new Color(255, 255, 255, 100), renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.None, 0);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The current frame's parts are drawn after the onion skin so they appear
                        // on top. The loop bound comes from the selected frame, but during
                        // playback the parts are read from frame aniFrameIndex. The playback frame
                        // therefore needs at least as many part slots as the selected one.
                        for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].parts.Length; i++)
                        {
                            Character.Part renderPart = GameObject.animations[animationIndex].frames[frameIndex].parts[i];

                            if (playAnimation == true)
                            {
                                renderPart = GameObject.animations[animationIndex].frames[aniFrameIndex].parts[i];
                            }
                            // A part slot with index -1 is empty and is skipped, and so is a part
                            // whose palette texture is null. paletteIndex comes from the editor
                            // and not from the part, so every part on the canvas is shown in the
                            // editor's chosen palette.
                            if (renderPart.index != -1)
                            {
                                if (GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex] != null)
                                {
                                    if (renderPart.flip)
                                    {
                                        spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], renderPart.location / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), renderPart.color, renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.FlipHorizontally, 0);
                                    }
                                    else
                                    {
                                        spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], renderPart.location / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), renderPart.color, renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.None, 0);
                                    }
                                    // The hover rectangle is the texture's bounds centred on the
                                    // stored location, without rotation or part scale, then zoomed
                                    // and offset like the draw. For location (100, −40), a 64×32
                                    // texture, aniZoom 2 and keyPosition (448, 308): (68, −56, 64,
                                    // 32) is halved to (34, −28, 32, 16) and shifted to (482, 280,
                                    // 32, 16). The integer division truncates toward zero.
                                    Rectangle partRect = new Rectangle((int)renderPart.location.X - GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2, (int)renderPart.location.Y - GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height);
                                    partRect.X /= aniZoom;
                                    partRect.Y /= aniZoom;
                                    partRect.Height /= aniZoom;
                                    partRect.Width /= aniZoom;
                                    partRect.X += (int)keyPosition.X;
                                    partRect.Y += (int)keyPosition.Y;

                                    // A hovered part gets a red outline of four 1-pixel lines just
                                    // outside the rectangle. When parts overlap, the later slot
                                    // overwrites dragPart in this loop. That later part is also
                                    // the one drawn on top, so the click picks the visible part.
                                    if (partRect.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                                    {
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X - 1, partRect.Y - 1, 1, partRect.Height + 2), new Color(255, 0, 0, 200));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X - 1, partRect.Y + partRect.Height, partRect.Width + 2, 1), new Color(255, 0, 0, 200));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X, partRect.Y - 1, partRect.Width + 1, 1), new Color(255, 0, 0, 200));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X + partRect.Width + 1, partRect.Y, 1, partRect.Height), new Color(255, 0, 0, 200));
                                        if (LeftClick() && drawTool == 0)
                                        {
                                            dragPart = i;
                                        }
                                        // The label shows the selected frame's stored location for
                                        // slot i, in unzoomed units, 25 pixels above the hover
                                        // box. During playback it can differ from the part
                                        // actually drawn, which comes from the playback frame.
                                        spriteBatch[0].DrawString(font, GameObject.animations[animationIndex].frames[frameIndex].parts[i].location.X + "," + GameObject.animations[animationIndex].frames[frameIndex].parts[i].location.Y, new Vector2(partRect.X, partRect.Y - 25), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    }
                                }
                            }
                        }
                        // Draw hitboxes in frame
                        if (hitBoxesOn)
                        {
                            // Hitboxes with index -1 are empty slots and are skipped. The others
                            // are drawn after all parts so they overlay the sprite: attack boxes
                            // in red and the rest in blue.
                            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].hitBoxes.Length; i++)
                            {
                                if (GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].index != -1)
                                {
                                    if (GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].attack == true)
                                    {
                                        // The hitbox rectangle is scaled like the parts: X and Y
                                        // are divided by aniZoom and offset by keyPosition, and
                                        // width and height are divided by aniZoom. The colour is
                                        // scaled by 0.3137255, which is 80/255, so Color(255, 100,
                                        // 100, 80) becomes about (80, 31, 31, 25). The mirrored
                                        // path uses the colours without this scaling.
                                        spriteBatch[0].Draw(blankTex, new Rectangle(GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.X / aniZoom + (int)keyPosition.X, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Y / aniZoom + (int)keyPosition.Y, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width / aniZoom, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Height / aniZoom), new Color(255, 100, 100, 80) * 0.3137255f);
                                    }
                                    else
                                    {
                                        spriteBatch[0].Draw(blankTex, new Rectangle(GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.X / aniZoom + (int)keyPosition.X, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Y / aniZoom + (int)keyPosition.Y, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width / aniZoom, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Height / aniZoom), new Color(100, 100, 255, 80) * 0.3137255f);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        // This is the mirrored onion skin. It follows the normal version but
                        // reflects each part about keyPosition.X.
                        if (frameIndex > 0)
                        {
                            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex - 1].parts.Length; i++)
                            {
                                Character.Part renderPart = GameObject.animations[animationIndex].frames[frameIndex].parts[i];
                                if (onionSkin)
                                {
                                    renderPart = GameObject.animations[animationIndex].frames[frameIndex - 1].parts[i];
                                    if (renderPart.index != -1)
                                    {
                                        if (GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex] != null)
                                        {
                                            if (renderPart.flip)
                                            {
                                                // Mirroring negates location.X before the zoom
                                                // division and inverts the flip: a part stored with
                                                // flip set is drawn unflipped, and the reverse. In
                                                // the onion skin, rotation is passed through as
                                                // stored.
                                                spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], new Vector2(renderPart.location.X * -1, renderPart.location.Y) / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), new Color(255, 255, 255, 100), renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.None, 0);
                                            }
                                            else
                                            {
                                                spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], new Vector2(renderPart.location.X * -1, renderPart.location.Y) / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), new Color(255, 255, 255, 100), renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.FlipHorizontally, 0);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The mirrored current-frame loop uses the same slot rules as the normal
                        // path: it skips index -1, skips null textures, and reads from the
                        // playback frame during playback.
                        for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].parts.Length; i++)
                        {

                            Character.Part renderPart = GameObject.animations[animationIndex].frames[frameIndex].parts[i];
                            if (playAnimation == true)
                            {
                                renderPart = GameObject.animations[animationIndex].frames[aniFrameIndex].parts[i];
                            }
                            if (renderPart.index != -1)
                            {
                                if (GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex] != null)
                                {
                                    if (renderPart.flip)
                                    {
                                        spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], new Vector2(renderPart.location.X * -1, renderPart.location.Y) / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), renderPart.color, renderPart.rotation, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        // A part not flipped in the data is drawn flipped on the
                                        // mirrored canvas, with its rotation also negated. The
                                        // flipped-in-data case above passes rotation as stored.
                                        spriteBatch[0].Draw(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex], new Vector2(renderPart.location.X * -1, renderPart.location.Y) / (float)aniZoom + keyPosition, new Rectangle(0, 0, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height), renderPart.color, renderPart.rotation * -1, new Vector2((float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2), (float)(GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2)), renderPart.scale / (float)aniZoom, SpriteEffects.FlipHorizontally, 0);
                                    }
                                    Rectangle partRect = new Rectangle((int)renderPart.location.X - GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width / 2, (int)renderPart.location.Y - GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height / 2, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Width, GameObject.palettes[renderPart.charaIndex, paletteIndex, renderPart.spriteIndex].Height);
                                    partRect.X /= aniZoom;
                                    partRect.Y /= aniZoom;
                                    partRect.Height /= aniZoom;
                                    partRect.Width /= aniZoom;
                                    partRect.X += (int)keyPosition.X;
                                    partRect.Y += (int)keyPosition.Y;

                                    if (partRect.Contains(Mouse.GetState().X, Mouse.GetState().Y))
                                    {
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X - 1, partRect.Y - 1, 1, partRect.Height + 2), new Color(255, 0, 0, 200));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X - 1, partRect.Y + partRect.Height, partRect.Width + 2, 1), new Color(255, 0, 0, 200));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X, partRect.Y - 1, partRect.Width + 1, 1), new Color(255, 0, 0, 200));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(partRect.X + partRect.Width + 1, partRect.Y, 1, partRect.Height), new Color(255, 0, 0, 200));
                                        if (LeftClick() && drawTool == 0)
                                        {
                                            dragPart = i;
                                        }
                                        spriteBatch[0].DrawString(font, GameObject.animations[animationIndex].frames[frameIndex].parts[i].location.X / aniZoom + "," + GameObject.animations[animationIndex].frames[frameIndex].parts[i].location.Y / aniZoom, new Vector2(partRect.X, partRect.Y - 25), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    }
                                }
                            }
                        }
                        // Draw hitboxes in frame
                        if (hitBoxesOn)
                        {

                            // Mirrored hitboxes are reflected by their right edge: a box spanning
                            // X 10 to 40 (X 10, Width 30) starts at −(10 + 30) = −40, so it spans
                            // −40 to −10 around keyPosition.X. With aniZoom 2 that start becomes
                            // −20 after integer division.
                            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].hitBoxes.Length; i++)
                            {
                                if (GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].index != -1)
                                {
                                    if (GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].attack == true)
                                    {
                                        spriteBatch[0].Draw(blankTex, new Rectangle(-(GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.X + GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width) / aniZoom + (int)keyPosition.X, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Y / aniZoom + (int)keyPosition.Y, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width / aniZoom, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Height / aniZoom), new Color(255, 100, 100, 80));
                                    }
                                    else
                                    {
                                        spriteBatch[0].Draw(blankTex, new Rectangle(-(GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.X + GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width) / aniZoom + (int)keyPosition.X, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Y / aniZoom + (int)keyPosition.Y, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width / aniZoom, GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Height / aniZoom), new Color(100, 100, 255, 80));
                                    }
                                }
                            }
                        }
                    }
                    // hitBoxTool is drawn in translucent green over the frame, in raw window
                    // pixels with no zoom or keyPosition applied. Its value is set outside this
                    // method.
                    spriteBatch[0].Draw(blankTex, hitBoxTool, new Color(100, 255, 100, 100));

                    // The cursor icon is drawn last so it sits on top of everything in this
                    // Deferred batch. Its top-left corner is the mouse position, so the 45-pixel
                    // icon hangs down and to the right of the hotspot.
                    spriteBatch[0].Draw(icons, new Rectangle(Mouse.GetState().X, Mouse.GetState().Y, 45, 45), new Rectangle(256, 64, 64, 64), Color.White);
                    // The previous states are stored only after every input check in this branch
                    // has run. If they were stored earlier, each IsKeyDown/IsKeyUp pair would
                    // compare the current state with itself and no key press would ever fire.
                    prevMouse = Mouse.GetState();
                    prevKey = Keyboard.GetState();
                    spriteBatch[0].End();
                    // UpdateAnimation is called from Draw, after the batch is closed, once per
                    // drawn frame while playAnimation is set.
                    if (playAnimation == true)
                    {
                        UpdateAnimation();
                    }

                    break;
                // The viewport is reset first because the stage select preview switches to
                // previewWindow part way through this branch.
                case 0:
                    GraphicsDevice.Viewport = defaultViewport;
                    graphics.GraphicsDevice.Clear(Color.Black);

                    // Points are shifted by −scroll, then scaled by windowSize × zoom; the last
                    // translation is zero. With scroll (0, 0), windowSize (1.5, 1.5) and zoom 1,
                    // the game point (100, 50) lands at window pixel (150, 75). The Z scale of the
                    // Vector3 is zero. The quit overlay reuses this camera2D, or whatever the
                    // branch leaves in it.
                    camera2D = Matrix.CreateTranslation(-scroll.X, -scroll.Y, 0) * Matrix.CreateScale(new Vector3(windowSize, 0) * zoom) * Matrix.CreateTranslation(0, 0, 0);
                    spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, DepthStencilState.Default, null, null, camera2D);
                    // Title stage 0 is the story sequence. storyStage picks the scene, and values
                    // with no case (6, or anything above 8) draw no scene of their own. The
                    // letterbox bars, the text box and the fade below are still drawn for those
                    // values.
                    if (titleScreen.stage == 0)
                    {
                        switch (titleScreen.storyStage)
                        {
                            case 0:
                                // Scene 0 is a white screen with two dark bands. The logo is
                                // centred horizontally: a 400-pixel logo on a 1280-pixel-wide
                                // screen starts at 640 − 200 = 440.
                                spriteBatch[0].Draw(blankTex, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                spriteBatch[0].Draw(blankTex, new Rectangle(0, 265, gameWidth, 10), new Color(32, 32, 32, 255));
                                spriteBatch[0].Draw(blankTex, new Rectangle(0, 340, gameWidth, 10), new Color(32, 32, 32, 255));
                                spriteBatch[0].Draw(studioLogo, new Vector2(gameWidth * 0.5f - studioLogo.Width * 0.5f, 208), Color.White);
                                // The origin is half the measured text width. SpriteBatch applies
                                // scale to the origin as well, so the text stays centred at
                                // gameWidth/2 + 6 even at scale 0.75.
                                spriteBatch[0].DrawString(font, "Presents...", new Vector2(gameWidth * 0.5f + 6, 342), Color.White, 0, new Vector2(font.MeasureString("Presents...").X * 0.5f, 0), .75f, SpriteEffects.None, 0);
                                break;
                            case 1:
                                spriteBatch[0].Draw(backgroundTexture, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                // The gradient strip is rotated by three quarter turns about (34,
                                // 42) in source pixels. The destination rectangle's long side,
                                // gameWidth × 2.5, therefore runs horizontally across the screen
                                // from the right edge. The other scenes reuse this call with
                                // different tints.
                                spriteBatch[0].Draw(gradient, new Rectangle(gameWidth, 0, gameHeight, (int)((float)gameWidth * 2.5f)), new Rectangle(0, 0, 34, 64), new Color(255, 255, 200, 150), MathHelper.PiOver2 * 3, new Vector2(34, 42), SpriteEffects.None, 0);
                                // Five pairs of black silhouettes follow. Each pair draws the same
                                // two regions of Map.sourceTex[1] at one spot, with its own
                                // rotation, scale and flip. The first region's origin (26, 0) is
                                // its top centre, and the second region's origin (217, 221) is the
                                // centre of its 434×442 source.
                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(190, 240), new Rectangle(295, 13, 52, 323), Color.Black, 0, new Vector2(26, 0), new Vector2(0.5f, .75f), SpriteEffects.None, 0);
                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(190, 200), new Rectangle(367, 0, 434, 442), Color.Black, 0, new Vector2(217, 221), new Vector2(0.5f, .5f), SpriteEffects.None, 0);

                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(350, 290), new Rectangle(295, 13, 52, 323), Color.Black, 0.1f, new Vector2(26, 0), new Vector2(.45f, .75f), SpriteEffects.FlipHorizontally, 0);
                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(350, 250), new Rectangle(367, 0, 434, 442), Color.Black, 0.1f, new Vector2(217, 221), new Vector2(.4f, .4f), SpriteEffects.FlipHorizontally, 0);

                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(750, 290), new Rectangle(295, 13, 52, 323), Color.Black, -0.3f, new Vector2(26, 0), new Vector2(.4f, .75f), SpriteEffects.FlipHorizontally, 0);
                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(750, 290), new Rectangle(367, 0, 434, 442), Color.Black, -0.3f, new Vector2(217, 221), new Vector2(.35f, .3f), SpriteEffects.None, 0);

                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(950, 260), new Rectangle(295, 13, 52, 323), Color.Black, 0.1f, new Vector2(26, 0), new Vector2(.55f, .75f), SpriteEffects.FlipHorizontally, 0);
                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(950, 230), new Rectangle(367, 0, 434, 442), Color.Black, 0.1f, new Vector2(217, 221), new Vector2(.51f, .5f), SpriteEffects.FlipHorizontally, 0);

                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(1050, 300), new Rectangle(295, 13, 52, 323), Color.Black, 0.2f, new Vector2(26, 0), new Vector2(.3f, .6f), SpriteEffects.FlipHorizontally, 0);
                                spriteBatch[0].Draw(Map.sourceTex[1], new Vector2(1050, 300), new Rectangle(367, 0, 434, 442), Color.Black, 0.2f, new Vector2(217, 221), new Vector2(.3f, .3f), SpriteEffects.FlipHorizontally, 0);
                                break;
                            case 2:
                                // Scene 2 is a dark red fill with an orange gradient strip, with
                                // the storyboard image placed at (150, 10) at its own size.
                                spriteBatch[0].Draw(blankTex, new Rectangle(0, 0, gameWidth, gameHeight), new Color(76, 0, 0, 255));
                                spriteBatch[0].Draw(gradient, new Rectangle(gameWidth, 0, gameHeight, (int)((float)gameWidth * 2.5f)), new Rectangle(0, 0, 34, 64), new Color(255, 78, 0, 255), MathHelper.PiOver2 * 3, new Vector2(34, 42), SpriteEffects.None, 0);
                                spriteBatch[0].Draw(storyBoard2, new Vector2(150, 10), Color.White);
                                break;
                            case 3:
                                spriteBatch[0].Draw(blankTex, new Rectangle(0, 0, gameWidth, gameHeight), new Color(32, 32, 32, 255));
                                spriteBatch[0].Draw(gradient, new Rectangle(gameWidth / 2, (int)gameHeight, gameWidth * 2, (int)((float)gameHeight * 3.0f)), new Rectangle(0, 0, 34, 64), new Color(255, 168, 0, 255), MathHelper.PiOver2 * 0, new Vector2(17, 34), SpriteEffects.None, 0);
                                // One source region is drawn four times as mirrored pairs. The
                                // inner pair is 59 wide at alpha 100. Its right copy starts at
                                // gameWidth − 300 − 59, so that copy's right edge is 300 pixels
                                // from the right, matching the 300-pixel inset on the left. The
                                // outer pair does the same with width 88 and a 100-pixel inset.
                                spriteBatch[0].Draw(Map.sourceTex[7], new Rectangle(300, 150, 59, 261), new Rectangle(599, 12, 177, 738), new Color(0, 0, 0, 100));
                                spriteBatch[0].Draw(Map.sourceTex[7], new Rectangle(gameWidth - 300 - 59, 150, 59, 261), new Rectangle(599, 12, 177, 738), new Color(0, 0, 0, 100));
                                spriteBatch[0].Draw(Map.sourceTex[7], new Rectangle(100, 100, 88, 391), new Rectangle(599, 12, 177, 738), Color.Black);
                                spriteBatch[0].Draw(Map.sourceTex[7], new Rectangle(gameWidth - 100 - 88, 100, 88, 391), new Rectangle(599, 12, 177, 738), Color.Black);
                                // Eleven sprites are spaced gameWidth/11 apart, using integer
                                // division, starting at x 20. Indices 4, 5 and 6 use source 67 and
                                // sit higher, at y 280; the rest use source 66 at y 340.
                                for (int i = 0; i < 11; i++)
                                {
                                    if (i == 4 || i == 5 || i == 6)
                                    {
                                        spriteBatch[0].Draw(GameObject.spriteSheet9.Texture, new Vector2((20 + (i * (gameWidth / 11))), 280), new Nullable<Rectangle>(GameObject.spriteSheet9.SourceRectangle(67)), Color.Black);

                                    }
                                    else
                                    {
                                        spriteBatch[0].Draw(GameObject.spriteSheet9.Texture, new Vector2((20 + (i * (gameWidth / 11))), 340), new Nullable<Rectangle>(GameObject.spriteSheet9.SourceRectangle(66)), Color.Black);

                                    }
                                }

                                break;
                            case 4:
                                spriteBatch[0].Draw(backgroundTexture3, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                spriteBatch[0].Draw(gradient, new Rectangle(gameWidth, 0, gameHeight, (int)((float)gameWidth * 2.5f)), new Rectangle(0, 0, 34, 64), new Color(255, 0, 0, 255), MathHelper.PiOver2 * 3, new Vector2(34, 42), SpriteEffects.None, 0);
                                // The cast title is flipped horizontally and tinted black. Its
                                // origin (34, 42) offsets it from the point at 45% of the screen
                                // width.
                                spriteBatch[0].Draw(castTitle, new Vector2(gameWidth * .45f, 150), new Rectangle(0, 0, castTitle.Width, castTitle.Height), Color.Black, 0, new Vector2(34, 42), new Vector2(1, 1), SpriteEffects.FlipHorizontally, 0f);

                                break;
                            case 5:
                                // Scene 5 draws the gradient from the left edge, turned a quarter
                                // turn about (0, 42), and then charaArt[0] as a black silhouette.
                                spriteBatch[0].Draw(backgroundTexture, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                spriteBatch[0].Draw(gradient, new Rectangle(0, 0, gameHeight, (int)((float)gameWidth * 2.5f)), new Rectangle(0, 0, 34, 64), new Color(255, 138, 0, 150), MathHelper.PiOver2 * 1, new Vector2(0, 42), SpriteEffects.None, 0);
                                spriteBatch[0].Draw(charaArt[0], new Vector2(50, 10), Color.Black);


                                break;

                            case 7:
                                // Scenes 7 and 8 share the background. Multiplying the tint by 0.5
                                // halves every channel, so Color(255, 0, 108, 80) becomes about
                                // (127, 0, 54, 40), which gives a fainter, premultiplied-style
                                // overlay.
                                spriteBatch[0].Draw(backgroundTexture4, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                spriteBatch[0].Draw(gradient, new Rectangle(gameWidth, 0, gameHeight, (int)((float)gameWidth * 2.5f)), new Rectangle(0, 0, 34, 64), new Color(255, 0, 108, 80) * 0.5f, MathHelper.PiOver2 * 3, new Vector2(34, 42), SpriteEffects.None, 0);

                                break;
                            case 8:
                                spriteBatch[0].Draw(backgroundTexture4, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                spriteBatch[0].Draw(gradient, new Rectangle(gameWidth, 0, gameHeight, (int)((float)gameWidth * 2.5f)), new Rectangle(0, 0, 34, 64), new Color(200, 0, 163, 80) * 0.5f, MathHelper.PiOver2 * 3, new Vector2(34, 42), SpriteEffects.None, 0);

                                // Player 1's character picks the portrait: character 0 uses
                                // charaArt[0], 1 uses charaArt[2], and 2 uses charaArt[1]. The
                                // score table icons use the same mapping. Other values draw no
                                // portrait.
                                switch (GetPlayerCharacter(0))
                                {
                                    case 0:
                                        spriteBatch[0].Draw(charaArt[0], new Rectangle(100, 40, charaArt[0].Width, charaArt[0].Height), Color.White);
                                        break;
                                    case 1:
                                        spriteBatch[0].Draw(charaArt[2], new Rectangle(100, 100, charaArt[2].Width, charaArt[2].Height), Color.White);
                                        break;
                                    case 2:
                                        spriteBatch[0].Draw(charaArt[1], new Rectangle(80, 80, charaArt[1].Width, charaArt[1].Height), Color.White);
                                        break;
                                }
                                break;


                        }
                        // From scene 1 on, black bands cover the top (0–63), a thin strip at
                        // 72–87, another at 408–423, and everything from 432 down. The scene shows
                        // between them, and through the 9-pixel gaps at 63–72 and 423–432.
                        if (titleScreen.storyStage > 0)
                        {
                            spriteBatch[0].Draw(blankTex, new Rectangle(0, 0, gameWidth, 63), Color.Black);
                            spriteBatch[0].Draw(blankTex, new Rectangle(0, 72, gameWidth, 15), Color.Black);
                            spriteBatch[0].Draw(blankTex, new Rectangle(0, 408, gameWidth, 15), Color.Black);
                            spriteBatch[0].Draw(blankTex, new Rectangle(0, 432, gameWidth, gameHeight), Color.Black);
                        }
                        // The text box is drawn after the letterbox so the story text appears on
                        // top of the bars.
                        textBox.Draw(spriteBatch[0]);

                        // A full-screen black overlay with alpha storyFade fades the whole scene,
                        // text box included, since it is drawn last in this stage.
                        if (titleScreen.storyFade > 0)
                        {
                            spriteBatch[0].Draw(blankTex, new Rectangle(0, 0, gameWidth, gameHeight), new Color(0, 0, 0, (int)titleScreen.storyFade));
                        }
                    }

                    // Stages 1 and 2 share the menu screens. Each element below is drawn only when
                    // Menu.type matches it.
                    if (titleScreen.stage == 1 || titleScreen.stage == 2)
                    {
                        spriteBatch[0].Draw(blankTitle, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);


                        // Draw glowing attack sparks
                        for (int i = 0; i < hitSparks.Length; i++)
                        {
                            // On the menu screens, any spark with a positive sparkType is drawn.
                            // Unlike gameplay, the alive flag is not checked here.
                            if (hitSparks[i].sparkType > 0)
                            {
                                spriteBatch[0].Draw(GetGraphicsSheet(hitSparks[i].texture, hitSparks[i].subTexture).Texture, new Vector2(hitSparks[i].position.X, hitSparks[i].position.Y), new Nullable<Rectangle>(hitSparks[i].sourceRect), hitSparks[i].color, hitSparks[i].rotation, hitSparks[i].origin, hitSparks[i].scale, SpriteEffects.None, 0);
                            }
                        }

                        // The title screen draws five black bands at fixed offsets from
                        // titleLogoPos.Y − 100. With titleLogoPos.Y at 300, the bands start at y
                        // 200, 220, 240, 392 and 424. They span −200 to 1800 across so they reach
                        // both screen edges at the usual window scales.
                        if (Menu.type == Menu.TITLE)
                        {
                            int moveY = (int)(titleLogoPos.Y - 100f);
                            spriteBatch[0].Draw(blankTex, new Rectangle(-200, moveY, 2000, 4), new Color(0, 0, 0, 176));
                            spriteBatch[0].Draw(blankTex, new Rectangle(-200, moveY + 20, 2000, 16), new Color(0, 0, 0, 176));
                            spriteBatch[0].Draw(blankTex, new Rectangle(-200, moveY + 40, 2000, 148), new Color(0, 0, 0, 176));
                            spriteBatch[0].Draw(blankTex, new Rectangle(-200, moveY + 192, 2000, 16), new Color(0, 0, 0, 176));
                            spriteBatch[0].Draw(blankTex, new Rectangle(-200, moveY + 224, 2000, 4), new Color(0, 0, 0, 176));
                            spriteBatch[0].Draw(castTitle, titleLogoPos + new Vector2(-87, -284), Color.White);
                        }
                        // Draw glowing effects on the screen
                        for (int i = 0; i < screenEffects.Length; i++)
                        {
                            // Screen effects of type 197 are held back here and drawn at the end
                            // of this stage, above the menu items and character art. All other
                            // positive types are drawn now, under the menus.
                            if (screenEffects[i].sparkType > 0 && screenEffects[i].sparkType != 197)
                            {
                                spriteBatch[0].Draw(GetGraphicsSheet(screenEffects[i].texture, screenEffects[i].subTexture).Texture, screenEffects[i].position, new Nullable<Rectangle>(screenEffects[i].sourceRect), screenEffects[i].color, screenEffects[i].rotation, screenEffects[i].origin, screenEffects[i].scale, SpriteEffects.None, 0);
                            }
                        }
                        // Menus other than the title show their own title bar. The title screen
                        // instead shows the credits, the version and charaArt[0] beside the logo.
                        if (Menu.type != Menu.TITLE)
                        {
                            Players[0].currentMenu.titleBar.DrawTitle(spriteBatch[0]);
                        }
                        else
                        {
                            // Entry 0 of voiceCreditsText is a header drawn slightly larger at x
                            // 7. The remaining entries fill a left column up to half the length,
                            // and a right column at x 242 beyond that. The right column moves up
                            // by (Length / 2) × 18 so it starts level with the left one. With 9
                            // entries the shift is 4 × 18 = 72, so entry 5 shares entry 1's row.
                            for (int i = 0; i < voiceCreditsText.Length; i++)
                            {
                                if (i > 0)
                                {
                                    if (i > voiceCreditsText.Length * 0.5f)
                                    {
                                        spriteBatch[0].DrawString(flatFont, voiceCreditsText[i], new Vector2(242, gameHeight - 124 + i * 18 - (voiceCreditsText.Length / 2) * 18), Color.White, 0, new Vector2(0, 0), new Vector2(.5f, .5f), SpriteEffects.None, 0);

                                    }
                                    else
                                    {
                                        spriteBatch[0].DrawString(flatFont, voiceCreditsText[i], new Vector2(7, gameHeight - 124 + i * 18), Color.White, 0, new Vector2(0, 0), new Vector2(.5f, .5f), SpriteEffects.None, 0);

                                    }
                                }
                                else
                                {
                                    spriteBatch[0].DrawString(flatFont, voiceCreditsText[i], new Vector2(7, gameHeight - 127 + i * 18), Color.White, 0, new Vector2(0, 0), new Vector2(.55f, .55f), SpriteEffects.None, 0);

                                }
                            }
                            for (int i = 0; i < titleCreditsText.Length; i++)
                            {
                                spriteBatch[0].DrawString(flatFont, titleCreditsText[i], new Vector2(gameWidth * 0.5f, gameHeight - 111 + i * 25), Color.White, 0, new Vector2(flatFont.MeasureString(titleCreditsText[i]).X * 0.5f, 0), new Vector2(.55f, .55f), SpriteEffects.None, 0);
                            }
                            // The version string is offset from the bottom-right corner by 0.55 of
                            // its measured size but drawn at scale 0.45. That leaves a margin of
                            // 0.1 of the text's size to the right and below it.
                            spriteBatch[0].DrawString(flatFont, version, new Vector2(gameWidth, gameHeight) - flatFont.MeasureString(version) * 0.55f, new Color(255, 60, 50, 255), 0, new Vector2(0, 0), new Vector2(.45f, .45f), SpriteEffects.None, 0);
                            spriteBatch[0].Draw(charaArt[0], titleLogoPos - new Vector2(440, 229), Color.White);
                        }

                        // Draw preview window
                        if (Menu.type == Menu.STAGE_SELECT)
                        {
                            // The open batch is ended before the viewport changes. Deferred
                            // batches render at End, so ending here flushes the menu under the
                            // full viewport, and the next batch renders inside previewWindow.
                            spriteBatch[0].End();
                            GraphicsDevice.Viewport = previewWindow;
                            spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, DepthStencilState.Default, null, null, camera2D);
                            // The preview crops a 586×280 region at (250, 114) from the chosen
                            // stage background into the top-left of the preview viewport. A stage
                            // with no case draws no background.
                            switch (stage)
                            {
                                case 0:
                                    spriteBatch[0].Draw(backgroundTexture, new Rectangle(0, 0, 586, 280), new Rectangle(250, 114, 586, 280), Color.White);
                                    break;
                                case 1:
                                    spriteBatch[0].Draw(backgroundTexture2, new Rectangle(0, 0, 586, 280), new Rectangle(250, 114, 586, 280), Color.White);
                                    break;
                                case 2:
                                    spriteBatch[0].Draw(backgroundTexture3, new Rectangle(0, 0, 586, 280), new Rectangle(250, 114, 586, 280), Color.White);
                                    break;
                                case 3:
                                    spriteBatch[0].Draw(backgroundTexture4, new Rectangle(0, 0, 586, 280), new Rectangle(250, 114, 586, 280), Color.White);
                                    break;
                            }
                            // The batch is closed before theMap.Draw, which is given the batch
                            // itself. zoom is set to 0.3 only for the length of that call and
                            // returns to 1 straight after.
                            spriteBatch[0].End();
                            zoom = .3f;
                            theMap.Draw(spriteBatch[0], 0, 4);
                            zoom = 1;
                            // The camera is rebuilt with no scroll and zoom 1 for the score table.
                            // The quit overlay reuses this matrix if it is shown while the stage
                            // select is open.
                            camera2D = Matrix.CreateTranslation(0,0, 0) * Matrix.CreateScale(new Vector3(windowSize, 0) * zoom) * Matrix.CreateTranslation(0, 0, 0);
                            spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);
                            // These border lines and the score table are queued in a Deferred
                            // batch and render only at End. The viewport is restored to
                            // defaultViewport just below, before End, so they draw over the full
                            // screen rather than inside the preview window.
                            spriteBatch[0].Draw(blankTex, new Rectangle(0,76,587,1), Color.Black);
                            spriteBatch[0].Draw(blankTex, new Rectangle(0,357,587,1), Color.Black);
                            spriteBatch[0].Draw(blankTex, new Rectangle(586,77,1,280), Color.Black);
                            spriteBatch[0].Draw(blankTex, new Rectangle(600, 76, 1000, 31), new Color(0, 0, 0, 160));


                            GraphicsDevice.Viewport = defaultViewport;
                            if(!arena)
                                spriteBatch[0].DrawString(font, "Hi Scores", new Vector2(602, 56), Color.White, 0, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0);
                            else
                                spriteBatch[0].DrawString(font, "Hi Scores", new Vector2(602, 56), Color.White, 0, new Vector2(0, 0), 0.95f, SpriteEffects.None, 0);
                            
                            // There is one row per stored score, each scoreSpacer pixels below the
                            // last. Every row gets a translucent band, a character icon and its
                            // text.
                            for (int i = 0; i < Zone.scoreSize; i++)
                            {
                                spriteBatch[0].Draw(blankTex, new Rectangle(600,124+ i * scoreSpacer, 1000,23), new Color(0,0,0,160));
                                // The icon comes from the character stored in the score. It shows
                                // a coloured square with a crop of that character's art, using the
                                // same character-to-charaArt mapping as the story portrait. Other
                                // character values get a band but no icon.
                                switch (Zones[Players[0].currentMenu.indexX].scores[i].character)
                                {
                                    case 0:
                                        spriteBatch[0].Draw(blankTex, new Rectangle(600, 113 + i * scoreSpacer, 34,34), new Color(0, 0, 0, 160));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(601, 114 + i * scoreSpacer, 32, 32), new Color(240,130,0, 255));
                                        spriteBatch[0].Draw(charaArt[0], new Rectangle(601, 114 + i * scoreSpacer, 32, 32), new Rectangle(180, 170, 90, 90), Color.White);
                                        break;
                                    case 1:
                                        spriteBatch[0].Draw(blankTex, new Rectangle(600, 113 + i * scoreSpacer, 34, 34), new Color(0, 0, 0, 160));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(601, 114 + i * scoreSpacer, 32, 32), new Color(10,180,250, 255));
                                        spriteBatch[0].Draw(charaArt[2], new Rectangle(601, 114 + i * scoreSpacer, 32, 32), new Rectangle(83, 0, 128, 128), Color.White);
                                        break;
                                    case 2:
                                        spriteBatch[0].Draw(blankTex, new Rectangle(600, 113 + i * scoreSpacer, 34, 34), new Color(0, 0, 0, 160));
                                        spriteBatch[0].Draw(blankTex, new Rectangle(601, 114 + i * scoreSpacer, 32, 32), new Color(240, 0, 20, 255));
                                        spriteBatch[0].Draw(charaArt[1], new Rectangle(601, 114 + i * scoreSpacer, 32, 32), new Rectangle(206, 13, 128, 128), Color.White);
                                        break;
                                }
                                // Outside arena mode the text reads Zones[0]. In arena mode it
                                // reads the zone selected by the menu's indexX, with slightly
                                // different positions and no stage or grade columns.
                                if (!arena)
                                {
                                    // The "#,##0" format groups thousands and always shows at
                                    // least one digit: 12345 prints "12,345" and 0 prints "0".
                                    // Colours step darker per row; row 3 of the score line is
                                    // Color(90, 183, 255).
                                    spriteBatch[0].DrawString(flatFont, Zones[0].scores[i].score.ToString("#,##0"), new Vector2(636, 92 + i * scoreSpacer), new Color(120 - (i * 10), 255 - (i * 24), 255), 0, new Vector2(0, 0), new Vector2(.7f, .8f), SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, GetDifficultyName(Zones[0].scores[i].difficulty), new Vector2(636, 128 + i * scoreSpacer), new Color(255 - (i * 10), 200 - (i * 24), 255 - (Zones[0].scores[i].difficulty)), 0, new Vector2(0, 0), .35f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, Zones[0].scores[i].KOs.ToString("#,##0"), new Vector2(813, 109 + i * scoreSpacer), new Color(255 - (i * 10), 180 - (i * 10), 20), 0, new Vector2(0, 0), .59f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, Zones[0].scores[i].fails.ToString("#,##0"), new Vector2(878, 113 + i * scoreSpacer), new Color(255 - (i * 10), 10, (i * 20)), 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, Zones[0].scores[i].time.currentTime, new Vector2(915, 106 + i * scoreSpacer), new Color(225 + (i * 3), 220 - (i * 18), 120 - (i * 6)), 0, new Vector2(0, 0), new Vector2(.5f, .6f), SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, "st: " + Zones[0].scores[i].stage, new Vector2(1095, 106 + i * scoreSpacer), new Color(115 + (i * 3),220 - (i * 18), 255 - (i * 6)), 0, new Vector2(0, 0), new Vector2(.45f, .55f), SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, GetGradeMark(Zones[0].scores[i].grade), new Vector2(1170, 100 + i * scoreSpacer), new Color(225 + (i * 3), 220 - (i * 18), 120 - (i * 6)), 0, new Vector2(0, 0), new Vector2(.75f, .75f), SpriteEffects.None, 0);
                                }
                                else
                                {
                                    spriteBatch[0].DrawString(flatFont, Zones[Players[0].currentMenu.indexX].scores[i].score.ToString("#,##0"), new Vector2(636, 98 + i * scoreSpacer), new Color(120 - (i * 10), 255 - (i * 24), 255), 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, GetDifficultyName(Zones[Players[0].currentMenu.indexX].scores[i].difficulty), new Vector2(636, 128 + i * scoreSpacer), new Color(255 - (i * 10), 200 - (i * 24), 255 - (Zones[Players[0].currentMenu.indexX].scores[i].difficulty) * 30), 0, new Vector2(0, 0), .35f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, Zones[Players[0].currentMenu.indexX].scores[i].KOs.ToString("#,##0"), new Vector2(823, 109 + i * scoreSpacer), new Color(255 - (i * 10), 180 - (i * 10), 20), 0, new Vector2(0, 0), .59f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, Zones[Players[0].currentMenu.indexX].scores[i].fails.ToString("#,##0"), new Vector2(898, 113 + i * scoreSpacer), new Color(255 - (i * 10), 10, (i * 20)), 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(flatFont, Zones[Players[0].currentMenu.indexX].scores[i].time.currentTime, new Vector2(945, 106 + i * scoreSpacer), new Color(225 + (i * 3), 220 - (i * 18), 120 - (i * 6)), 0, new Vector2(0, 0), new Vector2(.55f, .6f), SpriteEffects.None, 0);
                                }
                            }
                            // A translucent band across y 320 sits behind the stage selector that
                            // is drawn next.
                            spriteBatch[0].Draw(blankTex, new Rectangle(-60, 320, 2000, 31), new Color(0, 0, 0, 160));
                            // Draw the stage selector
                            Players[0].currentMenu.stageTitle.DrawStage(spriteBatch[0]);
                        }


                        // The character select and start screens draw their own content below. All
                        // other menus draw the elements of the current column, whose count is
                        // Menu.sizes[indexX].
                        if (Menu.type != Menu.CHARACTER_SELECT && Menu.type != Menu.START_GAME)
                        {
                            // While mapping buttons, the elements shown belong to the player doing
                            // the mapping (mappingIndex). When no one is mapping, player 1's menu
                            // is shown.
                            if (Menu.type == Menu.MAP_BUTTONS)
                            {
                                if (mappingIndex > -1)
                                {
                                    for (int i = 0; i < Menu.sizes[Players[mappingIndex].currentMenu.indexX]; i++)
                                    {
                                        Players[mappingIndex].currentMenu.Elements[Players[mappingIndex].currentMenu.indexX][i].Draw(spriteBatch[0]);
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < Menu.sizes[Players[0].currentMenu.indexX]; i++)
                                    {
                                        Players[0].currentMenu.Elements[Players[0].currentMenu.indexX][i].Draw(spriteBatch[0]);
                                    }
                                }

                            }
                            else
                            {
                                for (int i = 0; i < Menu.sizes[Players[0].currentMenu.indexX]; i++)
                                {
                                    Players[0].currentMenu.Elements[Players[0].currentMenu.indexX][i].Draw(spriteBatch[0]);
                                }
                            }


                            // Both stage select arrows are drawn plainly. Then the one that
                            // leftArrow picks is drawn again with arrowFlash over it. The
                            // arrowBump offsets nudge each arrow sideways, and the right arrow is
                            // the left arrow's texture flipped.
                            if (Menu.type == Menu.STAGE_SELECT)
                            {
                                spriteBatch[0].Draw(selectArrow, new Vector2(20 + arrowBumpLeft, 400), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                                spriteBatch[0].Draw(selectArrow, new Vector2(gameWidth - 76 + arrowBumpRight, 400), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.FlipHorizontally, 0);
                                if (leftArrow)
                                {
                                    spriteBatch[0].Draw(selectArrow, new Vector2(20 + arrowBumpLeft, 400), null, arrowFlash, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    spriteBatch[0].Draw(selectArrow, new Vector2(gameWidth - 76 + arrowBumpRight, 400), null, arrowFlash, 0, new Vector2(0, 0), 1, SpriteEffects.FlipHorizontally, 0);
                                }
                            }
                        }
                        else
                        {
                            if (Menu.type == Menu.CHARACTER_SELECT || Menu.type == Menu.START_GAME)
                            {
                                // Inactive players get a join prompt at playerSpacerX × i. Active
                                // players whose menu is active get the character carousel.
                                for (int i = 0; i < Players.Length; i++)
                                {
                                    if (!Players[i].active)
                                    {
                                        spriteBatch[0].DrawString(font, "< Join Up! >", new Vector2(playerSpacerX * i, gameHeight * 0.4f), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);
                                    }
                                    if (Players[i].active)
                                    {
                                        if (Players[i].currentMenu.active)
                                        {
                                            // The character art is drawn with spriteBatch[1] and
                                            // the HSL effect, so spriteBatch[0] must be ended
                                            // first and reopened afterwards. Each character gets
                                            // its own Begin/End because the effect parameters
                                            // change per character. A Deferred batch applies the
                                            // effect at End, so values set after Begin still take
                                            // effect.
                                            spriteBatch[0].End();

                                            // realIndex is TrueMod of j + indexX by
                                            // characterSelectSize. It indexes both charaArt and
                                            // the menu elements, so it must fall within both. j
                                            // counts down, so the j == 0 entry, the only one using
                                            // the player's chosen colour row indexY, is drawn last
                                            // and lands on top.
                                            for (int j = Menu.sizes.Length - 1; j > -1; j--)
                                            {
                                                int realIndex = TrueMod((j + Players[i].currentMenu.indexX), characterSelectSize);
                                                spriteBatch[1].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, HSL, camera2D);
                                                HSL.Parameters["flash"].SetValue(Players[i].currentMenu.Elements[realIndex][0].rectColor.ToVector4());
                                                // Non-front characters are recoloured with their
                                                // default select palette; only the front one uses
                                                // the palette the player is browsing.
                                                HSLStruct test = GetCharacterReferenceColor3(GetCharaArtPallete(realIndex, GetDefaultCharaSelectPalette(realIndex)));
                                                if (j == 0)
                                                {
                                                    test = GetCharacterReferenceColor3(GetCharaArtPallete(realIndex, Players[i].currentMenu.indexY));
                                                }
                                                // In hitbox debug mode, the computed colour values
                                                // are replaced by the tuning arrays at palSwitcher,
                                                // and those values are printed at the top so they
                                                // can be adjusted live.
                                                if (drawHitboxes)
                                                {
                                                    spriteBatch[1].DrawString(font, "R : " + ranger[palSwitcher] + " -- H: " + hueBlitz[palSwitcher] + " -- S: " + sachmo[palSwitcher] + " -- L: " + luminaire[palSwitcher], new Vector2(273, 60), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                                    test.hue = hueBlitz[palSwitcher];
                                                    test.sat = sachmo[palSwitcher];
                                                    test.lum = luminaire[palSwitcher];
                                                    test.range = ranger[palSwitcher];
                                                }
                                                HSL.Parameters["referenceColor"].SetValue(test.reference.ToVector4());
                                                HSL.Parameters["_hsl"].SetValue(new Vector3(test.hue, test.sat, test.lum));
                                                HSL.Parameters["_range"].SetValue(test.range);
                                                // _fringe is fixed at 0.1 for the carousel. The
                                                // gameplay actor pass further down does not set it
                                                // and keeps whatever value it last had.
                                                HSL.Parameters["_fringe"].SetValue(0.1f);
                                                // The origin is at the horizontal centre and 65% of
                                                // the art's height. Each element's position and
                                                // rectScale control where and how large that
                                                // character stands.
                                                spriteBatch[1].Draw(charaArt[realIndex], Players[i].currentMenu.Elements[realIndex][0].position, null, Color.White, 0, new Vector2(charaArt[realIndex].Width * 0.5f, charaArt[realIndex].Height * 0.65f), Players[i].currentMenu.Elements[realIndex][0].rectScale, SpriteEffects.None, 0);
                                                spriteBatch[1].End();
                                            }
                                            // spriteBatch[0] is reopened without an effect, using
                                            // the clamp sampler and the no-cull rasterizer, so the
                                            // stage title and later menu drawing are not shaded.
                                            spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);

                                            Players[i].currentMenu.stageTitle.DrawCharacter(spriteBatch[0]);
                                        }
                                    }
                                }
                                // The control hint is left off the start screen and shown only on
                                // character select.
                                if (Menu.type != Menu.START_GAME)
                                {
                                    spriteBatch[0].DrawString(font, "Left/Right: Character :: Up/Down: Color", new Vector2(573, 22), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                }
                            }
                        }

                        // Type-197 screen effects, held back earlier, are drawn here, after the
                        // menus and character art, so they sit above both.
                        for (int i = 0; i < screenEffects.Length; i++)
                        {
                            if (screenEffects[i].sparkType == 197)
                            {
                                spriteBatch[0].Draw(GetGraphicsSheet(screenEffects[i].texture, screenEffects[i].subTexture).Texture, new Vector2(screenEffects[i].position.X, screenEffects[i].position.Y), new Nullable<Rectangle>(screenEffects[i].sourceRect), screenEffects[i].color, screenEffects[i].rotation, screenEffects[i].origin, screenEffects[i].scale, SpriteEffects.None, 0);
                            }
                        }
                    }
                    spriteBatch[0].End();

                    break;
                // Gameplay draws in layers: screen-fixed background, back map layers, actors one
                // batch each, then sparks and projectiles in a second batch flushed after the
                // actors, front map layers, screen effects, and finally the HUD under a
                // screen-space camera.
                case 1:
                    // Draw shaky background
                    GraphicsDevice.Clear(Color.Black);
                    // In normal play the stage background and the back map layers are drawn.
                    // During a specialKO they are skipped and the screen is cleared white if any
                    // player is alive, red otherwise, so the actors further down show against a
                    // flat colour.
                    if (!specialKO)
                    {
                        // The background uses a scale-only camera, so it stays fixed to the screen
                        // whatever the game camera does.
                        camera2D = Matrix.CreateScale(new Vector3(windowSize, 0));
                        spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);

                        switch (stage)
                        {
                            case 0:

                                spriteBatch[0].Draw(backgroundTexture, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                break;
                            case 1:

                                spriteBatch[0].Draw(backgroundTexture2, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                break;
                            case 2:

                                spriteBatch[0].Draw(backgroundTexture3, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                break;
                            case 3:

                                spriteBatch[0].Draw(backgroundTexture4, new Rectangle(0, 0, gameWidth, gameHeight), Color.White);
                                break;
                        }

                        spriteBatch[0].End();
                        // The map draws itself from the given batch once that batch is closed.
                        // This call covers the layers behind the actors; a second call after the
                        // actors covers the ones in front.
                        theMap.Draw(spriteBatch[0], 0, 3);
                    }
                    else
                    {
                        // Draw killing blow effect
                        if (AnyPlayersAlive())
                        {
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        {
                            GraphicsDevice.Clear(Color.Red);
                        }

                    }


                    // Draw stuff in relation to the game's camera
                    camera2D = Matrix.CreateTranslation(-Player.scroll.X, -Player.scroll.Y, 0) * Matrix.CreateScale(new Vector3(windowSize, 0) * Player.zoom) * Matrix.CreateTranslation(cameraHalf.X * windowSize.X, cameraHalf.Y * windowSize.Y, 0);
                    // The game camera maps Player.scroll onto the screen point cameraHalf ×
                    // windowSize. With zoom 1, windowSize (1, 1) and cameraHalf (640, 360), the
                    // world point at Player.scroll lands at (640, 360). spriteBatch[1] stays open
                    // through the whole actor loop and flushes only at its End, which draws the
                    // sparks and projectiles over every actor.
                    spriteBatch[1].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);
                    // Draw actors
                    if (drawActors)
                    {
                        // drawOrder is walked up to its Capacity, and an entry with zLayer 10 acts
                        // as a terminator. Such an entry must appear within the list's Count,
                        // since indexing past Count throws.
                        for (int j = 0; j < drawOrder.Capacity; j++)
                        {
                            int i = drawOrder[j].index;
                            if (drawOrder[j].zLayer == 10f)
                            {
                                break;
                            }
                            // The HSL parameters are set from the actor's colorPal before its own
                            // batch begins. In hitbox debug mode the tuning arrays override them,
                            // as on character select.
                            HSLStruct test = GetCharacterReferenceColor3(actors[i].colorPal);
                            if (drawHitboxes)
                            {
                                test.hue = hueBlitz[palSwitcher];
                                test.sat = sachmo[palSwitcher];
                                test.lum = luminaire[palSwitcher];
                                test.range = ranger[palSwitcher];
                            }
                            HSL.Parameters["referenceColor"].SetValue(test.reference.ToVector4());
                            HSL.Parameters["_hsl"].SetValue(new Vector3(test.hue, test.sat, test.lum));
                            HSL.Parameters["_range"].SetValue(test.range);
                            HSL.Parameters["flash"].SetValue(actors[i].flash.ToVector4());

                            // Each actor gets its own Deferred batch with the HSL effect. The
                            // parameters set just above are the ones applied when this batch ends,
                            // so every actor can be recoloured differently.
                            spriteBatch[0].Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, HSL, camera2D);
                            // For pit actors a gradient is drawn above the attack box, starting
                            // 500 pixels above it and 456 tall. Its red and alpha pulse as
                            // sin(gradientTimer × 0.1) × 55 + 100, which runs from 45 to 155, and
                            // equals 100 when the timer is 0. The source rectangle trims a 1-pixel
                            // border from the gradient.
                            if (actors[i].pit && !specialKO && actors[i].actorType != -1)
                            {
                                spriteBatch[0].Draw(gradient, new Rectangle(actors[i].attackBox.X, actors[i].attackBox.Y - 500, actors[i].attackBox.Width, 456), new Rectangle(1, 1, gradient.Width - 2, gradient.Height - 2), new Color((int)(byte)((float)Math.Sin(gradientTimer * 0.1f) * 55 + 100), 0, 0, (int)(byte)((float)Math.Sin(gradientTimer * 0.1f) * 55 + 100)));

                            }
                            else
                            if (actors[i].actorType != -1 && !actors[i].invisible)
                            {
                                // In hitbox debug mode the hit box is drawn in blue and, while an
                                // attack is active, the attack box is drawn in red with a position
                                // readout. Type 78 actors are left out.
                                if (drawHitboxes && actors[i].actorType != 78)
                                {
                                    spriteBatch[0].Draw(blankTex, new Rectangle(actors[i].hitBox.X, actors[i].hitBox.Y, actors[i].hitBox.Width, actors[i].hitBox.Height), Color.Blue);
                                    if (actors[i].hitActive)
                                    {
                                        spriteBatch[0].Draw(blankTex, new Rectangle(actors[i].attackBox.X, actors[i].attackBox.Y, actors[i].attackBox.Width, actors[i].attackBox.Height), Color.Red);
                                        spriteBatch[0].DrawString(font, "pos:" + actors[i].position.X + "," + actors[i].position.Y, new Vector2(actors[i].position.X, actors[i].position.Y - 70), Color.White, 0, new Vector2(0, 0), .4f, SpriteEffects.None, 0);
                                    }
                                }
                                // When facingLeft is set, the authored pose is used as stored.
                                // Otherwise the mirrored branch negates each part's X offset and
                                // rotation and inverts its flip.
                                if (actors[i].facingLeft)
                                {
                                    // Only the first six part slots of the current frame are
                                    // drawn, so every frame's parts array needs at least six
                                    // entries. Null animations, frames with index -1 and parts
                                    // with index -1 are skipped.
                                    for (int p = 0; p < 6; p++)
                                    {
                                        if (GameObject.animations[actors[i].currentAnimation] != null)
                                        {
                                            if (GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].index != -1)
                                            {
                                                if (GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].index != -1)
                                                {
                                                    // The tint is chosen per part. During a specialKO
                                                    // every part is black, and type 78 actors are fully
                                                    // transparent. Otherwise type 78 actors use the
                                                    // actor's colour and everything else uses the part's
                                                    // stored colour.
                                                    if (specialKO)
                                                    {
                                                        colorMaster = Color.Black;
                                                        if(actors[i].actorType == 78)
                                                        {
                                                            colorMaster = new Color(0, 0, 0, 0);
                                                        }
                                                    }
                                                    else
                                                    if (actors[i].actorType == 78)
                                                    {
                                                        colorMaster = actors[i].color;
                                                    }
                                                    else
                                                    {
                                                        colorMaster = GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].color;
                                                    }

                                                    if (GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].flip == false)
                                                    {
                                                        // The source rectangle is found by a path string
                                                        // built from the part and the actor's palette. For
                                                        // charaIndex 2, palette 1 and spriteIndex 14 the
                                                        // string is "Characters\2\pal1\14.png". The position
                                                        // is location × actor scale + position + shake.
                                                        // Rotation adds the actor's rotation, the origin is
                                                        // the centre of the source rectangle, and the part's
                                                        // scale is multiplied by the actor's scale.
                                                        spriteBatch[0].Draw(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).Texture, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].location * actors[i].scale + actors[i].position + actors[i].shake, (Rectangle?)GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png"), colorMaster, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].rotation + actors[i].rotation, new Vector2((float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Width / 2), (float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Height / 2)), GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].scale * actors[i].scale, SpriteEffects.None, actors[i].zLayer);
                                                    }
                                                    else
                                                    {
                                                        spriteBatch[0].Draw(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).Texture, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].location * actors[i].scale + actors[i].position + actors[i].shake, (Rectangle?)GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png"), colorMaster, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].rotation + actors[i].rotation, new Vector2((float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Width / 2), (float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Height / 2)), GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].scale * actors[i].scale, SpriteEffects.FlipHorizontally, actors[i].zLayer);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int p = 0; p < 6; p++)
                                    {
                                        if (GameObject.animations[actors[i].currentAnimation] != null)
                                        {
                                            if (GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].index != -1)
                                            {
                                                if (GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].index != -1)
                                                {

                                                    if (specialKO)
                                                    {
                                                        colorMaster = Color.Black;
                                                        if (specialKO)
                                                        {
                                                            colorMaster = Color.Black;
                                                            if (actors[i].actorType == 78)
                                                            {
                                                                colorMaster = new Color(0, 0, 0, 0);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    if (actors[i].actorType == 78)
                                                    {
                                                        colorMaster = actors[i].color;
                                                    }
                                                    else
                                                    {
                                                        colorMaster = GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].color;
                                                    }
                                                    if (GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].flip == false)
                                                    {
                                                        // In the mirrored branch, the part's X offset and
                                                        // rotation are negated before the actor's rotation
                                                        // is added. A part not flipped in the data is drawn
                                                        // flipped, and the reverse.
                                                        spriteBatch[0].Draw(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).Texture, new Vector2(-GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].location.X, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].location.Y) * actors[i].scale + actors[i].position + actors[i].shake, (Rectangle?)GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png"), colorMaster, -GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].rotation + actors[i].rotation, new Vector2((float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Width / 2), (float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Height / 2)), GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].scale * actors[i].scale, SpriteEffects.FlipHorizontally, actors[i].zLayer);
                                                    }
                                                    else
                                                    {
                                                        spriteBatch[0].Draw(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).Texture, new Vector2(-GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].location.X, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].location.Y) * actors[i].scale + actors[i].position + actors[i].shake, (Rectangle?)GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png"), colorMaster, -GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].rotation + actors[i].rotation, new Vector2((float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Width / 2), (float)(GetGraphicsSheet(0, GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex).SourceRectangle("Characters\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].charaIndex + "\\pal" + actors[i].palette + "\\" + GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].spriteIndex + ".png").Height / 2)), GameObject.animations[actors[i].currentAnimation].frames[actors[i].currentFrame].parts[p].scale * actors[i].scale, SpriteEffects.None, actors[i].zLayer);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }



                                // Debug readouts are drawn per actor. The "X" marks player 1's
                                // attack target and is drawn again for every actor that reaches
                                // this point, so Players[0].index must be a valid actor index
                                // while debug drawing is on.
                                if (drawHitboxes && actors[i].actorType != 78)
                                {
                                    spriteBatch[0].DrawString(font, "X", actors[actors[Players[0].index].attackTarget].position, Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    if (actors[i].collision)
                                    {
                                        spriteBatch[0].DrawString(font, "!", new Vector2(actors[i].position.X, actors[i].position.Y - 58), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    }
                                    if (actors[i].ethereal)
                                    {
                                        spriteBatch[0].DrawString(font, "!ETH!", new Vector2(actors[i].position.X - 90, actors[i].position.Y - 52), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    }
                                    spriteBatch[0].DrawString(font, "ind: " + actors[i].index, new Vector2(actors[i].position.X, actors[i].position.Y - 52), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "job: " + actors[i].currentJob, new Vector2(actors[i].position.X, actors[i].position.Y - 38), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "act: " + actors[i].currentAction, new Vector2(actors[i].position.X, actors[i].position.Y - 25), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "tar: " + actors[i].attackTarget, new Vector2(actors[i].position.X, actors[i].position.Y - 12), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "actf: " + actors[i].curActionFrame, new Vector2(actors[i].position.X, actors[i].position.Y + 1), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "jobf: " + actors[i].jobFrame, new Vector2(actors[i].position.X, actors[i].position.Y + 14), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "st: " + actors[i].stage, new Vector2(actors[i].position.X, actors[i].position.Y - 66), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    spriteBatch[0].DrawString(font, "AtkPos", new Vector2(actors[i].attackPosition.X, actors[i].attackPosition.Y), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                                    // The charge readout fades from white toward red as chargeTime
                                    // grows: each of green and blue is 255 − chargeTime × 0.255,
                                    // cast to byte first. A chargeTime of 400 gives 255 − 102 =
                                    // 153.
                                    spriteBatch[0].DrawString(flatFont, actors[i].chargeTime.ToString(), new Vector2(actors[i].position.X, actors[i].position.Y + 24), new Color(255, 255 - (byte)(actors[i].chargeTime * 0.255f), 255 - (byte)(actors[i].chargeTime * 0.255f), 255), 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                                }
                            }
                            // Health bars and names are drawn only for actors whose AI value is
                            // above 4. Projectiles are skipped, and so is everything during a
                            // specialKO.
                            if (actors[i].AI > 4)
                            {
                                if (actors[i].actorType != -1 && !actors[i].projectile && !specialKO)
                                {
                                    // Draw player characters health and name
                                    if (actors[i].facingLeft)
                                    {
                                        // Type 26 actors get no name. They get a health frame only
                                        // while their health is above zero.
                                        if (actors[i].actorType != 26)
                                            spriteBatch[0].DrawString(flatFont, actors[i].name, actors[i].position + new Vector2(35, -85), new Color(255, 255, 255) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), .4f, SpriteEffects.None, 0);
                                        if (actors[i].actorType != 26 || actors[i].health > 0)
                                            spriteBatch[0].Draw(GameObject.healthFrame, new Vector2(actors[i].position.X + 35, actors[i].position.Y - 65), new Color(255, 255, 255) * (actors[i].healthFade / 255f));
                                        if (actors[i].health > 0)
                                        {
                                            // The bar length is health / maxHealth × 66, with
                                            // health cast to float first, so 30 of 120 health
                                            // gives 16.5. Every element is multiplied by
                                            // healthFade / 255, so the whole bar fades together.
                                            // For actors facing left the bar sits to their right;
                                            // otherwise it sits 115 pixels to their left.
                                            spriteBatch[0].Draw(blankTex, new Vector2(actors[i].position.X + 41, actors[i].position.Y - 61), null, new Color(255, 216, 0) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), new Vector2((float)actors[i].health / actors[i].maxHealth * 66, 6), SpriteEffects.None, 0);
                                            // A 3-pixel line over the top of the health bar shows
                                            // armour. While armorOn is set it shows armorHealth
                                            // against armorHealthMax in cyan; otherwise it shows
                                            // armorHealth against armorStun in dark red.
                                            if (actors[i].armorOn)
                                            {
                                                spriteBatch[0].Draw(blankTex, new Vector2(actors[i].position.X + 41, actors[i].position.Y - 61), null, new Color(0, 216, 255) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), new Vector2((float)actors[i].armorHealth / actors[i].armorHealthMax * 66, 3), SpriteEffects.None, 0);
                                            }
                                            else
                                            {
                                                spriteBatch[0].Draw(blankTex, new Vector2(actors[i].position.X + 41, actors[i].position.Y - 61), null, new Color(189, 28, 0) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), new Vector2((float)actors[i].armorHealth / actors[i].armorStun * 66, 3), SpriteEffects.None, 0);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (actors[i].actorType != 26)
                                            spriteBatch[0].DrawString(flatFont, actors[i].name, actors[i].position + new Vector2(-115, -85), new Color(255, 255, 255) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), .4f, SpriteEffects.None, 0);
                                        if (actors[i].actorType != 26 || actors[i].health > 0)
                                            spriteBatch[0].Draw(GameObject.healthFrame, new Vector2(actors[i].position.X - 115, actors[i].position.Y - 65), new Color(255, 255, 255) * (actors[i].healthFade / 255f));
                                        if (actors[i].health > 0)
                                        {
                                            spriteBatch[0].Draw(blankTex, new Vector2(actors[i].position.X - 109, actors[i].position.Y - 61), null, new Color(255, 216, 0) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), new Vector2((float)actors[i].health / actors[i].maxHealth * 66, 6), SpriteEffects.None, 0);
                                            if (actors[i].armorOn)
                                            {
                                                spriteBatch[0].Draw(blankTex, new Vector2(actors[i].position.X - 109, actors[i].position.Y - 61), null, new Color(0, 216, 255) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), new Vector2((float)actors[i].armorHealth / actors[i].armorHealthMax * 66, 3), SpriteEffects.None, 0);
                                            }
                                            else
                                            {
                                                spriteBatch[0].Draw(blankTex, new Vector2(actors[i].position.X - 109, actors[i].position.Y - 61), null, new Color(189, 28, 0) * (actors[i].healthFade / 255f), 0, new Vector2(0, 0), new Vector2((float)actors[i].armorHealth / actors[i].armorStun * 66, 3), SpriteEffects.None, 0);
                                            }
                                        }
                                    }
                                    // For an actor off screen, an arrow is drawn at Player.scroll,
                                    // rotated toward the actor. Its origin sits three
                                    // arrow-heights below the sprite's top, so the arrow appears
                                    // out from the scroll point in the actor's direction and not
                                    // on top of it.
                                    if (GetOffScreen(i))
                                    {
                                        spriteBatch[0].Draw(arrow, Player.scroll, new Rectangle(0, 0, arrow.Width, arrow.Height), new Color(240, 220, 10, 230), VectorToAngle(actors[i].position - Player.scroll), new Vector2(arrow.Width * 0.5f, arrow.Height * 3), new Vector2(.5f, 1.0f), SpriteEffects.None, 0);
                                    }
                                }
                            }
                            // Each actor's batch is closed here, which renders that actor with its
                            // own HSL parameters before the next actor's batch begins.
                            spriteBatch[0].End();
                        }
                    }
                    // Draw glowing attack sparks
                    if (!specialKO)
                    {
                        // Sparks go into spriteBatch[1], which is still open, so they render when
                        // it ends after the projectiles. Only live sparks with a positive type are
                        // drawn.
                        for (int i = 0; i < hitSparks.Length; i++)
                        {
                            if (hitSparks[i].sparkType > 0 && hitSparks[i].alive)
                            {
                                if (specialKO)
                                {
                                    colorMaster = Color.Black;
                                }
                                else
                                {
                                    colorMaster = hitSparks[i].color;
                                }
                                // Sparks follow the actors' convention: facingLeft draws unflipped
                                // and otherwise the sprite is flipped horizontally.
                                if (hitSparks[i].facingLeft)
                                {
                                    spriteBatch[1].Draw(GetGraphicsTexture(hitSparks[i].texture, hitSparks[i].subTexture), new Vector2(hitSparks[i].position.X, hitSparks[i].position.Y), new Nullable<Rectangle>(hitSparks[i].sourceRect), colorMaster, hitSparks[i].rotation, hitSparks[i].origin, hitSparks[i].scale, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    spriteBatch[1].Draw(GetGraphicsTexture(hitSparks[i].texture, hitSparks[i].subTexture), new Vector2(hitSparks[i].position.X, hitSparks[i].position.Y), new Nullable<Rectangle>(hitSparks[i].sourceRect), colorMaster, hitSparks[i].rotation, hitSparks[i].origin, hitSparks[i].scale, SpriteEffects.FlipHorizontally, 0);
                                }

                            }
                        }
                    }
                    // Draw projectiles
                    for (int i = 0; i < actors.Capacity; i++)
                    {
                        // Type 26 actors are drawn from their map texture at scale 1, about their
                        // own centre. Unlike the sparks, this pass runs during a specialKO too and
                        // tints them black.
                        if (actors[i].actorType != -1 && !actors[i].invisible)
                        {
                            if (actors[i].actorType == 26)
                            {
                                if (specialKO)
                                {
                                    colorMaster = Color.Black;
                                }
                                else
                                {
                                    colorMaster = actors[i].color;
                                }
                                if (actors[i].facingLeft)
                                {
                                    spriteBatch[1].Draw(GetMapTexture(actors[i].texture), actors[i].position + actors[i].shake, new Nullable<Rectangle>(actors[i].sourceRect), colorMaster, actors[i].rotation, actors[i].center, 1, SpriteEffects.None, 0);
                                }
                                else
                                {
                                    spriteBatch[1].Draw(GetMapTexture(actors[i].texture), actors[i].position + actors[i].shake, new Nullable<Rectangle>(actors[i].sourceRect), colorMaster, actors[i].rotation, actors[i].center, 1, SpriteEffects.FlipHorizontally, 0);
                                }

                            }
                        }
                    }
                    // Ending spriteBatch[1] renders all queued sparks and projectiles now, over
                    // every actor drawn above.
                    spriteBatch[1].End();
                    if (!specialKO)
                    {
                        // The front map layers are drawn after the actors and sparks so scenery
                        // can cover them. They are skipped during a specialKO.
                        theMap.Draw(spriteBatch[0], 3, 4);
                    }


                    // Draw UI in relation to the game camera
                    camera2D = Matrix.CreateTranslation(-Player.scroll.X, -Player.scroll.Y, 0) * Matrix.CreateScale(new Vector3(windowSize, 0) * Player.zoom) * Matrix.CreateTranslation(cameraHalf.X * windowSize.X, cameraHalf.Y * windowSize.Y, 0);

                    // Screen effects use the game camera in Immediate mode, so each draw reaches
                    // the screen in call order.
                    spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);

                    // Draw screen effects
                    for (int i = 0; i < screenEffects.Length; i++)
                    {
                        if (screenEffects[i].sparkType > 0)
                        {
                            if (screenEffects[i].sparkType == 233)
                            {
                                // Types 233 and 234 show Zvelocity as a number instead of a
                                // sprite. "##0" rounds to a whole number with at least one digit,
                                // so 7.6 prints "8". The origin is the full size of the string as
                                // measured with font, which places the text's bottom-right corner
                                // near the effect's position.
                                spriteBatch[0].DrawString(bonusFont, screenEffects[i].Zvelocity.ToString("##0"), screenEffects[i].position, screenEffects[i].color, screenEffects[i].rotation, font.MeasureString(screenEffects[i].Zvelocity.ToString("##0")), screenEffects[i].scale, SpriteEffects.None, 0);
                            }
                            else if (screenEffects[i].sparkType == 234)
                            {
                                spriteBatch[0].DrawString(flatFont, screenEffects[i].Zvelocity.ToString("##0"), screenEffects[i].position, screenEffects[i].color, screenEffects[i].rotation, font.MeasureString(screenEffects[i].Zvelocity.ToString("##0")), screenEffects[i].scale, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch[0].Draw(GetGraphicsSheet(screenEffects[i].texture, screenEffects[i].subTexture).Texture, screenEffects[i].position, new Nullable<Rectangle>(screenEffects[i].sourceRect), screenEffects[i].color, screenEffects[i].rotation, screenEffects[i].origin, screenEffects[i].scale, SpriteEffects.None, 0);
                            }
                        }
                    }
                    spriteBatch[0].End();
                    // From here the HUD uses a scale-only camera, so its positions are screen
                    // coordinates at game resolution and ignore the game camera's scroll and zoom.
                    camera2D = Matrix.CreateScale(new Vector3(windowSize, 0) * zoom);
                    spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);
                    // Draw character indicator
                    for (int i = 0; i < Players.Length; i++)
                    {
                        // statusX and statusY are offset in proportion to this player's shake and
                        // the health lost since prevHealth, and are taken back after the player's
                        // panel is drawn. The jolt therefore moves only that player's panel.
                        if (Players[i].alive && Players[i].active && actors[Players[i].index].health > 0 && !Transition)
                        {
                            statusX += (int)((actors[Players[i].index].shake.X * ((actors[Players[i].index].prevHealth - actors[Players[i].index].health) / actors[Players[i].index].maxHealth) * 40));
                            statusY += (int)((actors[Players[i].index].shake.Y * ((actors[Players[i].index].prevHealth - actors[Players[i].index].health) / actors[Players[i].index].maxHealth) * 40));

                        }
                        //Draw UI elements in relation to the UI camera
                        if (Players[i].active && (Players[i].index != -1 || !hardcore))
                        {
                            // Each panel is placed at 60 + i × playerSpacerX across and 94 + i ×
                            // playerSpacerY down. The flash layer over it takes its red channel
                            // from criticalColor.
                            spriteBatch[0].Draw(frameBack, new Rectangle(60 + i * playerSpacerX + statusX, 94 + statusY + i * playerSpacerY, frameBack.Width, frameBack.Height), Color.White);
                            spriteBatch[0].Draw(frameBackFlash, new Rectangle(60 + i * playerSpacerX + statusX, 94 + statusY + i * playerSpacerY, frameBack.Width, frameBack.Height), new Color((int)(byte)Players[i].criticalColor, 49, 49, 255));
                            if (Players[i].alive)
                            {
                                if (!Transition)
                                {
                                    // healthSizer eases 12% of the way toward its target each
                                    // frame. The target is health / maxHealth × (bar width − bar
                                    // height + 2). For a 200×20 bar at half health the target is
                                    // 91; a bar at 182 moves to 182 + (91 − 182) × 0.12 ≈ 171.1.
                                    // It does not move during a Transition.
                                    Players[i].healthSizer += (((actors[Players[i].index].health / actors[Players[i].index].maxHealth) * (healthBar.Width - healthBar.Height + 2)) - Players[i].healthSizer) * 0.12f;
                                }
                                // Bars are cut from the right-hand end of their texture: the
                                // source starts at width − size − height + 2 and is size + height
                                // − 2 wide. For a 200×20 bar at size 91, that is x 91 to 200. Even
                                // at size 0 the rightmost height − 2 pixels still show as an end
                                // cap.
                                spriteBatch[0].Draw(subHealthBar, new Rectangle(75 + i * playerSpacerX + statusX, 101 + statusY + i * playerSpacerY, (int)(Players[i].healthSubSizer) + subHealthBar.Height - 2, subHealthBar.Height), new Rectangle(subHealthBar.Width - (int)(Players[i].healthSubSizer) - subHealthBar.Height + 2, 0, (int)(Players[i].healthSubSizer) + subHealthBar.Height - 2, subHealthBar.Height), Color.White);
                                spriteBatch[0].Draw(healthBar, new Rectangle(75 + i * playerSpacerX + statusX, 101 + statusY + i * playerSpacerY, (int)(Players[i].healthSizer) + healthBar.Height - 2, healthBar.Height), new Rectangle(healthBar.Width - (int)(Players[i].healthSizer) - healthBar.Height + 2, 0, (int)(Players[i].healthSizer) + healthBar.Height - 2, healthBar.Height), new Color(255, 175 + (byte)(80 * (actors[Players[i].index].health / actors[Players[i].index].maxHealth)), 255, 255));
                                if (!Transition)
                                {
                                    // The wild bar eases the same way against Wild / 100, so a
                                    // Wild of 100 fills it.
                                    Players[i].wildSizer += (((actors[Players[i].index].Wild / 100f) * (wildBar.Width - wildBar.Height + 2)) - Players[i].wildSizer) * 0.12f;
                                }
                                spriteBatch[0].Draw(wildSubBar, new Rectangle(187 + i * playerSpacerX + statusX, 116 + statusY + i * playerSpacerY, (int)(Players[i].wildSubSizer) + wildSubBar.Height - 2, wildSubBar.Height), new Rectangle(wildSubBar.Width - (int)(Players[i].wildSubSizer) - wildSubBar.Height + 2, 0, (int)(Players[i].wildSubSizer) + wildSubBar.Height - 2, wildSubBar.Height), Color.White);
                                spriteBatch[0].Draw(wildBar, new Rectangle(187 + i * playerSpacerX + statusX, 116 + statusY + i * playerSpacerY, (int)(Players[i].wildSizer) + wildBar.Height - 2, wildBar.Height), new Rectangle(wildBar.Width - (int)(Players[i].wildSizer) - wildBar.Height + 2, 0, (int)(Players[i].wildSizer) + wildBar.Height - 2, wildBar.Height), new Color(255, (int)(byte)(Players[i].wildColor), 255, 255));
                                // The panic marker sits PanicThreshold × 2.05 pixels along the
                                // wild bar, so a threshold of 60 puts it about 123 pixels in. It
                                // turns red, as the PANIC label below does, once Wild reaches the
                                // threshold.
                                if (actors[Players[i].index].Wild >= Players[i].PanicThreshold)
                                {
                                    spriteBatch[0].Draw(wildThreshold, new Rectangle(184 + i * playerSpacerX + (int)(Players[i].PanicThreshold * 2.05f) + statusX - wildThreshold.Width + 18, 116 + statusY + i * playerSpacerY, wildThreshold.Width, wildThreshold.Height), Color.Red);
                                }
                                else
                                {
                                    spriteBatch[0].Draw(wildThreshold, new Rectangle(184 + i * playerSpacerX + (int)(Players[i].PanicThreshold * 2.05f) + statusX - wildThreshold.Width + 18, 116 + statusY + i * playerSpacerY, wildThreshold.Width, wildThreshold.Height), Color.White);
                                }

                            }
                            spriteBatch[0].Draw(statusBar, new Rectangle(48 + i * playerSpacerX + statusX, 94 + statusY + i * playerSpacerY, statusBar.Width, statusBar.Height), Color.White);

                            if (Players[i].active)
                            {
                                if (Players[i].alive)
                                {
                                    spriteBatch[0].DrawString(flatFont, "WILD", new Vector2(177 + i * playerSpacerX + statusX, 125 + statusY + i * playerSpacerY), new Color(255, 110, 30, 255), 0, new Vector2(0, 0), new Vector2(.3f, .5f), SpriteEffects.None, 0);
                                    if (actors[Players[i].index].Wild >= Players[i].PanicThreshold)
                                    {
                                        spriteBatch[0].DrawString(flatFont, "PANIC", new Vector2(188 + i * playerSpacerX + (int)(Players[i].PanicThreshold * 2.05f) + statusX - wildThreshold.Width + 12, 130 + statusY + i * playerSpacerY), new Color(255, 100, 100, 255), 0, new Vector2(0, 0), .3f, SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        spriteBatch[0].DrawString(flatFont, "PANIC", new Vector2(188 + i * playerSpacerX + (int)(Players[i].PanicThreshold * 2.05f) + statusX - wildThreshold.Width + 12, 130 + statusY + i * playerSpacerY), new Color(128, 128, 118, 255), 0, new Vector2(0, 0), .3f, SpriteEffects.None, 0);
                                    }
                                }
                            }
                            // Each score keeper entry is drawn twice at the same place: first in
                            // its colour, then in its flash colour. The flash colour can be faded
                            // on its own. Columns are offset by i × playerSpacerX × 0.9 per
                            // player.
                            if (displayScore)
                            {
                                for (int s = 0; s < Player.columnMax; s++)
                                {
                                    for (int x = 0; x < Player.keeperSize; x++)
                                    {
                                        spriteBatch[0].DrawString(flatFont, Players[i].scoreKeepers[s, x].data, Players[i].scoreKeepers[s, x].position + new Vector2(i * playerSpacerX * 0.9f, 0), Players[i].scoreKeepers[s, x].color, 0, Players[i].scoreKeepers[s, x].origin, Players[i].scoreKeepers[s, x].scale, SpriteEffects.None, 0);
                                        spriteBatch[0].DrawString(flatFont, Players[i].scoreKeepers[s, x].data, Players[i].scoreKeepers[s, x].position + new Vector2(i * playerSpacerX * 0.9f, 0), Players[i].scoreKeepers[s, x].flash, 0, Players[i].scoreKeepers[s, x].origin, Players[i].scoreKeepers[s, x].scale, SpriteEffects.None, 0);
                                    }
                                }

                            }

                            // The bonus is split into a whole part and a two-digit fraction: 3.456
                            // shows "3" followed by ".46". The text grows with the bonus, at 0.4 +
                            // Bonus × 0.006 for the whole part. The fraction is placed after the
                            // whole part's measured width. Each part is drawn in two fonts whose
                            // colours are both derived from Bonus × 12.75.
                            spriteBatch[0].DrawString(bonusFont2, Math.Truncate(Players[i].Bonus).ToString(), new Vector2(statusX + 330 + i * playerSpacerX, statusY + 65 + i * playerSpacerY), new Color(255 - Players[i].Bonus * 12.75f, 255 - Players[i].Bonus * 12.75f, 255 - Players[i].Bonus * 12.75f, 255 - Players[i].Bonus * 12.75f), 0, new Vector2(0, 0), (0.4f + Players[i].Bonus * 0.006f), SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(bonusFont2, (Players[i].Bonus - Math.Truncate(Players[i].Bonus)).ToString(".00"), new Vector2(statusX + 330 + i * playerSpacerX + bonusFont.MeasureString(Math.Truncate(Players[i].Bonus).ToString()).X * (0.4f + Players[i].Bonus * 0.007f), statusY + 65 + i * playerSpacerY), new Color(255 - Players[i].Bonus * 12.75f, 255 - Players[i].Bonus * 12.75f, 255 - Players[i].Bonus * 12.75f, 255 - Players[i].Bonus * 12.75f), 0, new Vector2(0, 0), 0.3f + Players[i].Bonus * 0.002f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(bonusFont, Math.Truncate(Players[i].Bonus).ToString(), new Vector2(statusX + 330 + i * playerSpacerX, statusY + 65 + i * playerSpacerY), new Color(1, 1, 1, 1) * Players[i].Bonus * 12.75f, 0, new Vector2(0, 0), (0.4f + Players[i].Bonus * 0.006f), SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(bonusFont, (Players[i].Bonus - Math.Truncate(Players[i].Bonus)).ToString(".00"), new Vector2(statusX + 330 + i * playerSpacerX + bonusFont.MeasureString(Math.Truncate(Players[i].Bonus).ToString()).X * (0.4f + Players[i].Bonus * 0.007f), statusY + 65 + i * playerSpacerY), new Color(1, 1, 1, 1) * Players[i].Bonus * 12.75f, 0, new Vector2(0, 0), 0.3f + Players[i].Bonus * 0.002f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "RANK", new Vector2(statusX + 295 + i * playerSpacerX, statusY + 78 + i * playerSpacerY), new Color(131, 191, 230, 255), 0, new Vector2(0, 0), .3f, SpriteEffects.None, 0);
                            // The defeat tally is centred by subtracting half its measured width.
                            // "-###.#" prints 2 as "-2", so 2 stage defeats out of 7 show as
                            // "-2/7".
                            if (!arena && Players[i].defeats > 0)
                            {
                                spriteBatch[0].DrawString(flatFont, (Players[i].stageDefeats[currentZone]).ToString("-###.#") + "/" + Players[i].defeats.ToString("###.#"), new Vector2(statusX + 325 + i * playerSpacerX - flatFont.MeasureString((Players[i].stageDefeats[currentZone]).ToString("-###.#") + "/" + Players[i].defeats.ToString("###.#")).X * 0.5f, statusY + 59 + i * playerSpacerY), new Color(255, 50, 100, 255), 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                            }
                            spriteBatch[0].DrawString(font, Players[i].name, new Vector2(statusX + 54 + i * playerSpacerX, statusY + 104 + i * playerSpacerY), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "KO:", new Vector2(statusX + 54 + i * playerSpacerX, statusY + 135 + i * playerSpacerY), new Color(255, 185, 50, 255), 0, new Vector2(0, 0), .3f, SpriteEffects.None, 0);
                            // Outside arena mode the KO count is for the current stage; in arena
                            // mode it is the player's total.
                            if (!arena)
                            {
                                spriteBatch[0].DrawString(flatFont, Players[i].stageKO.ToString(), new Vector2(statusX + 76 + i * playerSpacerX, statusY + 123 + i * playerSpacerY), new Color(255, 185, 50, 255), 0, new Vector2(0, 0), .75f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch[0].DrawString(flatFont, Players[i].KOs.ToString(), new Vector2(statusX + 76 + i * playerSpacerX, statusY + 123 + i * playerSpacerY), new Color(255, 185, 50, 255), 0, new Vector2(0, 0), .75f, SpriteEffects.None, 0);
                            }

                            // The bonus sparkles are drawn inside the per-player loop, so the
                            // whole set is drawn once for each player panel that reaches this
                            // point.
                            for (int j = 0; j < bonusSparkles.Length; j++)
                            {
                                if (bonusSparkles[j].sparkType > 0 && bonusSparkles[j].alive)
                                {
                                    spriteBatch[0].Draw(GetGraphicsSheet(bonusSparkles[j].texture, bonusSparkles[j].subTexture).Texture, new Vector2(bonusSparkles[j].position.X, bonusSparkles[j].position.Y), new Nullable<Rectangle>(bonusSparkles[j].sourceRect), bonusSparkles[j].color, bonusSparkles[j].rotation, bonusSparkles[j].origin, bonusSparkles[j].scale, SpriteEffects.None, 0);
                                }
                            }
                            // While ignoreScoring is set, "N/A" replaces the score; otherwise the
                            // score uses the same "#,##0" grouping as the score table.
                            if (ignoreScoring)
                            {
                                spriteBatch[0].DrawString(font, "N/A", new Vector2(statusX + i * playerSpacerX + 90, statusY + 57 + i * playerSpacerY), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch[0].DrawString(font, Players[i].score.ToString("#,##0"), new Vector2(statusX + i * playerSpacerX + 90, statusY + 57 + i * playerSpacerY), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            }

                            // This takes back the jolt offset added at the start of this player's
                            // panel, so the next player's panel starts from the unshaken status
                            // position.
                            if (Players[i].alive && actors[Players[i].index].health > 0 && !Transition)
                            {
                                statusX -= (int)((actors[Players[i].index].shake.X * ((actors[Players[i].index].prevHealth - actors[Players[i].index].health) / actors[Players[i].index].maxHealth) * 40));
                                statusY -= (int)((actors[Players[i].index].shake.Y * ((actors[Players[i].index].prevHealth - actors[Players[i].index].health) / actors[Players[i].index].maxHealth) * 40));
                            }

                            // Portraits and recovery timers appear only when more than one player
                            // is active.
                            if (GetPlayersActive() > 1)
                            {
                                if (!Players[i].alive)
                                {
                                    spriteBatch[0].End();
                                    // The batch is reopened in Immediate mode with the HSL effect,
                                    // which applies the effect at each Draw. The parameters are
                                    // set before the Draw, so the fallen player's portrait is
                                    // recoloured with that player's colour at a quarter of its
                                    // size.
                                    spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, HSL, camera2D);
                                    HSLStruct test = GetCharacterReferenceColor3(Players[i].color);
                                    HSL.Parameters["referenceColor"].SetValue(test.reference.ToVector4());
                                    HSL.Parameters["_hsl"].SetValue(new Vector3(test.hue, test.sat, test.lum));
                                    HSL.Parameters["_range"].SetValue(test.range);
                                    HSL.Parameters["_fringe"].SetValue(0.1f);
                                    spriteBatch[0].Draw(charaArt[Players[i].menuIndex], new Vector2((statusX + 205 + i * playerSpacerX), (statusY + 140 + i * playerSpacerY)), null, Color.White, 0, new Vector2(charaArt[Players[i].menuIndex].Width * 0.5f, charaArt[Players[i].menuIndex].Height * 0.65f), 0.25f, SpriteEffects.None, 0);

                                    spriteBatch[0].End();
                                    spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);
                                }
                                // While KOTimer is above zero, a "Recover:" countdown is shown on
                                // that player's panel.
                                if (Players[i].KOTimer > 0)
                                {
                                    spriteBatch[0].DrawString(font, "Recover: " + Players[i].KOTimer, new Vector2(statusX + 90 + i * playerSpacerX, statusY + 86 + i * playerSpacerY), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                                }
                            }
                        }
                        else
                        {
                            // A player slot that is not shown offers "Join Up!" in normal play. In
                            // arena or hardcore mode it shows "Game Over" instead, with a
                            // different x offset for the longer text.
                            if (!arena && !hardcore)
                            {
                                spriteBatch[0].DrawString(font, "< Join Up! >", new Vector2(statusX + 128 + i * playerSpacerX, statusY + 68), Color.White, 0, new Vector2(0, 0), new Vector2(0.75f, 0.75f), SpriteEffects.None, 0);
                            }
                            else
                            {
                                spriteBatch[0].DrawString(font, "< Game Over >", new Vector2(statusX + 28 + i * playerSpacerX, statusY + 68), Color.White, 0, new Vector2(0, 0), new Vector2(0.75f, 0.75f), SpriteEffects.None, 0);
                            }
                            if (displayScore && Players[i].active)
                            {
                                for (int s = 0; s < Player.columnMax; s++)
                                {
                                    for (int x = 0; x < Player.keeperSize; x++)
                                    {
                                        // This path offsets score columns by a fixed 533 pixels
                                        // per player, not by playerSpacerX × 0.9 as the active
                                        // path does.
                                        spriteBatch[0].DrawString(flatFont, Players[i].scoreKeepers[s, x].data, Players[i].scoreKeepers[s, x].position + new Vector2(i * 533, 0), Players[i].scoreKeepers[s, x].color, 0, Players[i].scoreKeepers[s, x].origin, Players[i].scoreKeepers[s, x].scale, SpriteEffects.None, 0);
                                        spriteBatch[0].DrawString(flatFont, Players[i].scoreKeepers[s, x].data, Players[i].scoreKeepers[s, x].position + new Vector2(i * 533, 0), Players[i].scoreKeepers[s, x].flash, 0, Players[i].scoreKeepers[s, x].origin, Players[i].scoreKeepers[s, x].scale, SpriteEffects.None, 0);
                                    }
                                }

                            }
                        }

                        // Debug readouts
                        if (drawHitboxes)
                        {
                            // These debug readouts sit at fixed offsets from the status position.
                            // Most of them repeat for each player, and only the assault timer and
                            // the player position differ between players.
                            spriteBatch[0].DrawString(font, assaultBase + " - " + GetEnemyTotal() + " x " + assaultInfluence, new Vector2(statusX + 360, statusY + 150), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, Players[i].assaultTimer.ToString(), new Vector2(statusX + 270 + i * 100, statusY + 150), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "char: " + charaCount, new Vector2(statusX + 360, statusY + 200), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "spark: " + sparkCount, new Vector2(statusX + 360, statusY + 250), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "scroll: " + scroll, new Vector2(statusX + 360, statusY + 275), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "exitTarget: " + exitTarget, new Vector2(statusX + 360, statusY + 390), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                            if (Players[i].active && Players[i].alive)
                            {
                                spriteBatch[0].DrawString(font, new Vector2((int)actors[Players[i].index].position.X, (int)actors[Players[i].index].position.Y).ToString(), new Vector2(statusX + 460, statusY + 125), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            }
                            for (int m = 0; m < 4; m++)
                            {
                                spriteBatch[0].DrawString(font, "map" + m + ": " + theMap.GetLayerSize(m), new Vector2(statusX + 360, statusY + 300 + m * 25), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                            }
                            if (i == 0)
                            {
                                // For player 1 only, the first 128 drawOrder entries are listed as
                                // index and zLayer at 5-pixel spacing and scale 0.2. drawOrder
                                // must hold at least 128 entries while debug drawing is on.
                                for (int k = 0; k < 128; k++)
                                {
                                    spriteBatch[0].DrawString(font, drawOrder[k].index + "," + drawOrder[k].zLayer, new Vector2(statusX + 50, statusY + 5 + k * 5), Color.White, 0, new Vector2(0, 0), .2f, SpriteEffects.None, 0);
                                }
                            }
                            spriteBatch[0].DrawString(font, theMap.path, new Vector2(statusX + 900, statusY + 685), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, targetMap, new Vector2(statusX + 400, statusY + 645), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, theMap.folder + "//" + theMap.path + ".zmx", new Vector2(statusX + 400, statusY + 665), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                        }
                        // The HUD batch is ended so the player tag can be drawn under the game
                        // camera, then reopened for the next player.
                        spriteBatch[0].End();

                        // Draw player tags above the characters
                        UICamera = Matrix.CreateTranslation(-Player.scroll.X, -Player.scroll.Y, 0) * Matrix.CreateScale(new Vector3(windowSize, 0) * Player.zoom) * Matrix.CreateTranslation(cameraHalf.X * windowSize.X, cameraHalf.Y * windowSize.Y, 0);
                        spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, DepthStencilState.Default, null, null, UICamera);
                        if (Players[i].active && Players[i].alive && !specialKO)
                        {
                            if (i == 0)
                            {
                                // UICamera uses the same formula as the game camera, so the tag
                                // follows the actor in world space. It is raised by 150 +
                                // zoomInverse × 30 and scaled by zoomInverse, which keeps it
                                // readable across zoom levels. Only players 1 and 2 get a coloured
                                // base tag.
                                spriteBatch[0].DrawString(flatFont, "< P" + (i + 1) + " >", actors[Players[i].index].position + new Vector2(0, -150 + Player.zoomInverse * -30), new Color(242, 69, 65, 255) * Players[i].iconFade, 0, new Vector2(flatFont.MeasureString("< P" + (i + 1) + " >").X * 0.5f, 0), Player.zoomInverse, SpriteEffects.None, 0);
                            }
                            if (i == 1)
                            {
                                spriteBatch[0].DrawString(flatFont, "< P" + (i + 1) + " >", actors[Players[i].index].position + new Vector2(0, -150 + Player.zoomInverse * -30), new Color(61, 165, 255, 255) * Players[i].iconFade, 0, new Vector2(flatFont.MeasureString("< P" + (i + 1) + " >").X * 0.5f, 0), Player.zoomInverse, SpriteEffects.None, 0);
                            }
                            // Every fifth value of iconFadeTimer (those where the remainder is 1)
                            // a flash copy is drawn over the tag. Its colour has zero alpha, so
                            // premultiplied AlphaBlend adds its RGB onto the tag as a glow, scaled
                            // by iconFlashFade.
                            if (Players[i].iconFadeTimer % 5 == 1)
                            {
                                spriteBatch[0].DrawString(flatFont, "< P" + (i + 1) + " >", actors[Players[i].index].position + new Vector2(0, -150 + Player.zoomInverse * -30), new Color(255, 255, 180, 0) * Players[i].iconFlashFade, 0, new Vector2(flatFont.MeasureString("< P" + (i + 1) + " >").X * 0.5f, 0), Player.zoomInverse, SpriteEffects.None, 0);
                            }
                        }
                        spriteBatch[0].End();
                        // The batch is reopened with the screen camera, both for the next player's
                        // panel and for the shared readouts after the loop.
                        spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);
                    }

                    // The shared readouts are centred on gameWidth/2 using the status offsets,
                    // which are back at their base values once every panel has taken back its own
                    // jolt.
                    spriteBatch[0].DrawString(font, GetDifficultyName(difficulty), new Vector2(statusX + gameWidth / 2, statusY + 60), Color.White, 0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);
                    if (!arena)
                    {
                        spriteBatch[0].DrawString(font, "Stage " + (currentZone + 1), new Vector2(statusX + gameWidth / 2, statusY + 75), Color.White, 0, new Vector2(0, 0), 0.65f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch[0].DrawString(font, "Round " + arenaRounds, new Vector2(statusX + gameWidth / 2, statusY + 75), Color.White, 0, new Vector2(0, 0), 0.65f, SpriteEffects.None, 0);
                    }
                    spriteBatch[0].DrawString(font, timeKeeper.currentTime, new Vector2(statusX + gameWidth / 2, statusY + 95), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                    if (textBox.active == true)
                    {
                        textBox.Draw(spriteBatch[0]);
                    }
                    // During a Transition, the whole transistors grid of rectangles is drawn black
                    // over the HUD. How much of the screen it covers depends on how those
                    // rectangles are sized elsewhere.
                    if (Transition)
                    {
                        for (int i = 0; i < transWidth; i++)
                        {
                            for (int j = 0; j < transHeight; j++)
                            {
                                spriteBatch[0].Draw(blankTex, transistors[i, j], Color.Black);
                            }
                        }
                    }
                    // The controls help is drawn only while the game is paused and controlsDisplay
                    // is set. Button letters sit in a left column with their descriptions indented
                    // to x 60.
                    if (paused)
                    {
                        if (controlsDisplay == true)
                        {
                            spriteBatch[0].DrawString(font, "Wild Meter", new Vector2(128, 61), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Boosts damage dealt and received", new Vector2(128, 85), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Makes enemies more aggressive", new Vector2(128, 104), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Fills as you attack enemies and drains as you get hit", new Vector2(128, 123), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(flatFont, "A", new Vector2(30, 136), new Color(106, 255, 48), 0, new Vector2(0, 0), .9f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "Jump", new Vector2(60, 144), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(flatFont, "X", new Vector2(30, 168), new Color(48, 175, 255), 0, new Vector2(0, 0), .9f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "Rapid Combo", new Vector2(60, 176), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Hold a direction and tap X to attack enemies rapidly", new Vector2(60, 200), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Fills Wild Meter quickly", new Vector2(60, 219), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "KO an enemy for extra Wild", new Vector2(60, 238), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(flatFont, "Y", new Vector2(30, 250), new Color(255, 223, 48), 0, new Vector2(0, 0), .9f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "Crash Attack", new Vector2(60, 258), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Hold different directions and press Y to knock enemies flying", new Vector2(60, 282), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Drains Wild, but gets super strong with Wild", new Vector2(60, 301), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "KO an enemy for extra Bonus Multiplier", new Vector2(60, 320), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(flatFont, "B", new Vector2(30, 332), new Color(255, 48, 48), 0, new Vector2(0, 0), .9f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "Panic Attack", new Vector2(60, 340), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Press B if things get too wild", new Vector2(60, 364), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Uses up Wild, but makes you invincible and restores health", new Vector2(60, 383), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Usable when wild reaches panic threshold", new Vector2(60, 402), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(flatFont, "LT", new Vector2(5, 414), new Color(251, 255, 210), 0, new Vector2(0, 0), .9f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "Dash", new Vector2(60, 422), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Press LT with any direction to Dash quickly", new Vector2(60, 446), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                            spriteBatch[0].DrawString(flatFont, "RT", new Vector2(5, 458), new Color(251, 255, 210), 0, new Vector2(0, 0), .9f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(font, "Dodge", new Vector2(60, 466), Color.White, 0, new Vector2(0, 0), .7f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "Press RT with any direction to evade attacks", new Vector2(60, 490), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                            spriteBatch[0].DrawString(flatFont, "! Most Important Skill !", new Vector2(60, 509), Color.White, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                        }
                    }
                    // This closes the batch last reopened after the player loop, which holds the
                    // shared readouts, transition and help.
                    spriteBatch[0].End();
                    break;
            }


            // The quit overlay uses whatever camera2D the branch above left behind. Only the
            // player whose index equals Player.pauseMenu gets the grey wash and the three-row
            // menu.
            if (quitScreen == true)
            {
                spriteBatch[0].Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.Default, RasterizerState.CullNone, null, camera2D);
                for (int i = 0; i < Players.Length; i++)
                {
                    if (quitScreen == true && i == Player.pauseMenu)
                    {
                        spriteBatch[0].Draw(blankTex, new Rectangle(-20, -20, 2000, 1000), new Color(150, 150, 150, 150));
                        for (int j = 0; j < 3; j++)
                        {
                            if (j == Players[i].menuIndex)
                            {
                                // The selected row grows with pauseCursor: its top is 229 + j × 50
                                // − pauseCursor / 2 and its height is 15 + pauseCursor. With
                                // pauseCursor 16 it covers 221 to 252 for the first row, close to
                                // the 31-pixel bands of the other rows. Its green channel rises as
                                // 130 + pauseCursor × 2.
                                spriteBatch[0].Draw(blankTex, new Rectangle(-20, 229 + j * 50 - pauseCursor / 2, 2000, 15 + pauseCursor), new Color(240, 130 + pauseCursor * 2, 0, 255));
                            }
                            else
                            {
                                spriteBatch[0].Draw(blankTex, new Rectangle(-20, 222 + j * 50, 2000, 31), new Color(0, 0, 0, 180));
                            }
                        }
                        spriteBatch[0].DrawString(font, "Return to Game", new Vector2(200, 200), Color.White);
                        spriteBatch[0].DrawString(font, "Reset Game", new Vector2(200, 250), Color.White);
                        spriteBatch[0].DrawString(font, "Exit Aces Wild", new Vector2(200, 300), Color.White);
                    }
                }
                spriteBatch[0].End();
            }
            // base.Draw lets the XNA Game draw any registered drawable components after everything
            // above.
            base.Draw(gameTime);
        }
    }
}
