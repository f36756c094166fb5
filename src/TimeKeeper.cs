/*
 * Adapts DirectInput joystick readings to XInput-like shapes and keeps a running game clock.
 * DirectInputThumbSticks reads the device's current state once and pairs raw axes into up to three
 * normalized sticks. DirectInputDPad turns a point-of-view angle in hundredths of a degree into
 * four button states. TimeKeeper adds each frame's elapsed milliseconds, carries them into
 * seconds, minutes, hours and days, and rebuilds a display string on every update.
 */
namespace Aces_Wild_Proto
{
    #region Using Statements
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.DirectX.DirectInput;
    using JoystickState = Microsoft.DirectX.DirectInput.JoystickState;
    #endregion

    /// <summary>
    /// DirectInput thumbstick values adapted to fit XInput-style normalized floats.
    /// </summary>
    public struct DirectInputThumbSticks
    {
        /// <summary>
        /// Midpoint of the 0 to 65535 axis range, so raw 0 maps to -1, 65535 to +1 and 32767.5 to
        /// 0.
        /// </summary>
        const float center = 32767.5f;

        public Vector2 Left;

        public Vector2 Right;

        public Vector2 Third;

        public bool HasLeft;

        public bool HasRight;

        public bool HasThird;

        public DirectInputThumbSticks(Device device)
        {
            JoystickState state = device.CurrentJoystickState;

            // these should never go to null, I assume, so no null checking.
            HasLeft = false;
            Left = Vector2.Zero;
            HasRight = false;
            Right = Vector2.Zero;
            HasThird = false;
            Third = Vector2.Zero;

            // The axis count decides which sticks are filled: one or more gives Left from X and Y,
            // three or more adds Right from Rz and Z, and five or more adds Third from Rx and Ry.
            // Sticks that are not filled stay zero with their flag false.
            if (device.Caps.NumberAxes > 0)
            {
                HasLeft = true;
                Left = new Vector2((state.X - center) / center, (state.Y - center) / center);

                if (device.Caps.NumberAxes > 2)
                {
                    HasRight = true;
                    Right = new Vector2((state.Rz - center) / center, (state.Z - center) / center);
                    if (device.Caps.NumberAxes > 4)
                    {
                        HasThird = true;
                        Third = new Vector2((state.Rx - center) / center, (state.Ry - center) / center);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Dpad values from DirectInput, adapted to version resembling the XInput style.
    /// </summary>
    public struct DirectInputDPad
    {
        public ButtonState Up;
        public ButtonState Right;
        public ButtonState Down;
        public ButtonState Left;

        public DirectInputDPad(int direction)
        {
            Up = Right = Down = Left = ButtonState.Released;
            // A value of -1 means the pad is centred, so all four directions stay released.
            if (direction == -1)
            {
                return;
            }

            // Diagonals set two directions: 4500 presses Up and Right, while the exact compass
            // points press one, so 0 gives only Up and 27000 gives only Left.
            if (direction > 27000 || direction < 9000)
                Up = ButtonState.Pressed;
            if (0 < direction && direction < 18000)
                Right = ButtonState.Pressed;
            if (9000 < direction && direction < 27000)
                Down = ButtonState.Pressed;
            if (18000 < direction)
                Left = ButtonState.Pressed;
        }
    }

    class TimeKeeper
    {
        public static int msInterval = 1000, secInterval = 60, minInterval = 60, hrInterval = 24;

        public int currentMilliseconds, currentSeconds, currentMinutes, currentHours, currentDays;
        public string currentTime = "-- : -- : --";

        public void Update(GameTime gameTime)
        {
            currentMilliseconds += gameTime.ElapsedGameTime.Milliseconds;
            UpdateCurrent();
        }
        /// <summary>
        /// Days are not shown in the string; 1 hour, 2 minutes, 5 seconds and 7 milliseconds
        /// display as "1 : 2 : 5.007".
        /// </summary>
        public void UpdateCurrent()
        {
            // Each call carries at most one second, so a 2500 ms surplus carries one second now
            // and keeps 1500 ms for later calls.
            if (currentMilliseconds >= msInterval)
            {
                currentSeconds++;
                currentMilliseconds -= msInterval;
            }
            if (currentSeconds >= secInterval)
            {
                currentMinutes++;
                currentSeconds = 0;
            }
            if (currentMinutes >= minInterval)
            {
                currentHours++;
                currentMinutes = 0;
            }
            if (currentHours >= hrInterval)
            {
                currentDays++;
                currentHours = 0;
            }
            // update string
            currentTime = currentHours.ToString() + " : " + currentMinutes.ToString() + " : " + currentSeconds.ToString() + "." + currentMilliseconds.ToString("D3");
        }
        /// <summary>
        /// Returns the elapsed time in milliseconds; 1 day and 2 hours gives 86,400,000 + 7,200,000
        /// = 93,600,000.
        /// </summary>
        public int GetTotalTicks()
        {
            return (currentDays * hrInterval * minInterval * secInterval * msInterval)
                + (currentHours * minInterval * secInterval * msInterval)
                + (currentMinutes * secInterval * msInterval)
                + (currentSeconds * msInterval) + (currentMilliseconds);
        }
        /// <summary>
        /// Resets all counters and restores the placeholder text until the next UpdateCurrent.
        /// </summary>
        public void Initialize()
        {
            currentMilliseconds = currentSeconds = currentMinutes = currentHours = currentDays = 0;
            currentTime = "-- : -- : --";
        }
    }
}
