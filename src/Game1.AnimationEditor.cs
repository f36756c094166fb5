/*
 * Holds the in-game animation editor and a set of static helpers for the pause menu, character and
 * palette selection, the camera offset and hit sparks. All editor methods work on
 * GameObject.animations[animationIndex] through shared static fields such as frameIndex, dragPart,
 * aniZoom, keyPosition, hitBoxTool, hitBoxAnchor and groundLine. A frame, part or hit box slot
 * counts as in use while its index is not -1; clearing writes -1 and adding claims the first -1
 * slot. MouseDrag is the per-update input handler and compares against prevMouse and prevKey as
 * the previous update's states. AddPart and AddHitbox turn screen positions into animation space
 * as (screen - keyPosition) * aniZoom, and the drag deltas use the same zoom factor.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Functions!!!!!
        /// <summary>
        /// Runs once per update. While the left button is held across two updates it edits the
        /// selected part and sizes the hit box tool; otherwise it drops the selection and lets the
        /// wheel step through frames. The LeftShift ground line check runs in both cases.
        /// </summary>
        public void MouseDrag()
        {
            MouseState mState = Mouse.GetState();

            // Both the current and previous states must show the left button down, so the press
            // update itself moves nothing and each drag delta is measured from prevMouse.
            if (mState.LeftButton == ButtonState.Pressed && prevMouse.LeftButton == ButtonState.Pressed)
            {
                // dragPart is -1 when no part is selected; AddPart sets it to the slot it just
                // filled.
                if (dragPart != -1)
                {
                    //Body fk
                    KeyboardState kState = Keyboard.GetState();
                    // With Space held, every part slot of every frame moves by the same delta,
                    // free slots included, which shifts the whole animation at once.
                    if (kState.IsKeyDown(Keys.Space))
                    {
                        for (int f = 0; f < GameObject.animations[animationIndex].frames.Length; f++)
                        {
                            for (int p = 0; p < GameObject.animations[animationIndex].frames[f].parts.Length; p++)
                            {
                                // The screen delta is scaled by aniZoom into animation units: a 3
                                // pixel move right at aniZoom 2 adds 6 to X.
                                GameObject.animations[animationIndex].frames[f].parts[p].location.X += (Mouse.GetState().X - prevMouse.X) * aniZoom;
                                GameObject.animations[animationIndex].frames[f].parts[p].location.Y += (Mouse.GetState().Y - prevMouse.Y) * aniZoom;
                            }
                        }
                    }
                    else
                    {
                        // Without Space only the dragged part of the current frame moves.
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].location.X += (Mouse.GetState().X - prevMouse.X) * aniZoom;
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].location.Y += (Mouse.GetState().Y - prevMouse.Y) * aniZoom;
                    }

                    //Right click deletes. 
                    if (RightClick())
                    {
                        // Marking the slot -1 frees it for AddPart; the selection is cleared and
                        // the method returns so no later edit in this update touches the deleted
                        // part.
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].index = -1;
                        dragPart = -1;
                        return;
                    }
                    //Scroll wheel rotates. 
                    if (MouseWheelUp())
                    {
                        // Each wheel notch turns the part by 0.06283186 radians, one hundredth of
                        // a full turn, so 100 notches rotate it once.
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].rotation += 0.06283186f;
                    }
                    if (MouseWheelDown())
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].rotation -= 0.06283186f;
                    }
                    //Arrows change size.
                    KeyboardState k1 = Keyboard.GetState();
                    // Every key test below compares with prevKey, so a change fires only on the
                    // update the key goes down; holding the key does not repeat it. Left and Up
                    // shrink X and Y by 0.05, Right and Down grow them.
                    if (k1.IsKeyDown(Keys.Left) && prevKey.IsKeyUp(Keys.Left))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].scale.X -= 0.05f;
                    }
                    KeyboardState k2 = Keyboard.GetState();
                    if (k2.IsKeyDown(Keys.Right) && prevKey.IsKeyUp(Keys.Right))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].scale.X += 0.05f;
                    }
                    KeyboardState k3 = Keyboard.GetState();
                    if (k3.IsKeyDown(Keys.Up) && prevKey.IsKeyUp(Keys.Up))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].scale.Y -= 0.05f;
                    }
                    KeyboardState k4 = Keyboard.GetState();
                    if (k4.IsKeyDown(Keys.Down) && prevKey.IsKeyUp(Keys.Down))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].scale.Y += 0.05f;
                    }
                    //Color control
                    KeyboardState k5 = Keyboard.GetState();
                    if (k5.IsKeyDown(Keys.NumPad7) && prevKey.IsKeyUp(Keys.NumPad7))
                    {
                        // Color channels are bytes and the compound add wraps in an unchecked
                        // context, so R at 253 plus 5 becomes 2. NumPad 7/4 change red, 8/5 green,
                        // 9/6 blue and 1/2 alpha.
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.R += 5;
                    }
                    KeyboardState k6 = Keyboard.GetState();
                    if (k6.IsKeyDown(Keys.NumPad4) && prevKey.IsKeyUp(Keys.NumPad4))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.R -= 5;
                    }

                    KeyboardState k7 = Keyboard.GetState();
                    if (k7.IsKeyDown(Keys.NumPad8) && prevKey.IsKeyUp(Keys.NumPad8))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.G += 5;
                    }
                    KeyboardState k8 = Keyboard.GetState();
                    if (k8.IsKeyDown(Keys.NumPad5) && prevKey.IsKeyUp(Keys.NumPad5))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.G -= 5;
                    }

                    KeyboardState k9 = Keyboard.GetState();
                    if (k9.IsKeyDown(Keys.NumPad9) && prevKey.IsKeyUp(Keys.NumPad9))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.B += 5;
                    }
                    KeyboardState k10 = Keyboard.GetState();
                    if (k10.IsKeyDown(Keys.NumPad6) && prevKey.IsKeyUp(Keys.NumPad6))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.B -= 5;
                    }

                    KeyboardState k11 = Keyboard.GetState();
                    if (k11.IsKeyDown(Keys.NumPad1) && prevKey.IsKeyUp(Keys.NumPad1))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.A += 5;
                    }
                    KeyboardState k12 = Keyboard.GetState();
                    if (k12.IsKeyDown(Keys.NumPad2) && prevKey.IsKeyUp(Keys.NumPad2))
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color.A -= 5;
                    }

                    KeyboardState k13 = Keyboard.GetState();
                    if (k13.IsKeyDown(Keys.NumPad3) && prevKey.IsKeyUp(Keys.NumPad3))
                    {
                        // NumPad3 restores all four channels at once.
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].color = Color.White;
                    }

                    //Middle mouse mirrors.
                    MouseState m1 = Mouse.GetState();
                    // Fires only on the update the middle button goes down, so one click toggles
                    // the mirror state once.
                    if (m1.MiddleButton == ButtonState.Pressed && prevMouse.MiddleButton == ButtonState.Released)
                    {
                        GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].flip = !GameObject.animations[animationIndex].frames[frameIndex].parts[dragPart].flip;
                    }
                }

                // The hit box tool sizes whenever the left button is held, whether or not a part
                // is selected. Width and height are distances from the anchor, and the left and
                // top edge take the smaller coordinate so the rectangle stays valid in any drag
                // direction. Anchor (100,50) with the mouse at (80,70) gives X 80, Y 50, width 20,
                // height 20.
                if (drawTool == 1)
                {
                    hitBoxTool.Width = Math.Abs(Mouse.GetState().X - (int)hitBoxAnchor.X);
                    hitBoxTool.Height = Math.Abs(Mouse.GetState().Y - (int)hitBoxAnchor.Y);
                    //Determine direction.
                    if (Mouse.GetState().X > hitBoxAnchor.X)
                    {
                        hitBoxTool.X = (int)hitBoxAnchor.X;
                    }
                    else
                    {
                        hitBoxTool.X = Mouse.GetState().X;
                    }
                    if (Mouse.GetState().Y > hitBoxAnchor.Y)
                    {
                        hitBoxTool.Y = (int)hitBoxAnchor.Y;
                    }
                    else
                    {
                        hitBoxTool.Y = Mouse.GetState().Y;
                    }

                    KeyboardState k1 = Keyboard.GetState();
                    // Holding LeftControl while dragging downward cuts the box at groundLine: top
                    // 50 and height 40 give a bottom of 90, and with groundLine 80 the height
                    // drops to 30.
                    if (k1.IsKeyDown(Keys.LeftControl) && hitBoxTool.Bottom > groundLine)
                    {
                        if (Mouse.GetState().Y > hitBoxAnchor.Y)
                        {
                            hitBoxTool.Height -= (hitBoxTool.Bottom - groundLine);
                        }
                    }
                }
            }
            else
            {
                // Any update without a held drag releases the selection, so the next drag needs a
                // new part from AddPart.
                dragPart = -1;
                //Scroll wheel goes through frames. 
                if (MouseWheelUp())
                {
                    // frameIndex can climb at most to Length - 2; with 128 frames the wheel stops
                    // at 126. Whether that frame is in use is not checked.
                    if(frameIndex < GameObject.animations[animationIndex].frames.Length - 2)
                    frameIndex++;
                }
                if (MouseWheelDown())
                {
                    frameIndex--;
                    if (frameIndex < 0)
                    {
                        frameIndex = 0;
                    }
                }
            }

            // The ground line follows the mouse Y on every update LeftShift is held, drag or not.
            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift))
            {
                groundLine = Mouse.GetState().Y;
            }
        }

        /// <summary>
        /// Advances the preview frame counter aniFrameIndex. aniFrameRate is reset to 0 whenever it
        /// passes 0, so from 0 the preview moves one frame per call; from -3 the advance comes on
        /// the fourth call.
        /// </summary>
        public static void UpdateAnimation()
        {
            aniFrameRate++;

            if (aniFrameRate > 0)
            {
                aniFrameRate = 0;
                aniFrameIndex++;
                // Wraps to frame 0 at the end of the array or at the first frame whose index is
                // -1, so playback loops over the frames in use. The length test comes first so the
                // index lookup never reads past the array.
                if (aniFrameIndex >= GameObject.animations[animationIndex].frames.Length || GameObject.animations[animationIndex].frames[aniFrameIndex].index == -1)
                {
                    aniFrameIndex = 0;
                }
                // A further cap wraps after frame 127 even when more frames exist.
                if (aniFrameIndex > 127)
                {
                    aniFrameIndex = 0;
                }
            }
        }

        /// <summary>
        /// Claims the first free part slot of the current frame, gives it the sprite and the
        /// current charaIndex, and selects it through dragPart so the next MouseDrag moves it. With
        /// no free slot nothing changes.
        /// </summary>
        public static void AddPart(int _spriteIndex)
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].parts.Length; i++)
            {
                if (GameObject.animations[animationIndex].frames[frameIndex].parts[i].index == -1)
                {
                    dragPart = i;
                    // The slot's own index is its array position, which also marks it in use.
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].index = i;
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].location.X = Mouse.GetState().X * aniZoom;
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].location.Y = Mouse.GetState().Y * aniZoom;
                    // Position is (mouse - keyPosition) * aniZoom: mouse (300,200), keyPosition
                    // (250,150) and aniZoom 2 give (100,100).
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].location -= (keyPosition * (float)aniZoom);
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].spriteIndex = _spriteIndex;
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].charaIndex = charaIndex;
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].color = Color.White;
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].rotation = 0f;
                    GameObject.animations[animationIndex].frames[frameIndex].parts[i].scale = new Vector2(1f, 1f);
                    break;
                }
            }
        }

        /// <summary>
        /// Frees every part of the current frame; the frame stays in use and the other part fields
        /// keep their values.
        /// </summary>
        public static void ClearFrame()
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].parts.Length; i++)
            {
                GameObject.animations[animationIndex].frames[frameIndex].parts[i].index = -1;
            }
        }

        public static void DeactivateTextBox()
        {
            textBox.DeActivate();
        }

        /// <summary>
        /// Removes the current frame by moving every later frame's part data down one slot and then
        /// freeing the last slot counted by frameSize(). It does nothing when frameSize() is 1 or
        /// less, so the last frame cannot be deleted.
        /// </summary>
        public static void DeleteFrame()
        {
            if (GameObject.animations[animationIndex].frameSize() > 1)
            {
                // With frameSize() 5 and frameIndex 1, frames 1 to 3 take the parts of frames 2 to
                // 4. Only part data moves; hit boxes stay with their slot.
                for (int i = frameIndex; i < GameObject.animations[animationIndex].frameSize() - 1; i++)
                {
                    for (int j = 0; j < GameObject.animations[animationIndex].frames[i].parts.Length; j++)
                    {
                        GameObject.animations[animationIndex].frames[i].parts[j].charaIndex = GameObject.animations[animationIndex].frames[i + 1].parts[j].charaIndex;
                        GameObject.animations[animationIndex].frames[i].parts[j].color = GameObject.animations[animationIndex].frames[i + 1].parts[j].color;
                        GameObject.animations[animationIndex].frames[i].parts[j].flip = GameObject.animations[animationIndex].frames[i + 1].parts[j].flip;
                        GameObject.animations[animationIndex].frames[i].parts[j].index = GameObject.animations[animationIndex].frames[i + 1].parts[j].index;
                        GameObject.animations[animationIndex].frames[i].parts[j].location = GameObject.animations[animationIndex].frames[i + 1].parts[j].location;
                        GameObject.animations[animationIndex].frames[i].parts[j].rotation = GameObject.animations[animationIndex].frames[i + 1].parts[j].rotation;
                        GameObject.animations[animationIndex].frames[i].parts[j].scale = GameObject.animations[animationIndex].frames[i + 1].parts[j].scale;
                        GameObject.animations[animationIndex].frames[i].parts[j].spriteIndex = GameObject.animations[animationIndex].frames[i + 1].parts[j].spriteIndex;
                    }
                }
                // The frame at frameSize() - 1 now holds a leftover copy and is marked free.
                GameObject.animations[animationIndex].frames[GameObject.animations[animationIndex].frameSize() - 1].index = -1;
            }
        }

        /// <summary>
        /// Moves the given player's pause menu selection, then sets pauseCursor to 60.
        /// </summary>
        public static void CyclePauseMenu(int _player, bool _up)
        {
            Players[_player].CyclePauseMenu(_up);
            pauseCursor = 60;
        }

        /// <summary>
        /// Closes the pause menu by clearing quitScreen and the shared Player.pauseMenu.
        /// </summary>
        public static void ExitPauseMenu()
        {
            Game1.quitScreen = false;
            Player.pauseMenu = 0;
        }

        #region DEVICE STUFF!!!!!
        /// <summary>
        /// Builds a label from a device number: 0 and 1 are the two keyboard halves, anything below
        /// 6 is XBox (negative numbers included), and the rest are GamePad.
        /// </summary>
        public static string GetControlDeviceName(int d)
        {
            if (d == 0)
            {
                return "Keyboard Left : " + d.ToString();
            }
            else if (d == 1)
            {
                return "Keyboard Right : " + d.ToString();
            }
            else if (d < 6)
            {
                return "XBox : " + d.ToString();
            }

            return "GamePad : " + d.ToString();
        }
        #endregion

        /// <summary>
        /// Cancel always closes the menu. Otherwise menuIndex 0 closes it, 1 sets resetSwitch and
        /// unpauses, 2 sets quitSwitch, and any other value does nothing.
        /// </summary>
        public static void ProcessPauseMenu(int _player, Boolean _cancel)
        {
            if (_cancel)
            {
                ExitPauseMenu();
            }
            else
            {
                switch (Players[_player].menuIndex)
                {
                    case 0:
                        {
                            ExitPauseMenu();
                            break;
                        }
                    case 1:
                        {
                            // This case does not call ExitPauseMenu, so quitScreen and pauseMenu
                            // keep their values.
                            Game1.resetSwitch = true;
                            Game1.paused = false;
                            break;
                        }
                    case 2:
                        {
                            Game1.quitSwitch = true;
                            break;
                        }
                }
            }
        }

        public static void CycleInGameCharacterSelect(int _player, Boolean _left)
        {
            Players[_player].CycleCharacterSelect(_left);
        }

        /// <summary>
        /// Cycles the player's palette and then lets FixSamePalette step again if both players now
        /// match.
        /// </summary>
        public static void CycleInGamePaletteSelect(int _player, Boolean _up)
        {
            Players[_player].CyclePaletteSelect(_up);
            FixSamePalette(_player, _up);
        }

        /// <summary>
        /// Only players 0 and 1 are compared. On a clash with the same character and color, the
        /// given player moves one more step in the same direction, and the result is not checked
        /// again.
        /// </summary>
        public static void FixSamePalette(int _player, bool _up)
        {
            if (Players[0].character == Players[1].character && Players[0].color == Players[1].color)
            {
                Players[_player].CyclePaletteSelect(_up);
            }
        }

        /// <summary>
        /// Frees every frame and part of the current animation, then reopens frame 0 so the
        /// animation keeps one empty frame in use.
        /// </summary>
        public static void ClearAnimation()
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames.Length; i++)
            {
                GameObject.animations[animationIndex].frames[i].index = -1;
                for (int j = 0; j < GameObject.animations[animationIndex].frames[i].parts.Length; j++)
                {
                    GameObject.animations[animationIndex].frames[i].parts[j].index = -1;
                }
            }
            GameObject.animations[animationIndex].frames[0].index = 0;
        }

        /// <summary>
        /// Copies frame indices and part data of the first frameSize() frames into the next
        /// animation, animationIndex + 1. Later frames of the target and all hit boxes are left as
        /// they were.
        /// </summary>
        public static void CopyAnimation()
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frameSize(); i++)
            {
                GameObject.animations[animationIndex + 1].frames[i].index = GameObject.animations[animationIndex].frames[i].index;
                for (int j = 0; j < GameObject.animations[animationIndex].frames[i].parts.Length; j++)
                {
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].charaIndex = GameObject.animations[animationIndex].frames[i].parts[j].charaIndex;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].color = GameObject.animations[animationIndex].frames[i].parts[j].color;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].flip = GameObject.animations[animationIndex].frames[i].parts[j].flip;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].index = GameObject.animations[animationIndex].frames[i].parts[j].index;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].location = GameObject.animations[animationIndex].frames[i].parts[j].location;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].rotation = GameObject.animations[animationIndex].frames[i].parts[j].rotation;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].scale = GameObject.animations[animationIndex].frames[i].parts[j].scale;
                    GameObject.animations[animationIndex + 1].frames[i].parts[j].spriteIndex = GameObject.animations[animationIndex].frames[i].parts[j].spriteIndex;
                }
            }
        }
        #region Animation Editor Functions. 
        /// <summary>
        /// Resets every spark and sets its type to 0, the value GetAssaultImageOLD treats as a free
        /// spark slot.
        /// </summary>
        public static void ClearHitSparks()
        {
            for (int i = 0; i < hitSparks.Length; i++)
            {
                hitSparks[i].Reset();
                hitSparks[i].SetType(0);
            }
        }

        /// <summary>
        /// Frees all hit boxes of the current frame only.
        /// </summary>
        public static void ClearHitboxes()
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].hitBoxes.Length; i++)
            {
                GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].index = -1;
            }
        }

        /// <summary>
        /// Stores the hit box tool rectangle in the first free hit box slot of the current frame,
        /// converted into animation space, and flags it as attack or not. Rectangle is a struct, so
        /// the slot gets its own copy. With no free slot nothing happens.
        /// </summary>
        public static void AddHitbox(Boolean _attack)
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames[frameIndex].hitBoxes.Length; i++)
            {
                if (GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].index == -1)
                {
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].index = i;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox = hitBoxTool;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.X *= aniZoom;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Y *= aniZoom;
                    // keyPosition.X is cast to int before the multiply, so its fraction is dropped
                    // first. Tool (300,200,40,60), keyPosition (250,150) and aniZoom 2 give
                    // (100,100,80,120).
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.X -= (int)keyPosition.X * aniZoom;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Y -= (int)keyPosition.Y * aniZoom;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Width *= aniZoom;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].hitBox.Height *= aniZoom;
                    GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[i].attack = _attack;
                    break;
                }
            }
        }
        #endregion
        /// <summary>
        /// When there is room for another frame, copies frames 0 to 7 into slots 16 down to 9, so
        /// the second block plays the first eight frames backwards. Frame 8 is not touched.
        /// </summary>
        public static void SpecialCopy()
        {
            if (GameObject.animations[animationIndex].frameSize() < GameObject.animations[animationIndex].frames.Length - 1)
            {
                for (int i = 0; i < 8; i++)
                {
                    // Only the source frames 0 to 7 get their index set here.
                    GameObject.animations[animationIndex].frames[i].index = i;
                    for (int j = 0; j < GameObject.animations[animationIndex].frames[i].parts.Length; j++)
                    {
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].charaIndex = GameObject.animations[animationIndex].frames[i].parts[j].charaIndex;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].color = GameObject.animations[animationIndex].frames[i].parts[j].color;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].flip = GameObject.animations[animationIndex].frames[i].parts[j].flip;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].index = GameObject.animations[animationIndex].frames[i].parts[j].index;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].location = GameObject.animations[animationIndex].frames[i].parts[j].location;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].rotation = GameObject.animations[animationIndex].frames[i].parts[j].rotation;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].scale = GameObject.animations[animationIndex].frames[i].parts[j].scale;
                        GameObject.animations[animationIndex].frames[16 - i].parts[j].spriteIndex = GameObject.animations[animationIndex].frames[i].parts[j].spriteIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a duplicate of the current frame after it, when frameSize() leaves room for one
        /// more frame.
        /// </summary>
        public static void CopyFrame()
        {
            if (GameObject.animations[animationIndex].frameSize() < GameObject.animations[animationIndex].frames.Length - 1)
            {
                // The loop runs from the top down so each source frame is read before it is
                // overwritten. With frameSize() 4 and frameIndex 1, frames 4, 3 and 2 take the
                // parts of 3, 2 and 1, leaving frames 1 and 2 equal. Hit boxes are not shifted.
                for (int i = GameObject.animations[animationIndex].frameSize(); i > frameIndex; i--)
                {
                    GameObject.animations[animationIndex].frames[i].index = i;
                    for (int j = 0; j < GameObject.animations[animationIndex].frames[i].parts.Length; j++)
                    {
                        GameObject.animations[animationIndex].frames[i].parts[j].charaIndex = GameObject.animations[animationIndex].frames[i - 1].parts[j].charaIndex;
                        GameObject.animations[animationIndex].frames[i].parts[j].color = GameObject.animations[animationIndex].frames[i - 1].parts[j].color;
                        GameObject.animations[animationIndex].frames[i].parts[j].flip = GameObject.animations[animationIndex].frames[i - 1].parts[j].flip;
                        GameObject.animations[animationIndex].frames[i].parts[j].index = GameObject.animations[animationIndex].frames[i - 1].parts[j].index;
                        GameObject.animations[animationIndex].frames[i].parts[j].location = GameObject.animations[animationIndex].frames[i - 1].parts[j].location;
                        GameObject.animations[animationIndex].frames[i].parts[j].rotation = GameObject.animations[animationIndex].frames[i - 1].parts[j].rotation;
                        GameObject.animations[animationIndex].frames[i].parts[j].scale = GameObject.animations[animationIndex].frames[i - 1].parts[j].scale;
                        GameObject.animations[animationIndex].frames[i].parts[j].spriteIndex = GameObject.animations[animationIndex].frames[i - 1].parts[j].spriteIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the current frame's hit box slots into every frame of the array, frames not in
        /// use included.
        /// </summary>
        public static void CopyHitboxes()
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames.Length; i++)
            {
                for (int j = 0; j < GameObject.animations[animationIndex].frames[i].hitBoxes.Length; j++)
                {
                    GameObject.animations[animationIndex].frames[i].hitBoxes[j].hitBox = GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[j].hitBox;
                    GameObject.animations[animationIndex].frames[i].hitBoxes[j].attack = GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[j].attack;
                    GameObject.animations[animationIndex].frames[i].hitBoxes[j].index = GameObject.animations[animationIndex].frames[frameIndex].hitBoxes[j].index;
                }
            }
        }

        /// <summary>
        /// Changes player 0's health only while it is above 0, so a knocked-out actor is not
        /// revived; a negative gain lowers it.
        /// </summary>
        public static void AddHealth(float _gain)
        {
            if (actors[Players[0].index].health > 0)
            {
                actors[Players[0].index].health += _gain;
            }
        }

        /// <summary>
        /// Reopens the first free frame slot without setting any of its parts; does nothing when
        /// every frame is in use.
        /// </summary>
        public static void AddFrame()
        {
            for (int i = 0; i < GameObject.animations[animationIndex].frames.Length; i++)
            {
                if (GameObject.animations[animationIndex].frames[i].index == -1)
                {
                    GameObject.animations[animationIndex].frames[i].index = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Each right stick axis beyond 0.05 in either direction moves the shared camera offset by
        /// offsetSpeed per update, so small stick drift is ignored.
        /// </summary>
        public void ControlOffset()
        {
            if (Players[0].input.rightStick.X > 0.05f)
            {
                Player.cameraOffset.X += offsetSpeed;
            }
            if (Players[0].input.rightStick.X < -0.05f)
            {
                Player.cameraOffset.X -= offsetSpeed;
            }
            if (Players[0].input.rightStick.Y > 0.05f)
            {
                Player.cameraOffset.Y += offsetSpeed;
            }
            if (Players[0].input.rightStick.Y < -0.05f)
            {
                Player.cameraOffset.Y -= offsetSpeed;
            }
        }

        public static int GetPlayerHitstun(int _player)
        {
            return actors[Players[_player].index].hitStun;
        }

        /// <summary>
        /// Returns the lowest player index that is active, alive, above 0 health and whose actor
        /// hit box overlaps the area, or -1 when none does.
        /// </summary>
        public static int GetPlayerTrigger(Rectangle _area)
        {
            for (int i = 0; i < Players.Length; i++)
            {
                if (Players[i].active && Players[i].alive && actors[Players[i].index].health > 0)
                {
                    if (actors[Players[i].index].hitBox.Intersects(_area))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        #region EMITTER STUFF!!!!
        /// <summary>
        /// Plain reads of one hit spark's position, velocity and frame by slot index.
        /// </summary>
        public static Vector2 GetEmitterPosition(int _index)
        {
            return hitSparks[_index].position;
        }

        public static Vector2 GetEmitterVelocity(int _index)
        {
            return hitSparks[_index].velocity;
        }

        public static int GetEmitterFrame(int _index)
        {
            return hitSparks[_index].currentFrame;
        }
        #endregion

        #region Sprite Stuff!!! 
        /// <summary>
        /// Picks the texture for an actor from the part in slot 2 of its current frame, indexing
        /// palettes by that part's charaIndex, the actor's palette and the part's spriteIndex.
        /// </summary>
        public static Texture2D GetSprite(int _actorIndex)
        {
            return GameObject.palettes[GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[2].charaIndex, actors[_actorIndex].palette, GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[2].spriteIndex];
        }
        #endregion

        #region Actor Stuff
        #region Future Sparks / Affects
        /// <summary>
        /// Applies a FlashMulti effect with Color(255, 0, 0, 200), the vector (0, 0, 0, -100) and
        /// the values 5 and 0 to the actor.
        /// </summary>
        public static void GetAssaultImage(int _index, int _part = 0)
        {
            actors[_index].FlashMulti(new Color(255, 0, 0, 200), new Vector4(0, 0, 0, -100), 5, 0);
        }
        #endregion

        /// <summary>
        /// Takes the first spark slot whose sparkType is 0, sets it to type 193 and fills it from
        /// one part of the actor's current frame. With no free slot nothing happens.
        /// </summary>
        public static void GetAssaultImageOLD(int _actorIndex, int _part)
        {
            for (int i = 0; i < hitSparks.Length; i++)
            {
                if (hitSparks[i].sparkType == 0)
                {
                    hitSparks[i].sparkType = 193;
                    hitSparks[i].currentFrame = 0;
                    hitSparks[i].ownerIndex = _actorIndex;
                    hitSparks[i].rotation = actors[_actorIndex].rotation;
                    hitSparks[i].index = i;
                    hitSparks[i].texture = 0;
                    hitSparks[i].subTexture = GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[_part].charaIndex;
                    // The sheet index is looked up by a path built as Characters\charaIndex\pal +
                    // palette\spriteIndex.png from the part and the actor's palette.
                    hitSparks[i].sheetIndex = GetGraphicsSheet(0, GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[_part].charaIndex).GetIndex("Characters\\" + GameObject.animations[actors[_actorIndex].currentAnimation].frames[
                        actors[_actorIndex].currentFrame].parts[_part].charaIndex.ToString() + "\\pal" + actors[_actorIndex].palette.ToString() + "\\" + GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[_part].spriteIndex.ToString() + ".png");
                    hitSparks[i].position = actors[_actorIndex].position;
                    hitSparks[i].position.Y += GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[_part].location.Y;
                    // The part's Y offset is always added, but its X offset is added only when
                    // facing left and subtracted otherwise, which mirrors the position to match
                    // the facing.
                    if (actors[_actorIndex].facingLeft)
                    {
                        hitSparks[i].position.X += GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[_part].location.X;
                    }
                    else
                    {
                        hitSparks[i].position.X -= GameObject.animations[actors[_actorIndex].currentAnimation].frames[actors[_actorIndex].currentFrame].parts[_part].location.X;
                    }
                    break;
                }
            }
        }
        #endregion
        #endregion
    }
}
