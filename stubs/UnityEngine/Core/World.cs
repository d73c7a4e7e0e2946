// Stand-in for the Unity engine's player loop: the host (or a test) drives the world one frame at a time.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The one world of the engine stand-in: scene objects, the frame loop and its hooks.
    /// </summary>
    public static partial class World
    {
        /// <summary>One frame of unscaled time: the host runs 60 frames a second.</summary>
        public const float FrameStep = 1f / 60f;

        /// <summary>After each fixed step's FixedUpdate calls; not raised while Time.timeScale is 0 (2D physics).</summary>
        public static event Action FixedStepped;

        /// <summary>After Update, coroutines and invokes of a frame (tweens).</summary>
        public static event Action Updated;

        /// <summary>After LateUpdate, destroys and a scene load, at the very end of a frame (renderer visibility, input release).</summary>
        public static event Action FrameEnded;

        /// <summary>After Reset has cleared the world: stand-in modules clear their own state.</summary>
        public static event Action ResetDone;

        static void RaiseFixedStepped() => Guard(FixedStepped);

        static void RaiseUpdated() => Guard(Updated);

        static void RaiseFrameEnded() => Guard(FrameEnded);

        static void RaiseResetDone() => Guard(ResetDone);

        /// <summary>Runs a callback of the game; an exception becomes one [exception] line with its message and top frame, and the frame goes on.</summary>
        public static void Guard(Action action)
        {
            if (action == null) return;
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        /// <summary>Writes one [exception] line for an exception thrown in a callback.</summary>
        public static void LogException(Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            var frame = new System.Diagnostics.StackTrace(e, false).GetFrame(0);
            var method = frame?.GetMethod();
            var type = method?.DeclaringType;
            string name = method?.Name;
            if (type != null && type.Name.StartsWith("<") && type.DeclaringType != null)
            {
                // A coroutine's iterator: name the game's method, not the compiler's class.
                name = type.Name.Substring(1, type.Name.IndexOf('>') - 1);
                type = type.DeclaringType;
            }
            string where = method == null ? "" : $" at {type?.Name}.{name}";
            Console.WriteLine($"[exception] {e.GetType().Name}: {e.Message}{where}");
        }
    }
}
