// Stand-in for the InControl input library: one device with two sticks and the Action1 button.
// The host's part sets their state between frames, as a player's hands would.
using UnityEngine;

namespace InControl
{
    public class InputControl
    {
        private bool pressed;
        private int changedFrame = -1;

        /// <summary>The new state shows from the next frame on.</summary>
        public void SetPressed(bool value)
        {
            if (value == pressed)
                return;
            pressed = value;
            changedFrame = Time.frameCount + 1;
        }

        public bool IsPressed => pressed;
        public bool WasPressed => pressed && changedFrame == Time.frameCount;
        public bool WasReleased => !pressed && changedFrame == Time.frameCount;
    }

    /// <summary>A stick: its deflection, and a click for its button.</summary>
    public class TwoAxisInputControl : InputControl
    {
        public float X, Y;
    }

    public class InputDevice
    {
        public readonly TwoAxisInputControl LeftStick = new TwoAxisInputControl();
        public readonly TwoAxisInputControl RightStick = new TwoAxisInputControl();
        public readonly InputControl Action1 = new InputControl();
    }

    public static class InputManager
    {
        public static InputDevice ActiveDevice = new InputDevice();
    }
}
