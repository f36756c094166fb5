/*
 * Reads a DirectInput joystick's buttons and stores one XNA ButtonState per button that the device
 * reports.
 */
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using Microsoft.DirectX.DirectInput;
using Microsoft.Xna.Framework;

namespace Aces_Wild_Proto
{
    public struct DirectInputButtons
    {
        public List<ButtonState> List;

        public DirectInputButtons(Device device)
        {
            byte[] b = device.CurrentJoystickState.GetButtons();
            int count = device.Caps.NumberButtons;
            List = new List<ButtonState>(count);
            for (int i = 0; i < count; i++)
            {
                // A zero byte means released, and any nonzero byte means pressed.
                List.Add(b[i] == 0 ? ButtonState.Released : ButtonState.Pressed);
            }
        }
    }
}
