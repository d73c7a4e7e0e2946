// Stand-in for the Input System's EnhancedTouch API (UnityEngine.InputSystem.EnhancedTouch): the one finger the host moves.
using System;

namespace UnityEngine.InputSystem.EnhancedTouch
{
    /// <summary>Finger events are raised only while enabled; Enable and Disable are counted.</summary>
    public static class EnhancedTouchSupport
    {
        static int enableCount;

        static EnhancedTouchSupport()
        {
            World.ResetDone += () => enableCount = 0;
        }

        public static bool enabled => enableCount > 0;

        public static void Enable() => enableCount++;

        public static void Disable()
        {
            if (enableCount > 0) enableCount--;
        }
    }

    public readonly struct Touch
    {
        static Touch()
        {
            World.ResetDone += () =>
            {
                onFingerDown = null;
                onFingerMove = null;
                onFingerUp = null;
            };
        }

        internal Touch(Vector2 screenPosition)
        {
            this.screenPosition = screenPosition;
        }

        public Vector2 screenPosition { get; }

        public static event Action<Finger> onFingerDown;

        public static event Action<Finger> onFingerMove;

        public static event Action<Finger> onFingerUp;

        internal static void RaiseDown(Finger finger) => Callbacks.Invoke(onFingerDown, finger);

        internal static void RaiseMove(Finger finger) => Callbacks.Invoke(onFingerMove, finger);

        internal static void RaiseUp(Finger finger) => Callbacks.Invoke(onFingerUp, finger);
    }

    /// <summary>One finger on the screen, the same object from down to up.</summary>
    public class Finger
    {
        internal Finger(Vector2 screenPosition)
        {
            currentTouch = new Touch(screenPosition);
        }

        public Touch currentTouch { get; internal set; }

        public Vector2 screenPosition => currentTouch.screenPosition;
    }
}
