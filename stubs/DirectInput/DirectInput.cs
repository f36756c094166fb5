// Stand-in for Managed DirectX's Microsoft.DirectX.DirectInput (Windows only, served by no registry).
// It has only the members the game calls. Each Device reads one joystick through MonoGame's
// Joystick (SDL), so any joystick attached to the machine can be read as a DirectInput device.
using System;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// A game controller, named by its MonoGame joystick index. It is read fresh on every access.
    /// </summary>
    public class Device
    {
        int index;

        public Device(int joystickIndex)
        {
            index = joystickIndex;
        }

        public DeviceCaps Caps
        {
            get
            {
                JoystickCapabilities caps = Joystick.GetCapabilities(index);
                return new DeviceCaps { NumberButtons = caps.ButtonCount, NumberAxes = caps.AxisCount };
            }
        }

        public JoystickState CurrentJoystickState
        {
            get { return new JoystickState(Joystick.GetState(index)); }
        }
    }

    public struct DeviceCaps
    {
        public int NumberButtons;
        public int NumberAxes;
    }

    /// <summary>
    /// Axes span 0..65535 as in DirectInput (SDL's -32768..32767 moved up by 32768). SDL's axes
    /// fill X, Y, Z, Rz, Rx, Ry in that order, the pairs that the game enables at more than 0, 2
    /// and 4 axes.
    /// </summary>
    public struct JoystickState
    {
        public int X, Y, Z, Rx, Ry, Rz;
        byte[] buttons;
        int[] pov;

        internal JoystickState(Microsoft.Xna.Framework.Input.JoystickState state)
        {
            int[] a = new int[6];
            for (int i = 0; i < a.Length && i < state.Axes.Length; i++)
                a[i] = state.Axes[i] + 32768;
            X = a[0]; Y = a[1]; Z = a[2]; Rz = a[3]; Rx = a[4]; Ry = a[5];

            buttons = new byte[state.Buttons.Length];
            for (int i = 0; i < buttons.Length; i++)
                buttons[i] = (byte)(state.Buttons[i] == ButtonState.Pressed ? 128 : 0);

            // Hundredths of a degree clockwise from up, -1 when centred; four entries as in DirectInput.
            pov = new int[] { -1, -1, -1, -1 };
            for (int i = 0; i < pov.Length && i < state.Hats.Length; i++)
            {
                JoystickHat h = state.Hats[i];
                int x = (h.Right == ButtonState.Pressed ? 1 : 0) - (h.Left == ButtonState.Pressed ? 1 : 0);
                int y = (h.Up == ButtonState.Pressed ? 1 : 0) - (h.Down == ButtonState.Pressed ? 1 : 0);
                if (x != 0 || y != 0)
                    pov[i] = ((int)Math.Round(Math.Atan2(x, y) * 18000 / Math.PI) + 36000) % 36000;
            }
        }

        public byte[] GetButtons()
        {
            return buttons;
        }

        public int[] GetPointOfView()
        {
            return pov;
        }
    }
}
