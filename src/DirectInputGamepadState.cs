/*
 * Captures a DirectInput gamepad's buttons, directional pad and thumbsticks. The constructor
 * builds a new button list sized to the device's button count and fills it in order; SetState then
 * refreshes the buttons, pad and sticks from a gamepad.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.DirectX.DirectInput;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace Aces_Wild_Proto
{
    class DirectInputGamepadState
    {
        public List<ButtonState> Buttons;
        public DirectInputDPad DPad;
        public DirectInputThumbSticks ThumbSticks;

        /// <summary>
        /// DPad and ThumbSticks keep their default values here until SetState runs.
        /// </summary>
        public DirectInputGamepadState(DirectInputGamepad device)
        {
            int count = device.Buttons.List.Count;
            Buttons = new List<ButtonState>(count);
            for (int i = 0; i < count; i++)
            {
                Buttons.Add(device.Buttons.List[i]);
            }
        }

        public void SetState(DirectInputGamepad pad)
        {
            // Buttons now refers to the pad's own list object rather than a copy, so later changes
            // to that list show through this state.
            Buttons = pad.Buttons.List;
            for (int i = 0; i < Buttons.Count; ++i)
            {
                Buttons[i] = pad.Buttons.List[i];
            }
            DPad = pad.DPad;
            ThumbSticks = pad.ThumbSticks;
        }
    }
}
