using Microsoft.Xna.Framework.Input;
using Microsoft.DirectX.DirectInput;
using System.Collections.Generic;

namespace Aces_Wild_Proto
{
    /// <summary>
    /// One attached game controller read through DirectInput. Every read takes the device's
    /// current state.
    /// </summary>
    class DirectInputGamepad
    {
        /// <summary>
        /// Every game controller attached when the type loads. Pads that GamePad also reads come
        /// first, so Input can skip the first XBoxControllerCount of them and count none twice.
        /// </summary>
        public static List<DirectInputGamepad> Gamepads = GetGamepads();

        Device device;

        public DirectInputGamepad(Device _device)
        {
            device = _device;
        }

        /// <summary>
        /// A new snapshot on each read, so a list kept by Input for press edges stays as it was.
        /// </summary>
        public DirectInputButtons Buttons
        {
            get { return new DirectInputButtons(device); }
        }

        public DirectInputDPad DPad
        {
            get { return new DirectInputDPad(device.CurrentJoystickState.GetPointOfView()[0]); }
        }

        public DirectInputThumbSticks ThumbSticks
        {
            get { return new DirectInputThumbSticks(device); }
        }

        static List<DirectInputGamepad> GetGamepads()
        {
            List<DirectInputGamepad> pads = new List<DirectInputGamepad>();
            // The first pass takes the pads GamePad reads, the second the other joysticks.
            for (int pass = 0; pass < 2; pass++)
            {
                for (int i = 0; i <= Joystick.LastConnectedIndex; i++)
                {
                    JoystickCapabilities caps = Joystick.GetCapabilities(i);
                    if (caps.IsConnected && caps.IsGamepad == (pass == 0))
                    {
                        pads.Add(new DirectInputGamepad(new Device(i)));
                    }
                }
            }
            return pads;
        }
    }
}
