// Stand-in for the keyboard and touchscreen of Unity's Input System: the host presses keys and moves one finger.
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;
using UnityEngine.InputSystem.EnhancedTouch;
using Touch = UnityEngine.InputSystem.EnhancedTouch.Touch;

namespace UnityEngine.InputSystem
{
    public static class InputHost
    {
        static readonly List<KeyControl> pressed = new List<KeyControl>();
        static Finger finger;

        static InputHost()
        {
            World.FrameEnded += Release;
            World.ResetDone += () =>
            {
                Release();
                finger = null;
            };
        }

        /// <summary>Holds the key down until the frame ends and performs the enabled actions bound to "&lt;Keyboard&gt;/key".</summary>
        public static void Press(string key)
        {
            var control = Keyboard.current.Key(key);
            control.isPressed = true;
            pressed.Add(control);
            InputAction.Actuate("<Keyboard>/" + key);
        }

        /// <summary>Puts the finger down (lifting one still down first).</summary>
        public static void FingerDown(Vector2 screenPosition)
        {
            if (finger != null) FingerUp();
            finger = new Finger(screenPosition);
            if (EnhancedTouchSupport.enabled) Touch.RaiseDown(finger);
        }

        /// <summary>Moves the finger that is down; nothing happens without one.</summary>
        public static void FingerMove(Vector2 screenPosition)
        {
            if (finger == null) return;
            finger.currentTouch = new Touch(screenPosition);
            if (EnhancedTouchSupport.enabled) Touch.RaiseMove(finger);
        }

        /// <summary>Lifts the finger that is down; nothing happens without one.</summary>
        public static void FingerUp()
        {
            if (finger == null) return;
            var lifted = finger;
            finger = null;
            if (EnhancedTouchSupport.enabled) Touch.RaiseUp(lifted);
        }

        static void Release()
        {
            foreach (var control in pressed) control.isPressed = false;
            pressed.Clear();
        }
    }
}
