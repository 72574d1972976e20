// Stand-in for the Xbox 360 pad, for the tests: no pad is attached to these machines. It plugs an
// SDL virtual game controller into the running game, so that MonoGame's GamePad.GetState sees it
// as PlayerIndex.One, and lets the caller press buttons and move the sticks and the right trigger.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BloodBath.Tests
{
    public static class VirtualGamePad
    {
        [StructLayout(LayoutKind.Sequential)]
        struct VirtualJoystickDesc
        {
            public ushort version, type, naxes, nbuttons, nhats, vendorId, productId, padding;
            public uint buttonMask, axisMask;
            public IntPtr name, userdata, update, setPlayerIndex, rumble, rumbleTriggers, setLed, sendEffect;
        }

        delegate int AttachVirtualEx(ref VirtualJoystickDesc desc);
        delegate IntPtr JoystickOpen(int deviceIndex);
        delegate int SetVirtualButton(IntPtr joystick, int button, byte value);
        delegate int SetVirtualAxis(IntPtr joystick, int axis, short value);

        static IntPtr joystick;
        static SetVirtualButton setButton;
        static SetVirtualAxis setAxis;

        // SDL's game controller button numbers, in the order SDL gives them.
        static readonly Buttons[] sdlButtons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
        };

        /// <summary>
        /// Plugs the controller in once SDL is up (call it from the game's first update); later
        /// calls, from the next games of the same process, only let go of everything.
        /// </summary>
        public static void Attach()
        {
            if (joystick == IntPtr.Zero)
            {
                // The SDL library that MonoGame has loaded, so that the controller is added to its state.
                string path = File.ReadLines("/proc/self/maps").Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                    .Where(part => part.Length > 5 && part[5].Contains("libSDL2")).Select(part => part[5]).First();
                IntPtr sdl = NativeLibrary.Load(path);
                T Function<T>(string name) => Marshal.GetDelegateForFunctionPointer<T>(NativeLibrary.GetExport(sdl, name));

                VirtualJoystickDesc desc = new VirtualJoystickDesc { version = 1, type = 1, naxes = 6, nbuttons = 15 };
                desc.name = Marshal.StringToHGlobalAnsi("Virtual Xbox 360 pad");
                int index = Function<AttachVirtualEx>("SDL_JoystickAttachVirtualEx")(ref desc);
                joystick = Function<JoystickOpen>("SDL_JoystickOpen")(index);
                if (index < 0 || joystick == IntPtr.Zero)
                    throw new InvalidOperationException("SDL refused the virtual controller");
                setButton = Function<SetVirtualButton>("SDL_JoystickSetVirtualButton");
                setAxis = Function<SetVirtualAxis>("SDL_JoystickSetVirtualAxis");
            }
            foreach (Buttons button in sdlButtons)
                Release(button);
            LeftStick(Vector2.Zero);
            RightStick(Vector2.Zero);
            RightTrigger(false);
        }

        public static void Press(Buttons button)
        {
            setButton(joystick, Array.IndexOf(sdlButtons, button), 1);
        }

        public static void Release(Buttons button)
        {
            setButton(joystick, Array.IndexOf(sdlButtons, button), 0);
        }

        /// <summary>Stick position as the game reads it: X right, Y up, each -1..1.</summary>
        public static void LeftStick(Vector2 position)
        {
            setAxis(joystick, 0, Axis(position.X));
            setAxis(joystick, 1, Axis(-position.Y));
        }

        public static void RightStick(Vector2 position)
        {
            setAxis(joystick, 2, Axis(position.X));
            setAxis(joystick, 3, Axis(-position.Y));
        }

        public static void RightTrigger(bool pulled)
        {
            setAxis(joystick, 5, pulled ? short.MaxValue : short.MinValue);
        }

        static short Axis(float value)
        {
            return (short)MathHelper.Clamp(value * short.MaxValue, short.MinValue, short.MaxValue);
        }
    }
}
