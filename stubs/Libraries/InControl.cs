// Stand-in for the InControl input library: the input manager that keeps the attached devices
// (the host or a test attaches them), the device's direction, action button, left stick and Apple TV
// remote flags, and the controls whose WasPressed holds from a press until the next
// InputManager.Update().
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public static class InputManager
    {
        private static readonly List<InputDevice> devices = new List<InputDevice>();
        private static InputDevice activeDevice = InputDevice.Null;

        public static event Action<InputDevice> OnDeviceAttached;
        public static event Action<InputDevice> OnDeviceDetached;

        /// <summary>
        /// Input comes from an Apple TV remote (its button flags) instead of a pad's controls.
        /// </summary>
        public static bool IsAppleTVInput { get; set; }

        /// <summary>
        /// The last attached device still attached, or InputDevice.Null (all zero) when none is.
        /// </summary>
        public static InputDevice ActiveDevice
        {
            get { return activeDevice; }
        }

        /// <summary>
        /// Counts InputManager.Update() calls; a control's press belongs to the count it was made in.
        /// </summary>
        internal static long CurrentTick { get; private set; }

        public static void AttachDevice(InputDevice device)
        {
            devices.Add(device);
            activeDevice = device;
            if (OnDeviceAttached != null)
            {
                OnDeviceAttached(device);
            }
        }

        public static void DetachDevice(InputDevice device)
        {
            devices.Remove(device);
            activeDevice = devices.Count > 0 ? devices[devices.Count - 1] : InputDevice.Null;
            if (OnDeviceDetached != null)
            {
                OnDeviceDetached(device);
            }
        }

        /// <summary>
        /// The host calls this after each engine frame: presses made before it stop being WasPressed.
        /// </summary>
        public static void Update()
        {
            CurrentTick++;
        }
    }

    public class OneAxisInputControl
    {
        private float value;
        private long pressedTick = -1;

        /// <summary>
        /// The control counts as pressed while its value is above this.
        /// </summary>
        public float StateThreshold;

        public bool IsPressed
        {
            get { return Math.Abs(value) > StateThreshold; }
        }

        /// <summary>
        /// True from the moment the control became pressed until the next InputManager.Update().
        /// </summary>
        public bool WasPressed
        {
            get { return pressedTick == InputManager.CurrentTick; }
        }

        public void SetValue(float newValue)
        {
            bool wasPressedBefore = IsPressed;
            value = newValue;
            if (!wasPressedBefore && IsPressed)
            {
                pressedTick = InputManager.CurrentTick;
            }
        }
    }

    public class TwoAxisInputControl
    {
        private float stateThreshold;

        public float X { get; private set; }
        public float Y { get; private set; }

        public OneAxisInputControl Up { get; private set; }
        public OneAxisInputControl Down { get; private set; }
        public OneAxisInputControl Left { get; private set; }
        public OneAxisInputControl Right { get; private set; }

        public TwoAxisInputControl()
        {
            Up = new OneAxisInputControl();
            Down = new OneAxisInputControl();
            Left = new OneAxisInputControl();
            Right = new OneAxisInputControl();
        }

        /// <summary>
        /// How far a direction must be deflected to count as pressed.
        /// </summary>
        public float StateThreshold
        {
            get { return stateThreshold; }
            set
            {
                stateThreshold = value;
                Up.StateThreshold = value;
                Down.StateThreshold = value;
                Left.StateThreshold = value;
                Right.StateThreshold = value;
            }
        }

        public void Set(float x, float y)
        {
            X = x;
            Y = y;
            Up.SetValue(Math.Max(y, 0f));
            Down.SetValue(Math.Max(-y, 0f));
            Right.SetValue(Math.Max(x, 0f));
            Left.SetValue(Math.Max(-x, 0f));
        }

        /// <summary>
        /// Takes the other control's deflection; this control's own threshold decides what is pressed.
        /// </summary>
        public void Filter(TwoAxisInputControl twoAxisInputControl, float deltaTime)
        {
            Set(twoAxisInputControl.X, twoAxisInputControl.Y);
        }
    }

    public class InputDevice
    {
        /// <summary>
        /// The device in use when none is attached: every control at rest.
        /// </summary>
        public static readonly InputDevice Null = new InputDevice("None");

        public TwoAxisInputControl Direction { get; private set; }
        public OneAxisInputControl Action1 { get; private set; }

        public float LeftStickX;
        public float LeftStickY;

        // Apple TV remote buttons: set when pressed, cleared by whoever handles them.
        public bool AppleTV_Action1Button;
        public bool AppleTV_UpButton;
        public bool AppleTV_DownButton;
        public bool AppleTV_LeftButton;
        public bool AppleTV_RightButton;

        public InputDevice(string name)
        {
            Direction = new TwoAxisInputControl();
            Action1 = new OneAxisInputControl();
        }

        public void SetDirection(Vector2 direction)
        {
            Direction.Set(direction.x, direction.y);
        }

        /// <summary>
        /// A press and release of the action button within one frame.
        /// </summary>
        public void PressAction1()
        {
            Action1.SetValue(1f);
            Action1.SetValue(0f);
        }
    }
}
