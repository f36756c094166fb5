/*
 * Polls the keyboard, up to four XInput gamepads and any extra DirectInput gamepads, and turns
 * each device into a pair of codes per slot: X for an action pressed this frame and Y for a
 * direction, plus raw stick vectors. The static UpdateDevices fills these shared slot arrays.
 * Slots 0 and 1 are the two keyboard players, 2 to 5 the XInput pads and 6 onward the DirectInput
 * pads. Each Input instance then reads one slot in Update, translates the action through its
 * button mapping, works out held buttons and new directions, and forwards the result to Game1.
 * Instances also run key and button remapping and menu navigation.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace Aces_Wild_Proto
{
    /// <summary>
    /// Static members hold device state shared by all players. Instance members hold one player's
    /// state: playerIndex, the button mapping, the current and previous input pair, and the hold
    /// and direction flags.
    /// </summary>
    class Input
    {
        /// <summary>
        /// Sized for the four XInput player indexes; curState and prevState are indexed by slot
        /// minus 2.
        /// </summary>
        static int xboxSize = 4;
        /// <summary>
        /// Static initializers run in textual order, so this count must be computed before joySize
        /// below reads it. It is taken once, when the type is initialized, so pads connected later
        /// do not change it.
        /// </summary>
        public static int XBoxControllerCount = GetXBoxControllerCount();
        /// <summary>
        /// Latest and previous XInput readings per pad. Comparing them gives the press edges in
        /// UpdatePad and GetKey and the holds in Get360Hold.
        /// </summary>
        public static GamePadState[] curState = new GamePadState[xboxSize];
        public static GamePadState[] prevState = new GamePadState[xboxSize];
        
        /// <summary>
        /// Twelve columns per keyboard player. Columns 0 to 7 are action keys, 8 and 9 are up and
        /// down, and 10 and 11 are left and right, as PresetKeys fills them and UpdateKeyboard
        /// reads them.
        /// </summary>
        public static int keySize = 12;
        /// <summary>
        /// Indexed [player, column]; player 0 or 1 matches deviceOutputs slots 0 and 1.
        /// </summary>
        public static Keys[,] inputKeys = new Keys[2, keySize];
        public static Keys[,] prevInputKeys = new Keys[2, keySize];

        /// <summary>
        /// curKeys and prevKeys are refreshed once per frame by UpdateDevices and shared by both
        /// keyboard players for press-edge and hold checks.
        /// </summary>
        public static KeyboardState curKeys, prevKeys, neutKeys;

        /// <summary>
        /// Counts the DirectInput pads beyond the XInput ones. The first XBoxControllerCount
        /// entries of DirectInputGamepad.Gamepads are skipped, so joystick i reads entry i +
        /// XBoxControllerCount. With two entries and two connected XInput pads this is 0, and the
        /// joystick arrays below are empty.
        /// </summary>
        public static int joySize = DirectInputGamepad.Gamepads.Count - XBoxControllerCount;
        /// <summary>
        /// Same current/previous pairing for DirectInput pads, indexed by slot minus 6; the
        /// constructor fills them.
        /// </summary>
        public static DirectInputGamepadState[] curJoyState = new DirectInputGamepadState[joySize];
        public static DirectInputGamepadState[] prevJoyState = new DirectInputGamepadState[joySize];
        public static GamePadState neutState;
        /// <summary>
        /// Button snapshot of the first extra DirectInput pad, taken in the constructor.
        /// GetNewJoyMapping compares against it to tell when a button leaves its resting state.
        /// </summary>
        public static DirectInputGamepadState neutJoyState;

        /// <summary>
        /// One flag per device slot; its length sets how many slots UpdateDevices and
        /// FindInputDevice visit. FindInputDevice only offers a slot whose flag is false.
        /// </summary>
        public static bool[] controllerSpots = new bool[6 + joySize];

        /// <summary>
        /// Per-slot results of the last UpdateDevices. X is the code of a button pressed this
        /// frame, or 0 if none. Y is a direction code that is reset to 5 each frame. Example:
        /// pushing the D-pad up on the pad in slot 2 gives deviceOutputs[2].Y of 8.
        /// </summary>
        public static Vector2[] deviceOutputs = new Vector2[6 + joySize];
        public static Vector2[] devicePrevOutputs = new Vector2[6 + joySize];
        /// <summary>
        /// Per-slot stick vectors, zeroed each frame. The D-pad or the direction keys overwrite the
        /// left vector with ±1 components, normalized for diagonals.
        /// </summary>
        public static Vector2[] leftStickOutputs = new Vector2[6 + joySize];
        public static Vector2[] rightStickOutputs = new Vector2[6 + joySize];

        //default mapping
        public const int
            defX = 1,
            defY = 2,
            defA = 4,
            defB = 3,
            defRTrigger = 7,
            defLTrigger = 5,
            defRBumper = 8,
            defLBumper = 9,
            defR3 = 6,
            defL3 = 11,
            defstart = 10,
            defselect = 12;
         
        /// <summary>
        /// Action codes. Each one equals a def constant above: Rapid = defX, Crash = defY, Panic =
        /// defB, Jump = defA, Dash = defLTrigger, Dodge = defRTrigger, Taunt = defLBumper, Pause =
        /// defstart and Quit = defselect. So under the default mapping, TranslateMapping returns
        /// each button's code unchanged; pressing X, for example, yields Rapid.
        /// </summary>
        public static int Rapid = 1;
        public static int Crash = 2;
        public static int Panic = 3;
        public static int Jump = 4;
        public static int Dash = 5;
        public static int Dodge = 7;
        public static int Taunt = 9;
        public static int Pause = 10;
        public static int Quit = 12;


        public bool netClient = false;
        /// <summary>
        /// Starts at -1. It is passed to every Game1 call as this player's index and compared with
        /// Game1.mappingIndex and Player.pauseMenu in Update.
        /// </summary>
        public int playerIndex = -1;
        /// <summary>
        /// Maps a button's default code to the action code that button produces; TranslateMapping
        /// and the hold checks read these fields. A value of 0 marks a button as unassigned. The
        /// reset methods zero every field, and GetNewMapping and GetNewJoyMapping fill only fields
        /// that are still 0.
        /// </summary>
        public int X = defX,
            Y = defY,
            A = defA,
            B = defB,
            RTrigger = defRTrigger,
            LTrigger = defLTrigger,
            RBumper = defRBumper,
            LBumper = defLBumper,
            R3 = defR3,
            L3 = defL3,
            start = defstart,
            select = defselect;
        /// <summary>
        /// Hold flags are true only when the matching button was down in both the previous and the
        /// current poll. Direction flags are true only on the frame a direction leaves neutral.
        /// Update recomputes both every call.
        /// </summary>
        public bool holdRapid, holdCrash, holdJump, holdPanic, holdDash, holdDodge, up, down, left, right;
        /// <summary>
        /// Copied from the slot's stick outputs each Update and passed unchanged to
        /// Game1.PlayerInput.
        /// </summary>
        public Vector2 leftStick, rightStick;
        public double stickAngle;

        /// <summary>
        /// X carries the translated action code and Y the direction code for this player. prevInput
        /// keeps the previous frame's pair for the edge checks in GetDirections, UpdateRecovery and
        /// ProcessQuitScreen.
        /// </summary>
        public Vector2 input, prevInput;

        /// <summary>
        /// Sets the default keyboard table. When extra DirectInput pads exist, it also creates
        /// their current and previous states and the neutral snapshot. The joystick arrays are
        /// static, so each new instance replaces the states shared by every instance.
        /// </summary>
        public Input()
        {
            PresetKeys();
            // Without this guard, neutJoyState would read entry XBoxControllerCount, which does
            // not exist when there is no extra pad.
            if (DirectInputGamepad.Gamepads.Count > XBoxControllerCount)
            {
                neutJoyState = new DirectInputGamepadState(DirectInputGamepad.Gamepads[XBoxControllerCount]);
                for (int i = 0; i < joySize; i++)
                {
                    curJoyState[i] = new DirectInputGamepadState(DirectInputGamepad.Gamepads[i + XBoxControllerCount]);
                    prevJoyState[i] = new DirectInputGamepadState(DirectInputGamepad.Gamepads[i + XBoxControllerCount]);
                }
            }
        }

        /// <summary>
        /// Fills both rows of inputKeys with defaults. Row 0 uses J, K, I, L, semicolon, Space,
        /// Enter and Escape for the eight actions and W, S, A and D for up, down, left and right.
        /// Row 1 uses numeric keypad keys, Add, Right Shift and Delete for the actions and the
        /// arrow keys for the directions.
        /// </summary>
        public void PresetKeys()
        {
            for (int j = 0; j < 2; j++)
            {
                // Reset for each row. Every column from 0 to 11 matches a case below, so this
                // starting value is always overwritten before it is stored.
                Keys key = 0;
                for (int i = 0; i < keySize; i++)
                {
                    if (j == 0)
                    {
                        switch (i)
                        {
                            case 0: key = Keys.J;
                                break;
                            case 1: key = Keys.K;
                                break;
                            case 2: key = Keys.I;
                                break;
                            case 3: key = Keys.L;
                                break;
                            case 4: key = Keys.OemSemicolon;
                                break;
                            case 5: key = Keys.Space;
                                break;
                            case 6: key = Keys.Enter;
                                break;
                            case 7: key = Keys.Escape;
                                break;
                            case 8: key = Keys.W;
                                break;
                            case 9: key = Keys.S;
                                break;
                            case 10: key = Keys.A;
                                break;
                            case 11: key = Keys.D;
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 0: key = Keys.NumPad4;
                                break;
                            case 1: key = Keys.NumPad5;
                                break;
                            case 2: key = Keys.NumPad8;
                                break;
                            case 3:  key = Keys.NumPad6;
                                break;
                            case 4: key = Keys.Add;
                                break;
                            case 5: key = Keys.NumPad0;
                                break;
                            case 6: key = Keys.RightShift;
                                break;
                            case 7: key = Keys.Delete;
                                break;
                            case 8: key = Keys.Up;
                                break;
                            case 9: key = Keys.Down;
                                break;
                            case 10: key = Keys.Left;
                                break;
                            case 11: key = Keys.Right;
                                break;
                        }
                    }
                    inputKeys[j, i] = key;
                }
            }
        }

        /// <summary>
        /// Zeroes every mapping field so a DirectInput remapping pass can refill them. Until then,
        /// TranslateMapping returns 0 for every button.
        /// </summary>
        public void ResetDirectXButtons()
        {
            X = 0;
            Y = 0;
            A = 0;
            B = 0;
            RTrigger = 0;
            LTrigger = 0;
            RBumper = 0;
            LBumper = 0;
            R3 = 0;
            L3 = 0;
            start = 0;
            select = 0;
        }

        /// <summary>
        /// Same effect as ResetDirectXButtons. GetNewMapping assigns only to fields that are still
        /// 0, so a button whose field keeps a value is passed over during remapping.
        /// </summary>
        public void Reset360Buttons()
        {
            X = 0;
            Y = 0;
            A = 0;
            B = 0;
            RTrigger = 0;
            LTrigger = 0;
            RBumper = 0;
            LBumper = 0;
            R3 = 0;
            L3 = 0;
            start = 0;
            select = 0;
        }

        /// <summary>
        /// Returns the label of the first mapping field equal to _b, checked in this order: A, B,
        /// X, Y, triggers, bumpers, stick clicks, Start, Back. Example: with defaults, _b of 4
        /// (Jump) matches A and returns "A". When several fields share a value, as after a reset
        /// when all are 0, the earliest field in this order wins.
        /// </summary>
        public string GetXboxButtonNames(int _b)
        {
            if (_b == A)
            {
                return "A";
            }
            if (_b == B)
            {
                return "B";
            }
            if (_b == X)
            {
                return "X";
            }
            if (_b == Y)
            {
                return "Y";
            }
            if (_b == LTrigger)
            {
                return "Left Trigger";
            }
            if (_b == RTrigger)
            {
                return "Right Trigger";
            }
            if (_b == LBumper)
            {
                return "Left Bumper";
            }
            if (_b == RBumper)
            {
                return "Right Bumper";
            }
            if (_b == L3)
            {
                return "L3";
            }
            if (_b == R3)
            {
                return "R3";
            }
            if (_b == start)
            {
                return "Start";
            }
            if (_b == select)
            {
                return "Back";
            }
            return "none";
        }

        /// <summary>
        /// Clears row _p to Keys.None and leaves the other player's row untouched. GetNewKey
        /// refills the row one column per step.
        /// </summary>
        public void ResetKeys(int _p)
        {
            for (int i = 0; i < keySize; i++)
            {
                inputKeys[_p, i] = Keys.None;
            }
        }

        /// <summary>
        /// Moves the current DPad, thumbstick and button readings of the DirectInput pad in slot _c
        /// into its previous state, then reads fresh values from Gamepads entry XBoxControllerCount
        /// + _c - 6. _c must be 6 or more.
        /// </summary>
        public static void GetJoyState(int _c)
        {
            for (int i = 0; i < curJoyState[_c - 6].Buttons.Count; i++)
            {
                prevJoyState[_c - 6].Buttons = curJoyState[_c - 6].Buttons;
            }
            prevJoyState[_c - 6].DPad = curJoyState[_c - 6].DPad;
            prevJoyState[_c - 6].ThumbSticks = curJoyState[_c - 6].ThumbSticks;
            // The read must come after the copy. In the reverse order, previous and current would
            // match, and no press would register as new in UpdateJoy or GetJoyHold.
            curJoyState[_c - 6].SetState(DirectInputGamepad.Gamepads[XBoxControllerCount + _c - 6]);
        }

        /// <summary>
        /// Fills slot _c from its DirectInput pad in this order: raw sticks with Y negated, a dead
        /// zone on the left stick, D-pad overrides, a newly pressed button's default code in X,
        /// then a direction code in Y from the stick angle. Buttons are checked in a fixed order,
        /// so when two go down in the same poll the later check wins. For example, indexes 3 and 2
        /// together leave defA (4).
        /// </summary>
        public static void UpdateJoy(int _c)
        {
            GetJoyState(_c);
            leftStickOutputs[_c].X = curJoyState[_c - 6].ThumbSticks.Left.X;
            leftStickOutputs[_c].Y = -curJoyState[_c - 6].ThumbSticks.Left.Y;

            rightStickOutputs[_c].X = curJoyState[_c - 6].ThumbSticks.Right.X;
            rightStickOutputs[_c].Y = -curJoyState[_c - 6].ThumbSticks.Right.Y;

            // Dead zone per axis: a left-stick component with magnitude under 0.16 becomes 0, so
            // (0.1, -0.5) becomes (0, -0.5). The right stick is not filtered.
            if (leftStickOutputs[_c].X < 0.0f && leftStickOutputs[_c].X > -0.16f)
            {
                leftStickOutputs[_c].X = 0.0f;
            }
            if (leftStickOutputs[_c].X > 0.0f && leftStickOutputs[_c].X < 0.16f)
            {
                leftStickOutputs[_c].X = 0.0f;
            }
            if (leftStickOutputs[_c].Y < 0.0f && leftStickOutputs[_c].Y > -0.16f)
            {
                leftStickOutputs[_c].Y = 0.0f;
            }
            if (leftStickOutputs[_c].Y > 0.0f && leftStickOutputs[_c].Y < 0.16f)
            {
                leftStickOutputs[_c].Y = 0.0f;
            }

            // Angle from the +Y direction of the filtered vector, from 0 to π radians. The sign of
            // X is lost, so left and right tilts give the same angle. At rest both components are
            // 0 and the division yields NaN, so every later angle comparison is false and Y stays
            // 5. The angle is computed before the D-pad lines, so their overrides do not change
            // it.
            double stickAngle = Math.Acos(leftStickOutputs[_c].Y / Math.Sqrt((leftStickOutputs[_c].X * leftStickOutputs[_c].X + leftStickOutputs[_c].Y * leftStickOutputs[_c].Y)));

            // D-pad: up gives 8, down 2, either side 6, and a side combined with up or down gives
            // 9 or 3. The matching component of the left vector is forced to ±1, and a side press
            // normalizes it, to about 0.707 per axis on a diagonal. The angle checks run later, so
            // a tilted stick replaces the D-pad's Y code.
            if (curJoyState[_c - 6].DPad.Up == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 8.0f;
                leftStickOutputs[_c].Y = 1.0f;
            }
            if (curJoyState[_c - 6].DPad.Down == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 2.0f;
                leftStickOutputs[_c].Y = -1.0f;
            }
            if (curJoyState[_c - 6].DPad.Left == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 6.0f;
                leftStickOutputs[_c].X = -1.0f;
                if (curJoyState[_c - 6].DPad.Up == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 9.0f;
                    leftStickOutputs[_c].Y = 1.0f;
                }
                else if (curJoyState[_c - 6].DPad.Down == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 3.0f;
                    leftStickOutputs[_c].Y = -1.0f;
                }
                leftStickOutputs[_c].Normalize();
            }
            if (curJoyState[_c - 6].DPad.Right == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 6.0f;
                leftStickOutputs[_c].X = 1.0f;
                if (curJoyState[_c - 6].DPad.Up == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 9.0f;
                    leftStickOutputs[_c].Y = 1.0f;
                }
                else if (curJoyState[_c - 6].DPad.Down == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 3.0f;
                    leftStickOutputs[_c].Y = -1.0f;
                }
                leftStickOutputs[_c].Normalize();
            }

            // Press edges only: a button counts when it is pressed now and was released in the
            // previous poll. Index 9 gives 12 (the Quit code) and index 8 gives 10 (the Pause
            // code). The other buttons give default button codes, which TranslateMapping converts
            // later.
            if (curJoyState[_c - 6].Buttons[9] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[9] == ButtonState.Released)
            {
                deviceOutputs[_c].X = 12;
            }
            if (curJoyState[_c - 6].Buttons[8] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[8] == ButtonState.Released)
            {
                deviceOutputs[_c].X = 10;
            }

            if (curJoyState[_c - 6].Buttons[3] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[3] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defX;
            }
            if (curJoyState[_c - 6].Buttons[0] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[0] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defY;
            }
            if (curJoyState[_c - 6].Buttons[1] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[1] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defB;
            }
            if (curJoyState[_c - 6].Buttons[2] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[2] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defA;
            }
            // The constants serve here as raw button indexes. Index 11 yields defR3's code and
            // index 10 (defstart) yields defL3's code, matching the stick-click indexes used by
            // GetJoyHold and GetNewJoyMapping.
            if (curJoyState[_c - 6].Buttons[defL3] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[defL3] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defR3;
            }
            if (curJoyState[_c - 6].Buttons[5] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[5] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defRTrigger;
            }
            if (curJoyState[_c - 6].Buttons[7] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[7] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defRBumper;
            }
            if (curJoyState[_c - 6].Buttons[defstart] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[defstart] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defL3;
            }
            if (curJoyState[_c - 6].Buttons[4] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[4] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defLTrigger;
            }
            if (curJoyState[_c - 6].Buttons[6] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[6] == ButtonState.Released)
            {
                deviceOutputs[_c].X = defLBumper;
            }
            // Sectors are π/4 wide, centred on each axis and diagonal. Below about π/8 (22.5°)
            // gives 8, π/8 to 3π/8 gives 9, 3π/8 to 5π/8 gives 6, 5π/8 to 7π/8 gives 3, and above
            // 7π/8 gives 2. Example: (0.7, 0.7) gives acos(0.707) ≈ 0.785, so Y becomes 9.
            if (stickAngle < 0.392699)
            {
                deviceOutputs[_c].Y = 8.0f;
            }
            if (stickAngle > 0.392698 && stickAngle < 1.178097)
            {
                // The 0.05 magnitude checks read the raw thumbstick values, not the dead-zoned
                // ones, and apply only to the diagonal and down sectors.
                if (Math.Abs(curJoyState[_c - 6].ThumbSticks.Left.Y) > 0.05f)
                {
                    if (Math.Abs(curJoyState[_c - 6].ThumbSticks.Left.X) > 0.05f)
                    {
                        deviceOutputs[_c].Y = 9.0f;
                    }
                }
            }
            if (stickAngle > 1.963494 && stickAngle < 2.748893)
            {
                if (Math.Abs(curJoyState[_c - 6].ThumbSticks.Left.Y) > 0.05f)
                {
                    if (Math.Abs(curJoyState[_c - 6].ThumbSticks.Left.X) > 0.05f)
                    {
                        deviceOutputs[_c].Y = 3.0f;
                    }
                }
            }
            if (stickAngle > 2.748892)
            {
                if (Math.Abs(curJoyState[_c - 6].ThumbSticks.Left.Y) > 0.05f)
                {
                    deviceOutputs[_c].Y = 2.0f;
                }
            }
            if (stickAngle > 1.178096 && stickAngle < 1.963496)
            {
                deviceOutputs[_c].Y = 6.0f;
            }
        }

        /// <summary>
        /// Fills slot _c (2 to 5) from XInput pad _c - 2 the same way UpdateJoy does, but without
        /// negating Y and without a dead zone. On every call it also uses the right stick and the
        /// D-pad to adjust Game1's color values for the palette at Game1.palSwitcher, whatever the
        /// game state.
        /// </summary>
        public static void UpdatePad(int _c)
        {
            GetXBoxState(_c);
            leftStickOutputs[_c].X = curState[_c - 2].ThumbSticks.Left.X;
            leftStickOutputs[_c].Y = curState[_c - 2].ThumbSticks.Left.Y;

            rightStickOutputs[_c].X = curState[_c - 2].ThumbSticks.Right.X;
            rightStickOutputs[_c].Y = curState[_c - 2].ThumbSticks.Right.Y;

            // Only the sign of each right-stick axis is used. A slight tilt moves hueBlitz by 0.5
            // and luminaire by 0.01 per frame, exactly as fast as a full tilt.
            if (rightStickOutputs[_c].X > 0.0f)
            {
                Game1.hueBlitz[Game1.palSwitcher] += 0.5f;
            }
            if (rightStickOutputs[_c].X < 0.0f)
            {
                Game1.hueBlitz[Game1.palSwitcher] -= 0.5f;
            }
            if (rightStickOutputs[_c].Y > 0.0f)
            {
                Game1.luminaire[Game1.palSwitcher] += 0.01f;
            }
            if (rightStickOutputs[_c].Y < 0.0f)
            {
                Game1.luminaire[Game1.palSwitcher] -= 0.01f;
            }
            // D-pad up and down nudge ranger by 0.0025 per frame, and left and right nudge sachmo
            // by 0.01 per frame. The same presses also set the direction codes further down.
            if (curState[_c - 2].DPad.Up == ButtonState.Pressed)
            {
                Game1.ranger[Game1.palSwitcher] += 0.0025f;
            }
            if (curState[_c - 2].DPad.Down == ButtonState.Pressed)
            {
                Game1.ranger[Game1.palSwitcher] -= 0.0025f;
            }
            if (curState[_c - 2].DPad.Left == ButtonState.Pressed)
            {
                Game1.sachmo[Game1.palSwitcher] -= 0.01f;
            }
            if (curState[_c - 2].DPad.Right == ButtonState.Pressed)
            {
                Game1.sachmo[Game1.palSwitcher] += 0.01f;
            }
            // Clamps: sachmo and luminaire stay at 0 or above, and ranger stays within 0 to 1.
            // hueBlitz is wrapped once into the 0 to 360 range, so -0.5 becomes 359.5 and 360.5
            // becomes 0.5.
            if (Game1.sachmo[Game1.palSwitcher] < 0.0f)
            {
                Game1.sachmo[Game1.palSwitcher] = 0.0f;
            }
            if (Game1.ranger[Game1.palSwitcher] < 0.0f)
            {
                Game1.ranger[Game1.palSwitcher] = 0.0f;
            }
            if (Game1.ranger[Game1.palSwitcher] > 1.0f)
            {
                Game1.ranger[Game1.palSwitcher] = 1.0f;
            }
            if (Game1.luminaire[Game1.palSwitcher] < 0.0f)
            {
                Game1.luminaire[Game1.palSwitcher] = 0.0f;
            }
            if (Game1.hueBlitz[Game1.palSwitcher] < 0.0f)
            {
                Game1.hueBlitz[Game1.palSwitcher] += 360.0f;
            }
            if (Game1.hueBlitz[Game1.palSwitcher] > 360.0f)
            {
                Game1.hueBlitz[Game1.palSwitcher] -= 360.0f;
            }

            // Same angle rule as in UpdateJoy. With no stick deflection the result is NaN, and no
            // sector below applies.
            double stickAngle = Math.Acos(leftStickOutputs[_c].Y / Math.Sqrt((leftStickOutputs[_c].X * leftStickOutputs[_c].X + leftStickOutputs[_c].Y * leftStickOutputs[_c].Y)));

            if (curState[_c - 2].DPad.Up == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 8.0f;
                leftStickOutputs[_c].Y = 1.0f;
            }
            if (curState[_c - 2].DPad.Down == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 2.0f;
                leftStickOutputs[_c].Y = -1.0f;
            }
            if (curState[_c - 2].DPad.Left == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 6.0f;
                leftStickOutputs[_c].X = -1.0f;
                if (curState[_c - 2].DPad.Up == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 9.0f;
                    leftStickOutputs[_c].Y = 1.0f;
                }
                else if (curState[_c - 2].DPad.Down == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 3.0f;
                    leftStickOutputs[_c].Y = -1.0f;
                }
                leftStickOutputs[_c].Normalize();
            }
            if (curState[_c - 2].DPad.Right == ButtonState.Pressed)
            {
                deviceOutputs[_c].Y = 6.0f;
                leftStickOutputs[_c].X = 1.0f;
                if (curState[_c - 2].DPad.Up == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 9.0f;
                    leftStickOutputs[_c].Y = 1.0f;
                }
                else if (curState[_c - 2].DPad.Down == ButtonState.Pressed)
                {
                    deviceOutputs[_c].Y = 3.0f;
                    leftStickOutputs[_c].Y = -1.0f;
                }
                leftStickOutputs[_c].Normalize();
            }

            // Start produces 10 (Pause) and Back produces 12 (Quit). Both are checked before the
            // face buttons, so a face button pressed in the same frame replaces them.
            if (curState[_c - 2].Buttons.Start == ButtonState.Pressed && prevState[_c - 2].Buttons.Start == ButtonState.Released)
            {
                deviceOutputs[_c].X = 10;
            }
            if (curState[_c - 2].Buttons.Back == ButtonState.Pressed && prevState[_c - 2].Buttons.Back == ButtonState.Released)
            {
                deviceOutputs[_c].X = 12;
            }

            if (curState[_c - 2].Buttons.X == ButtonState.Pressed && prevState[_c - 2].Buttons.X == ButtonState.Released)
            {
                deviceOutputs[_c].X = defX;
            }
            if (curState[_c - 2].Buttons.Y == ButtonState.Pressed && prevState[_c - 2].Buttons.Y == ButtonState.Released)
            {
                deviceOutputs[_c].X = defY;
            }
            if (curState[_c - 2].Buttons.B == ButtonState.Pressed && prevState[_c - 2].Buttons.B == ButtonState.Released)
            {
                deviceOutputs[_c].X = defB;
            }
            if (curState[_c - 2].Buttons.A == ButtonState.Pressed && prevState[_c - 2].Buttons.A == ButtonState.Released)
            {
                deviceOutputs[_c].X = defA;
            }
            if (curState[_c - 2].Buttons.RightStick == ButtonState.Pressed && prevState[_c - 2].Buttons.RightStick == ButtonState.Released)
            {
                deviceOutputs[_c].X = defR3;
            }
            // Later checks win. Pressing A and the right trigger together leaves defRTrigger (7).
            if (curState[_c - 2].IsButtonDown(Buttons.RightTrigger) && prevState[_c - 2].IsButtonUp(Buttons.RightTrigger))
            {
                deviceOutputs[_c].X = defRTrigger;
            }
            if (curState[_c - 2].IsButtonDown(Buttons.RightShoulder) && prevState[_c - 2].IsButtonUp(Buttons.RightShoulder))
            {
                deviceOutputs[_c].X = defRBumper;
            }
            if (curState[_c - 2].Buttons.LeftStick == ButtonState.Pressed)
            {
                if (prevState[_c - 2].Buttons.LeftStick == ButtonState.Released)
                {
                    deviceOutputs[_c].X = defL3;
                }
            }
            if (curState[_c - 2].IsButtonDown(Buttons.LeftTrigger) && prevState[_c - 2].IsButtonUp(Buttons.LeftTrigger))
            {
                deviceOutputs[_c].X = defLTrigger;
            }
            if (curState[_c - 2].IsButtonDown(Buttons.LeftShoulder) && prevState[_c - 2].IsButtonUp(Buttons.LeftShoulder))
            {
                deviceOutputs[_c].X = defLBumper;
            }
            // This reader has no dead zone, so any nonzero deflection in the up or sideways sector
            // sets 8 or 6. The diagonal and down sectors also need raw axis magnitudes above 0.05.
            if (stickAngle < 0.392699)
            {
                deviceOutputs[_c].Y = 8.0f;
            }
            if (stickAngle > 0.392698 && stickAngle < 1.178097)
            {
                if (Math.Abs(curState[_c - 2].ThumbSticks.Left.Y) > 0.05f)
                {
                    if (Math.Abs(curState[_c - 2].ThumbSticks.Left.X) > 0.05f)
                    {
                        deviceOutputs[_c].Y = 9.0f;
                    }
                }
            }
            if (stickAngle > 1.963494 && stickAngle < 2.748893)
            {
                if (Math.Abs(curState[_c - 2].ThumbSticks.Left.Y) > 0.05f)
                {
                    if (Math.Abs(curState[_c - 2].ThumbSticks.Left.X) > 0.05f)
                    {
                        deviceOutputs[_c].Y = 3.0f;
                    }
                }
            }
            if (stickAngle > 2.748892)
            {
                if (Math.Abs(curState[_c - 2].ThumbSticks.Left.Y) > 0.05f)
                {
                    deviceOutputs[_c].Y = 2.0f;
                }
            }
            if (stickAngle > 1.178096 && stickAngle < 1.963496)
            {
                deviceOutputs[_c].Y = 6.0f;
            }
        }

        /// <summary>
        /// Fills keyboard slot _p (0 or 1) from row _p of inputKeys. The direction columns set the
        /// same codes and vectors as the D-pad. Columns 0 to 7 turn a newly pressed key straight
        /// into an action code, Rapid through Quit with Taunt skipped, rather than into a default
        /// button code. When several keys go down together, the later column wins.
        /// </summary>
        public static void UpdateKeyboard(int _p)
        {
            if (curKeys.IsKeyDown(inputKeys[_p, 8]))
            {
                deviceOutputs[_p].Y = 8.0f;
                leftStickOutputs[_p].Y = 1.0f;
            }
            if (curKeys.IsKeyDown(inputKeys[_p, 9]))
            {
                deviceOutputs[_p].Y = 2.0f;
                leftStickOutputs[_p].Y = -1.0f;
            }
            // In the table PresetKeys builds, column defstart (10) is the left key and column
            // defL3 (11) is the right key; the constants serve only as column numbers here.
            // Holding left with up gives 9 and a normalized vector of about (-0.707, 0.707).
            if (curKeys.IsKeyDown(inputKeys[_p, defstart]))
            {
                deviceOutputs[_p].Y = 6.0f;
                leftStickOutputs[_p].X = -1.0f;
                if (curKeys.IsKeyDown(inputKeys[_p, 8]))
                {
                    deviceOutputs[_p].Y = 9.0f;
                    leftStickOutputs[_p].Y = 1.0f;
                }
                else if (curKeys.IsKeyDown(inputKeys[_p, 9]))
                {
                    deviceOutputs[_p].Y = 3.0f;
                    leftStickOutputs[_p].Y = -1.0f;
                }
                leftStickOutputs[_p].Normalize();
            }
            if (curKeys.IsKeyDown(inputKeys[_p, defL3]))
            {
                deviceOutputs[_p].Y = 6.0f;
                leftStickOutputs[_p].X = 1.0f;
                if (curKeys.IsKeyDown(inputKeys[_p, 8]))
                {
                    deviceOutputs[_p].Y = 9.0f;
                    leftStickOutputs[_p].Y = 1.0f;
                }
                else if (curKeys.IsKeyDown(inputKeys[_p, 9]))
                {
                    deviceOutputs[_p].Y = 3.0f;
                    leftStickOutputs[_p].Y = -1.0f;
                }
                leftStickOutputs[_p].Normalize();
            }

            // Columns 6 and 7 produce Pause and Quit. Update compares the translated code with
            // those values to toggle pause and the quit screen.
            for (int i = 0; i < 8; i++)
            {
                if (curKeys.IsKeyDown(inputKeys[_p, i]) && prevKeys.IsKeyUp(inputKeys[_p, i]))
                {
                    switch (i)
                    {
                        case 0:
                            deviceOutputs[_p].X = Rapid;
                            break;
                        case 1:
                            deviceOutputs[_p].X = Crash;
                            break;
                        case 2:
                            deviceOutputs[_p].X = Panic;
                            break;
                        case 3:
                            deviceOutputs[_p].X = Jump;
                            break;
                        case 4:
                            deviceOutputs[_p].X = Dash;
                            break;
                        case 5:
                            deviceOutputs[_p].X = Dodge;
                            break;
                        case 6:
                            deviceOutputs[_p].X = Pause;
                            break;
                        case 7:
                            deviceOutputs[_p].X = Quit;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies this frame's state into the previous fields. The arrays are copied element by
        /// element, so previous and current stay separate arrays.
        /// </summary>
        public void KeepPrevious()
        {
            Array.Copy(curState, prevState, curState.Length);
            prevKeys = curKeys;
            // Only Buttons, DPad and ThumbSticks are carried over, the same three members
            // GetJoyState copies before each read.
            for (int i = 0; i < joySize; i++)
            {
                prevJoyState[i].Buttons = curJoyState[i].Buttons;
                prevJoyState[i].DPad = curJoyState[i].DPad;
                prevJoyState[i].ThumbSticks = curJoyState[i].ThumbSticks;
            }
            prevInput = input;
        }

        /// <summary>
        /// Per-frame device poll, run once for all players. It must run before the players' Update
        /// calls for them to see this frame's data. It refreshes the shared keyboard state, then
        /// resets each slot to no action (X 0), no direction (Y 5) and zero sticks. The keyboard,
        /// XInput or DirectInput reader for that slot then overwrites those values.
        /// </summary>
        public static void UpdateDevices()
        {
            devicePrevOutputs = deviceOutputs;
            // prevKeys takes the old state before curKeys is read, which gives the keyboard press
            // and hold checks one frame of history.
            prevKeys = curKeys;
            curKeys = Keyboard.GetState();
            for (int i = 0; i < controllerSpots.Length; i++)
            {
                deviceOutputs[i] = new Vector2(0.0f, 5.0f);
                leftStickOutputs[i] = new Vector2(0.0f, 0.0f);
                rightStickOutputs[i] = new Vector2(0.0f, 0.0f);
                // Slot ranges: 0 and 1 are keyboard rows, 2 to 5 are XInput pads, and 6 and up are
                // DirectInput pads. Each reader subtracts 2 or 6 to index its own state arrays.
                if (i < 2)
                {
                    UpdateKeyboard(i);
                }
                else if (i < 6)
                {
                    UpdatePad(i);
                }
                else
                {
                    UpdateJoy(i);
                }
            }
        }

        /// <summary>
        /// Saves the previous reading, then reads the XInput pad for slot c; slots 2 to 5 map to
        /// PlayerIndex One to Four. c must be 2 to 5, because SetXBoxPrev indexes the four-element
        /// arrays with c - 2.
        /// </summary>
        public static void GetXBoxState(int c)
        {
            SetXBoxPrev(c);

            switch (c)
            {
                case (2):
                    curState[c - 2] = GamePad.GetState(PlayerIndex.One);
                    break;
                case 3:
                    curState[c - 2] = GamePad.GetState(PlayerIndex.Two);
                    break;
                case 4:
                    curState[c - 2] = GamePad.GetState(PlayerIndex.Three);
                    break;
                case 5:
                    curState[c - 2] = GamePad.GetState(PlayerIndex.Four);
                    break;
            }
        }

        public static void SetXBoxPrev(int c)
        {
            prevState[c - 2] = curState[c - 2];
        }

        /// <summary>
        /// Counts connected pads rather than finding the highest index in use, so pads on One and
        /// Three give 2.
        /// </summary>
        public static int GetXBoxControllerCount()
        {
            int controllerCount = 0;
            if (GamePad.GetState(PlayerIndex.One).IsConnected)
            {
                controllerCount += 1;
            }
            if (GamePad.GetState(PlayerIndex.Two).IsConnected)
            {
                controllerCount += 1;
            }
            if (GamePad.GetState(PlayerIndex.Three).IsConnected)
            {
                controllerCount += 1;
            }
            if (GamePad.GetState(PlayerIndex.Four).IsConnected)
            {
                controllerCount += 1;
            }
            return controllerCount;
        }

        /// <summary>
        /// Clears only the six action hold flags; GetDirections clears the direction flags.
        /// </summary>
        public void ResetHold()
        {
            holdRapid = false;
            holdCrash = false;
            holdPanic = false;
            holdJump = false;
            holdDash = false;
            holdDodge = false;
        }

        /// <summary>
        /// Handles input for a player who is active but down while at least one player is still
        /// alive; Update calls it only for active players who are not alive. Any action press made
        /// once the KO timer is below 1 calls GetPlayerControllerPosition with -2 and this player.
        /// A new direction cycles the character (left or right) or the palette (up or down).
        /// </summary>
        public void UpdateRecovery()
        {
            if (Game1.GetPlayerActive(playerIndex) && (!Game1.GetPlayerAlive(playerIndex) && Game1.GetPlayersAlive() > 0))
            {
                // deviceOutputs reports only press edges, so input.X stays above 0 for a single
                // frame per press.
                if (this.input.X > 0 && Game1.GetPlayerKOTimer(playerIndex) < 1)
                {
                    Game1.GetPlayerControllerPosition(-2, playerIndex);
                    Audio.PlayCue("cursor1");
                }
                // Counts only on the frame Y first leaves 5. A diagonal passes this check but sets
                // no direction flag in GetDirections, so it plays the sound and cycles nothing.
                if (input.Y != 5.0f && prevInput.Y == 5.0f)
                {
                    Audio.PlayCue("cursor2");
                    if (left == true)
                    {
                        Game1.CycleInGameCharacterSelect(playerIndex, true);
                    }
                    if (right == true)
                    {
                        Game1.CycleInGameCharacterSelect(playerIndex, false);
                    }
                    if (up == true)
                    {
                        Game1.CycleInGamePaletteSelect(playerIndex, true);
                    }
                    if (down == true)
                    {
                        Game1.CycleInGamePaletteSelect(playerIndex, false);
                    }
                }
            }
        }

        /// <summary>
        /// Drives the quit menu for the player who opened it. A new up or down moves the cursor. A
        /// new action press confirms, passing true when the translated code is Panic and false for
        /// any other action.
        /// </summary>
        public void ProcessQuitScreen()
        {
            if (Game1.quitScreen == true)
            {
                if (input.Y != 5.0f && prevInput.Y == 5.0f)
                {
                    if (up == true)
                    {
                        Game1.CyclePauseMenu(playerIndex, true);
                        Audio.PlayCue("cursor2");
                    }
                    if (down == true)
                    {
                        Game1.CyclePauseMenu(playerIndex, false);
                        Audio.PlayCue("cursor2");
                    }
                }
                // Edge check against the previous translated action. With defaults, B gives Panic
                // (3) and takes the true branch, while A gives Jump and takes the false one.
                if (input.X > 0 && prevInput.X == 0.0f)
                {
                    Audio.PlayCue("cursor1");
                    if (input.X == Panic)
                    {
                        Game1.ProcessPauseMenu(playerIndex, true);
                    }
                    else
                    {
                        Game1.ProcessPauseMenu(playerIndex, false);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a default button code to the action code stored in this player's matching field; 0
        /// and any code outside 1 to 12 return 0. Example: after a remap that sets A = Dash, a
        /// pad's A press arrives as defA (4) and comes back as 5. Keyboard slots already emit
        /// action codes, which pass through the same table, so remapping a field also changes what
        /// those keyboard codes become.
        /// </summary>
        public int TranslateMapping(int _in)
        {
            switch (_in)
            {
                case defselect:
                    return select;
                case defstart:
                    return start;
                case defX:
                    return X;
                case defY:
                    return Y;
                case defB:
                    return B;
                case defA:
                    return A;
                case defLTrigger:
                    return LTrigger;
                case defRTrigger:
                    return RTrigger;
                case defLBumper:
                    return LBumper;
                case defRBumper:
                    return RBumper;
                case defL3:
                    return L3;
                case defR3:
                    return R3;
                default: return 0;
            }
        }

        /// <summary>
        /// Runs this player's step for the frame. _c is the player's device slot, or -1 when none
        /// is assigned. It returns early while another player is mapping buttons or owns the quit
        /// screen. Otherwise it copies the slot's outputs, translates the action, and computes
        /// holds and directions. It then sends them to gameplay, the quit menu, the mapping
        /// routines or recovery, depending on game state, and finally handles the pause and quit
        /// toggles.
        /// </summary>
        public void Update(int _c)
        {
            if (Game1.mapButtons == true && Game1.mappingIndex != playerIndex)
            {
                return;
            }

            if (Game1.quitScreen == true)
            {
                if (Player.pauseMenu != playerIndex)
                {
                    return;
                }
            }

            // A player without a device only watches for a device to claim; nothing else runs for
            // them this frame.
            if (_c == -1)
            {
                FindInputDevice(_c);
                return;
            }
            // prevInput takes the previous translated pair before input is overwritten.
            // GetDirections and the menus need that pair for their edge checks.
            prevInput = input;
            input = deviceOutputs[_c];
            leftStick = leftStickOutputs[_c];
            rightStick = rightStickOutputs[_c];

            input.X = TranslateMapping((int)input.X);

            // Hold detection depends on device type, using the same slot ranges as UpdateDevices.
            if (_c < 2)
            {
                GetKeyHold(_c);
            }
            else if (_c < 6)
            {
                Get360Hold(_c);
            }
            else
            {
                GetJoyHold(_c);
            }

            GetDirections();
            // A live player drives the quit menu, gameplay or their own remapping, in that
            // priority. An active player who is down gets the recovery controls instead.
            if (Game1.GetPlayerActive(playerIndex) && Game1.GetPlayerAlive(playerIndex))
            {
                if (Game1.quitScreen == true)
                {
                    ProcessQuitScreen();
                }
                else if (Game1.paused == false && Game1.mapButtons == false)
                {
                    Game1.PlayerInput(input, leftStick, rightStick, holdRapid, holdCrash, holdPanic, holdJump, holdDash, holdDodge, playerIndex);
                }
                else if (Game1.mapButtons == true && Game1.mappingIndex == playerIndex)
                {
                    if (_c < 2)
                    {
                        Game1.MapKeyButtons(playerIndex);
                    }
                    else if (_c < 6)
                    {
                        // The pad number 0 to 3 is passed, hence _c - 2.
                        Game1.Map360Buttons(playerIndex, _c - 2);
                    }
                    else
                    {
                        Game1.MapDirectXButtons(playerIndex);
                    }
                }
            }
            else if (Game1.GetPlayerActive(playerIndex))
            {
                UpdateRecovery();
            }
            if (Game1.mapButtons == false)
            {
                // The debug checks read the raw slot code before translation. They therefore fire
                // on the default codes 11 and 6 (defL3 and defR3), whatever the mapping.
                if (Game1.debugControls == true)
                {
                    if (deviceOutputs[_c].X == 11.0f)
                    {
                        Game1.AddWildDebug();
                    }
                    if (deviceOutputs[_c].X == 6.0f)
                    {
                        Game1.KOEnemies();
                    }
                }
                // Pause and Quit are handled even for inactive players, as long as no mapping is
                // in progress. Pause toggles Game1.paused on the frame it is pressed.
                if (input.X == Pause)
                {
                    Audio.PlayCue("cursor1");
                    if (Game1.paused == true)
                    {
                        Game1.paused = false;
                    }
                    else
                    {
                        Game1.paused = true;
                    }
                }
                // Opening the quit screen records this player as its owner and resets the cursor;
                // a second Quit press closes it. If the screen is already open and this player is
                // live, ProcessQuitScreen has already handled this same press earlier in the call.
                if (input.X == Quit)
                {
                    Audio.PlayCue("cursor1");
                    if (Game1.quitScreen == false)
                    {
                        Game1.quitScreen = true;
                        Player.pauseMenu = playerIndex;
                        Game1.pauseCursor = 0;
                    }
                    else
                    {
                        Game1.ExitPauseMenu();
                    }
                }
            }
        }

        /// <summary>
        /// Claims the first slot, in index order, whose action code is nonzero this frame and whose
        /// controllerSpots flag is false, by passing that slot and this player to
        /// GetPlayerControllerPosition. The scan stops at the first match, so keyboard slots win
        /// over pads pressed in the same frame. Directions alone never claim a slot.
        /// </summary>
        public void FindInputDevice(int _c)
        {
            for (int i = 0; i < controllerSpots.Length; i++)
            {
                if (deviceOutputs[i].X > 0.0f)
                {
                    if (controllerSpots[i] == false)
                    {
                        Game1.GetPlayerControllerPosition(i, playerIndex);
                        Audio.PlayCue("cursor1");
                        return;
                    }
                }
            }

        }

        /// <summary>
        /// 0 means no action and 5 no direction, the same pair UpdateDevices writes to idle slots.
        /// </summary>
        public void NeutralInput()
        {
            input.X = 0;
            input.Y = 5;
        }

        /// <summary>
        /// Also neutralizes prevInput, so checks that compare both frames see no change until new
        /// input arrives.
        /// </summary>
        public void BlankInput()
        {
            input.X = 0;
            input.Y = 5;
            prevInput.X = 0;
            prevInput.Y = 5;
        }

        /// <summary>
        /// Sets at most one flag per frame, and only on the frame Y moves away from 5. 8 sets up
        /// and 2 sets down; 6 sets left or right according to the sign of leftStick.X. The
        /// diagonals 9 and 3 set no flag. Example: the keyboard right key gives Y 6 and leftStick.X
        /// 1, so right is set.
        /// </summary>
        public void GetDirections()
        {
            up = false;
            down = false;
            left = false;
            right = false;
            if (input.Y == 8.0f && prevInput.Y == 5.0f)
            {
                up = true;
            }
            if (input.Y == 2.0f && prevInput.Y == 5.0f)
            {
                down = true;
            }
            if (input.Y == 6.0f && prevInput.Y == 5.0f)
            {
                // The 0.001 margin treats a zero or negative X as left.
                if (leftStick.X > (0.001))
                {
                    right = true;
                }
                else
                {
                    left = true;
                }
            }
        }

        /// <summary>
        /// Keyboard holds use fixed columns rather than the mapping fields. Columns 0 to 5 set the
        /// six hold flags when the key is down in both the previous and the current keyboard state.
        /// The Pause and Quit columns (6 and 7) have no hold flag.
        /// </summary>
        public void GetKeyHold(int _p)
        {
            ResetHold();

            for (int i = 0; i < 8; i++)
            {
                if (curKeys.IsKeyDown(inputKeys[_p, i]) && prevKeys.IsKeyDown(inputKeys[_p, i]))
                {
                    switch (i)
                    {
                        case 0:
                            holdRapid = true;
                            break;
                        case 1:
                            holdCrash = true;
                            break;
                        case 2:
                            holdPanic = true;
                            break;
                        case 3:
                            holdJump = true;
                            break;
                        case 4:
                            holdDash = true;
                            break;
                        case 5:
                            holdDodge = true;
                            break;
                        case 6:
                            break;
                        case 7:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// For each DirectInput button down in both polls, sets the hold flag whose action code
        /// equals that button's mapping field. Button indexes follow UpdateJoy: 3 X, 0 Y, 2 A, 1 B,
        /// 6 and 7 bumpers, 10 and 11 stick clicks, 4 and 5 triggers. With defaults, holding index
        /// 3 (X = Rapid) sets holdRapid. Fields holding Pause, Quit, Taunt or 0 set nothing. Start
        /// and Back are not checked.
        /// </summary>
        public void GetJoyHold(int _c)
        {
            ResetHold();

            if (prevJoyState[_c - 6].Buttons[3] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[3] == ButtonState.Pressed)
            {
                if (X == Rapid)
                {
                    holdRapid = true;
                }
                if (X == Crash)
                {
                    holdCrash = true;
                }
                if (X == Panic)
                {
                    holdPanic = true;
                }
                if (X == Jump)
                {
                    holdJump = true;
                }
                if (X == Dash)
                {
                    holdDash = true;
                }
                if (X == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[0] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[0] == ButtonState.Pressed)
            {
                if (Y == Rapid)
                {
                    holdRapid = true;
                }
                if (Y == Crash)
                {
                    holdCrash = true;
                }
                if (Y == Panic)
                {
                    holdPanic = true;
                }
                if (Y == Jump)
                {
                    holdJump = true;
                }
                if (Y == Dash)
                {
                    holdDash = true;
                }
                if (Y == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[2] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[2] == ButtonState.Pressed)
            {
                if (A == Rapid)
                {
                    holdRapid = true;
                }
                if (A == Crash)
                {
                    holdCrash = true;
                }
                if (A == Panic)
                {
                    holdPanic = true;
                }
                if (A == Jump)
                {
                    holdJump = true;
                }
                if (A == Dash)
                {
                    holdDash = true;
                }
                if (A == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[1] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[1] == ButtonState.Pressed)
            {
                if (B == Rapid)
                {
                    holdRapid = true;
                }
                if (B == Crash)
                {
                    holdCrash = true;
                }
                if (B == Panic)
                {
                    holdPanic = true;
                }
                if (B == Jump)
                {
                    holdJump = true;
                }
                if (B == Dash)
                {
                    holdDash = true;
                }
                if (B == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[6] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[6] == ButtonState.Pressed)
            {
                if (LBumper == Rapid)
                {
                    holdRapid = true;
                }
                if (LBumper == Crash)
                {
                    holdCrash = true;
                }
                if (LBumper == Panic)
                {
                    holdPanic = true;
                }
                if (LBumper == Jump)
                {
                    holdJump = true;
                }
                if (LBumper == Dash)
                {
                    holdDash = true;
                }
                if (LBumper == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[7] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[7] == ButtonState.Pressed)
            {
                if (RBumper == Rapid)
                {
                    holdRapid = true;
                }
                if (RBumper == Crash)
                {
                    holdCrash = true;
                }
                if (RBumper == Panic)
                {
                    holdPanic = true;
                }
                if (RBumper == Jump)
                {
                    holdJump = true;
                }
                if (RBumper == Dash)
                {
                    holdDash = true;
                }
                if (RBumper == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[10] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[10] == ButtonState.Pressed)
            {
                if (L3 == Rapid)
                {
                    holdRapid = true;
                }
                if (L3 == Crash)
                {
                    holdCrash = true;
                }
                if (L3 == Panic)
                {
                    holdPanic = true;
                }
                if (L3 == Jump)
                {
                    holdJump = true;
                }
                if (L3 == Dash)
                {
                    holdDash = true;
                }
                if (L3 == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[11] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[11] == ButtonState.Pressed)
            {
                if (R3 == Rapid)
                {
                    holdRapid = true;
                }
                if (R3 == Crash)
                {
                    holdCrash = true;
                }
                if (R3 == Panic)
                {
                    holdPanic = true;
                }
                if (R3 == Jump)
                {
                    holdJump = true;
                }
                if (R3 == Dash)
                {
                    holdDash = true;
                }
                if (R3 == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[4] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[4] == ButtonState.Pressed)
            {
                if (LTrigger == Rapid)
                {
                    holdRapid = true;
                }
                if (LTrigger == Crash)
                {
                    holdCrash = true;
                }
                if (LTrigger == Panic)
                {
                    holdPanic = true;
                }
                if (LTrigger == Jump)
                {
                    holdJump = true;
                }
                if (LTrigger == Dash)
                {
                    holdDash = true;
                }
                if (LTrigger == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevJoyState[_c - 6].Buttons[5] == ButtonState.Pressed && curJoyState[_c - 6].Buttons[5] == ButtonState.Pressed)
            {
                if (RTrigger == Rapid)
                {
                    holdRapid = true;
                }
                if (RTrigger == Crash)
                {
                    holdCrash = true;
                }
                if (RTrigger == Panic)
                {
                    holdPanic = true;
                }
                if (RTrigger == Jump)
                {
                    holdJump = true;
                }
                if (RTrigger == Dash)
                {
                    holdDash = true;
                }
                if (RTrigger == Dodge)
                {
                    holdDodge = true;
                }
            }
        }

        /// <summary>
        /// XInput version of GetJoyHold that also covers Start and Back. Each button held in both
        /// the previous and the current reading sets the flag for the action in its mapping field,
        /// and several buttons mapped to one action all set the same flag. Example: with defaults,
        /// holding B (B = Panic) sets holdPanic. Holding a bumper sets nothing, since LBumper holds
        /// Taunt and RBumper holds 8.
        /// </summary>
        public void Get360Hold(int _c)
        {
            ResetHold();

            if (prevState[_c - 2].Buttons.X == ButtonState.Pressed && curState[_c - 2].Buttons.X == ButtonState.Pressed)
            {
                if (X == Rapid)
                {
                    holdRapid = true;
                }
                if (X == Crash)
                {
                    holdCrash = true;
                }
                if (X == Panic)
                {
                    holdPanic = true;
                }
                if (X == Jump)
                {
                    holdJump = true;
                }
                if (X == Dash)
                {
                    holdDash = true;
                }
                if (X == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.Y == ButtonState.Pressed && curState[_c - 2].Buttons.Y == ButtonState.Pressed)
            {
                if (Y == Rapid)
                {
                    holdRapid = true;
                }
                if (Y == Crash)
                {
                    holdCrash = true;
                }
                if (Y == Panic)
                {
                    holdPanic = true;
                }
                if (Y == Jump)
                {
                    holdJump = true;
                }
                if (Y == Dash)
                {
                    holdDash = true;
                }
                if (Y == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.A == ButtonState.Pressed && curState[_c - 2].Buttons.A == ButtonState.Pressed)
            {
                if (A == Rapid)
                {
                    holdRapid = true;
                }
                if (A == Crash)
                {
                    holdCrash = true;
                }
                if (A == Panic)
                {
                    holdPanic = true;
                }
                if (A == Jump)
                {
                    holdJump = true;
                }
                if (A == Dash)
                {
                    holdDash = true;
                }
                if (A == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.B == ButtonState.Pressed && curState[_c - 2].Buttons.B == ButtonState.Pressed)
            {
                if (B == Rapid)
                {
                    holdRapid = true;
                }
                if (B == Crash)
                {
                    holdCrash = true;
                }
                if (B == Panic)
                {
                    holdPanic = true;
                }
                if (B == Jump)
                {
                    holdJump = true;
                }
                if (B == Dash)
                {
                    holdDash = true;
                }
                if (B == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.LeftShoulder == ButtonState.Pressed && curState[_c - 2].Buttons.LeftShoulder == ButtonState.Pressed)
            {
                if (LBumper == Rapid)
                {
                    holdRapid = true;
                }
                if (LBumper == Crash)
                {
                    holdCrash = true;
                }
                if (LBumper == Panic)
                {
                    holdPanic = true;
                }
                if (LBumper == Jump)
                {
                    holdJump = true;
                }
                if (LBumper == Dash)
                {
                    holdDash = true;
                }
                if (LBumper == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.RightShoulder == ButtonState.Pressed && curState[_c - 2].Buttons.RightShoulder == ButtonState.Pressed)
            {
                if (RBumper == Rapid)
                {
                    holdRapid = true;
                }
                if (RBumper == Crash)
                {
                    holdCrash = true;
                }
                if (RBumper == Panic)
                {
                    holdPanic = true;
                }
                if (RBumper == Jump)
                {
                    holdJump = true;
                }
                if (RBumper == Dash)
                {
                    holdDash = true;
                }
                if (RBumper == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.LeftStick == ButtonState.Pressed && curState[_c - 2].Buttons.LeftStick == ButtonState.Pressed)
            {
                if (L3 == Rapid)
                {
                    holdRapid = true;
                }
                if (L3 == Crash)
                {
                    holdCrash = true;
                }
                if (L3 == Panic)
                {
                    holdPanic = true;
                }
                if (L3 == Jump)
                {
                    holdJump = true;
                }
                if (L3 == Dash)
                {
                    holdDash = true;
                }
                if (L3 == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (prevState[_c - 2].Buttons.RightStick == ButtonState.Pressed)
            {
                if (curState[_c - 2].Buttons.RightStick == ButtonState.Pressed)
                {
                    if (R3 == Rapid)
                    {
                        holdRapid = true;
                    }
                    if (R3 == Crash)
                    {
                        holdCrash = true;
                    }
                    if (R3 == Panic)
                    {
                        holdPanic = true;
                    }
                    if (R3 == Jump)
                    {
                        holdJump = true;
                    }
                    if (R3 == Dash)
                    {
                        holdDash = true;
                    }
                    if (R3 == Dodge)
                    {
                        holdDodge = true;
                    }
                }
            }
            if (curState[_c - 2].IsButtonDown(Buttons.LeftTrigger) && prevState[_c - 2].IsButtonDown(Buttons.LeftTrigger))
            {
                if (LTrigger == Rapid)
                {
                    holdRapid = true;
                }
                if (LTrigger == Crash)
                {
                    holdCrash = true;
                }
                if (LTrigger == Panic)
                {
                    holdPanic = true;
                }
                if (LTrigger == Jump)
                {
                    holdJump = true;
                }
                if (LTrigger == Dash)
                {
                    holdDash = true;
                }
                if (LTrigger == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (curState[_c - 2].IsButtonDown(Buttons.RightTrigger) && prevState[_c - 2].IsButtonDown(Buttons.RightTrigger))
            {
                if (RTrigger == Rapid)
                {
                    holdRapid = true;
                }
                if (RTrigger == Crash)
                {
                    holdCrash = true;
                }
                if (RTrigger == Panic)
                {
                    holdPanic = true;
                }
                if (RTrigger == Jump)
                {
                    holdJump = true;
                }
                if (RTrigger == Dash)
                {
                    holdDash = true;
                }
                if (RTrigger == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (curState[_c - 2].IsButtonDown(Buttons.Start) && prevState[_c - 2].IsButtonDown(Buttons.Start))
            {
                if (start == Rapid)
                {
                    holdRapid = true;
                }
                if (start == Crash)
                {
                    holdCrash = true;
                }
                if (start == Panic)
                {
                    holdPanic = true;
                }
                if (start == Jump)
                {
                    holdJump = true;
                }
                if (start == Dash)
                {
                    holdDash = true;
                }
                if (start == Dodge)
                {
                    holdDodge = true;
                }
            }
            if (curState[_c - 2].IsButtonDown(Buttons.Back) && prevState[_c - 2].IsButtonDown(Buttons.Back))
            {
                if (select == Rapid)
                {
                    holdRapid = true;
                }
                if (select == Crash)
                {
                    holdCrash = true;
                }
                if (select == Panic)
                {
                    holdPanic = true;
                }
                if (select == Jump)
                {
                    holdJump = true;
                }
                if (select == Dash)
                {
                    holdDash = true;
                }
                if (select == Dodge)
                {
                    holdDodge = true;
                }
            }
        }

        /// <summary>
        /// Returns the lowest DirectInput button index newly pressed in slot _c, which must be 6 or
        /// more, or 0 when no button is.
        /// </summary>
        public int GetJoyKey(int _c)
        {
            for (int i = 0; i < curJoyState[_c - 6].Buttons.Count; i++)
            {
                if (curJoyState[_c - 6].Buttons[i] == ButtonState.Pressed && prevJoyState[_c - 6].Buttons[i] == ButtonState.Released)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the first newly pressed XInput button of pad _c, where _c is 0 to 3 (slot minus
        /// 2). It checks Back, Start, the face buttons, the right side, then the left side. With
        /// nothing newly pressed it returns Buttons.X.
        /// </summary>
        public Buttons GetKey(int _c)
        {
            if (curState[_c].Buttons.Back == ButtonState.Pressed && prevState[_c].Buttons.Back == ButtonState.Released)
            {
                return Buttons.Back;
            }
            if (curState[_c].Buttons.Start == ButtonState.Pressed && prevState[_c].Buttons.Start == ButtonState.Released)
            {
                return Buttons.Start;
            }
            if (curState[_c].Buttons.X == ButtonState.Pressed && prevState[_c].Buttons.X == ButtonState.Released)
            {
                return Buttons.X;
            }
            if (curState[_c].Buttons.Y == ButtonState.Pressed && prevState[_c].Buttons.Y == ButtonState.Released)
            {
                return Buttons.Y;
            }
            if (curState[_c].Buttons.B == ButtonState.Pressed && prevState[_c].Buttons.B == ButtonState.Released)
            {
                return Buttons.B;
            }
            if (curState[_c].Buttons.A == ButtonState.Pressed && prevState[_c].Buttons.A == ButtonState.Released)
            {
                return Buttons.A;
            }
            if (curState[_c].Buttons.RightStick == ButtonState.Pressed && prevState[_c].Buttons.RightStick == ButtonState.Released)
            {
                return Buttons.RightStick;
            }
            if (curState[_c].IsButtonDown(Buttons.RightTrigger) && prevState[_c].IsButtonUp(Buttons.RightTrigger))
            {
                return Buttons.RightTrigger;
            }
            if (curState[_c].IsButtonDown(Buttons.RightShoulder) && prevState[_c].IsButtonUp(Buttons.RightShoulder))
            {
                return Buttons.RightShoulder;
            }
            if (curState[_c].Buttons.LeftStick == ButtonState.Pressed)
            {
                if (prevState[_c].Buttons.LeftStick == ButtonState.Released)
                {
                    return Buttons.LeftStick;
                }
            }
            if (curState[_c].IsButtonDown(Buttons.LeftTrigger) && prevState[_c].IsButtonUp(Buttons.LeftTrigger))
            {
                return Buttons.LeftTrigger;
            }
            if (curState[_c].IsButtonDown(Buttons.LeftShoulder) && prevState[_c].IsButtonUp(Buttons.LeftShoulder))
            {
                return Buttons.LeftShoulder;
            }
            return Buttons.X;
        }

        /// <summary>
        /// Checks both rows, so a key bound by player 0 also counts as used for player 1.
        /// </summary>
        public bool UsedKey(Keys _key)
        {
            for (int p = 0; p < 2; p++)
            {
                for (int i = 0; i < keySize; i++)
                {
                    if (inputKeys[p, i] == _key)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Writes _newKey into column _step - 1 of row _p. Steps 1 to 12 follow the column order of
        /// PresetKeys (eight actions, then up, down, left, right); any other step changes nothing.
        /// </summary>
        public void GetNewKey(int _step, Keys _newKey, int _p)
        {
            switch (_step)
            {
                case 1:
                    inputKeys[_p, 0] = _newKey;
                    break;
                case 2:
                    inputKeys[_p, 1] = _newKey;
                    break;
                case 3:
                    inputKeys[_p, 2] = _newKey;
                    break;
                case 4:
                    inputKeys[_p, 3] = _newKey;
                    break;
                case 5:
                    inputKeys[_p, 4] = _newKey;
                    break;
                case 6:
                    inputKeys[_p, 5] = _newKey;
                    break;
                case 7:
                    inputKeys[_p, 6] = _newKey;
                    break;
                case 8:
                    inputKeys[_p, 7] = _newKey;
                    break;
                case 9:
                    inputKeys[_p, 8] = _newKey;
                    break;
                case 10:
                    inputKeys[_p, 9] = _newKey;
                    break;
                case 11:
                    inputKeys[_p, 10] = _newKey;
                    break;
                case 12:
                    inputKeys[_p, 11] = _newKey;
                    break;
            }
        }

        /// <summary>
        /// A fixed index-to-label table that ignores the mapping fields; -1 and any value outside 0
        /// to 11 give "nul".
        /// </summary>
        public string GetXBoxButtonNames(int _in)
        {
            switch (_in)
            {
                case -1:
                    return "nul";
                case 0:
                    return "X";
                case 1:
                    return "Y";
                case 2:
                    return "B";
                case 3:
                    return "A";
                case 4:
                    return "LT";
                case 5:
                    return "RT";
                case 6:
                    return "LB";
                case 7:
                    return "RB";
                case 8:
                    return "LS";
                case 9:
                    return "RS";
                case 10:
                    return "Start";
                case 11:
                    return "Back";
                default: return "nul";
            }

        }

        /// <summary>
        /// Picks the action for mapping step _step (1 to 8: Rapid, Crash, Panic, Jump, Dash, Dodge,
        /// Pause, Quit). It gives that action to the first DirectInput button in slot _c that left
        /// its resting state this poll and whose field is still 0, then advances the player's
        /// mapping step. A step outside 1 to 8 keeps chooser from the last call.
        /// </summary>
        public void GetNewJoyMapping(int _step, int _player, int _c)
        {
            switch (_step)
            {
                case 1:
                    chooser = Rapid;
                    break;
                case 2:
                    chooser = Crash;
                    break;
                case 3:
                    chooser = Panic;
                    break;
                case 4:
                    chooser = Jump;
                    break;
                case 5:
                    chooser = Dash;
                    break;
                case 6:
                    chooser = Dodge;
                    break;
                case 7:
                    chooser = Pause;
                    break;
                case 8:
                    chooser = Quit;
                    break;
            }
            for (int i = 0; i < curJoyState[_c - 6].Buttons.Count; i++)
            {
                // A button qualifies when its previous reading matched the neutral snapshot and
                // its current reading differs, meaning it just changed away from rest. A
                // qualifying button whose field is already set is passed over, and the scan
                // continues to higher indexes.
                if (prevJoyState[_c - 6].Buttons[i] == neutJoyState.Buttons[i] && prevJoyState[_c - 6].Buttons[i] != curJoyState[_c - 6].Buttons[i])
                {
                    // The index-to-field pairing matches UpdateJoy and GetJoyHold: 0 Y, 1 B, 2 A,
                    // 3 X, 4 and 5 triggers, 6 and 7 bumpers, 8 Start, 9 Back, 10 L3, 11 R3.
                    if (i == 0 && Y == 0)
                    {
                        Y = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 1 && B == 0)
                    {
                        B = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 2 && A == 0)
                    {
                        A = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 3 && X == 0)
                    {
                        X = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 4 && LTrigger == 0)
                    {
                        LTrigger = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 5 && RTrigger == 0)
                    {
                        RTrigger = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 6 && LBumper == 0)
                    {
                        LBumper = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 7 && RBumper == 0)
                    {
                        RBumper = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 8 && start == 0)
                    {
                        start = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 9 && select == 0)
                    {
                        select = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 10 && L3 == 0)
                    {
                        L3 = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                    if (i == 11 && R3 == 0)
                    {
                        R3 = chooser;
                        Game1.StepPlayerMapping(_player);
                        return;
                    }
                }
            }
        }

        public bool AlreadyMapped(int _button)
        {
            return false;
        }

        /// <summary>
        /// Action code for the current mapping step, shared across all instances. GetNewMapping and
        /// GetNewJoyMapping set it at the start of each call.
        /// </summary>
        public static int chooser;

        /// <summary>
        /// XInput counterpart of GetNewJoyMapping. It picks the step's action code, stores it in
        /// the field for _oldKey only if that field is still 0, and advances the mapping step only
        /// when it stores. Example: at step 4 with A unassigned, _oldKey Buttons.A sets A = Jump
        /// (4). A button not listed below, or one already assigned, leaves the step where it is.
        /// </summary>
        public void GetNewMapping(int _step, Buttons _oldKey, int _player)
        {
            switch (_step)
            {
                case 1:
                    chooser = Rapid;
                    break;
                case 2:
                    chooser = Crash;
                    break;
                case 3:
                    chooser = Panic;
                    break;
                case 4:
                    chooser = Jump;
                    break;
                case 5:
                    chooser = Dash;
                    break;
                case 6:
                    chooser = Dodge;
                    break;
                case 7:
                    chooser = Pause;
                    break;
                case 8:
                    chooser = Quit;
                    break;
            }
            switch (_oldKey)
            {
                case (Buttons.X):
                    if (X == 0)
                    {
                        X = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.Y:
                    if (Y == 0)
                    {
                        Y = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.A:
                    if (A == 0)
                    {
                        A = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.B:
                    if (B == 0)
                    {
                        B = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.LeftTrigger:
                    if (LTrigger == 0)
                    {
                        LTrigger = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.LeftShoulder:
                    if (LBumper == 0)
                    {
                        LBumper = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.LeftStick:
                    if (L3 == 0)
                    {
                        L3 = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.RightTrigger:
                    if (RTrigger == 0)
                    {
                        RTrigger = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.RightShoulder:
                    if (RBumper == 0)
                    {
                        RBumper = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.RightStick:
                    if (R3 == 0)
                    {
                        R3 = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.Start:
                    if (start == 0)
                    {
                        start = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
                case Buttons.Back:
                    if (select == 0)
                    {
                        select = chooser;
                        Game1.StepPlayerMapping(_player);
                    }
                    break;
            }
        }
    }
}
