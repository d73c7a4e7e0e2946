// Stand-in for Unity's coroutine scheduler, yield instructions and Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of the objects a coroutine may yield.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine after the given seconds of scaled time; one object may be yielded many times.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Resumes the coroutine after the given seconds of unscaled time.</summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    /// <summary>A running coroutine of a MonoBehaviour.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal int readyFrame;
        internal double readyTime;
        internal bool realtime;
    }

    public static partial class World
    {
        sealed class Invocation
        {
            public MonoBehaviour owner;
            public Action<object> method;
            public double due;
            public float rate;
            public bool cancelled;
        }

        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        const double TimeSlack = 1e-5;

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var go = owner.go;
            if (routine == null) return null;
            if (!go.activeInHier || go.asset || go.destroyed)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{go.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            (owner.routines ??= new List<Coroutine>()).Add(co);
            Resume(co);
            if (!co.done) routines.Add(co);
            return co;
        }

        internal static void EndRoutine(Coroutine co)
        {
            if (co.done) return;
            co.done = true;
            co.owner.routines.Remove(co);
        }

        // Runs the coroutine to its next yield and notes when it may go on.
        static void Resume(Coroutine co)
        {
            bool more = false;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            if (co.done) return;
            if (!more)
            {
                EndRoutine(co);
                return;
            }
            co.readyFrame = Time.frameCount + 1;
            co.realtime = false;
            co.readyTime = double.NegativeInfinity;
            // Only the two wait types are honoured; any other yielded value, such as a Coroutine,
            // an IEnumerator or WaitForEndOfFrame, resumes the next frame, whereas Unity waits for
            // a yielded coroutine to finish and runs a yielded IEnumerator as a nested one.
            switch (co.routine.Current)
            {
                case WaitForSeconds w:
                    co.readyTime = Time.timeExact + w.seconds;
                    break;
                case WaitForSecondsRealtime w:
                    co.realtime = true;
                    co.readyTime = Time.unscaledTimeExact + w.seconds;
                    break;
            }
        }

        static void RunRoutines()
        {
            int n = routines.Count;
            for (int i = 0; i < n; i++)
            {
                var co = routines[i];
                if (co.done) continue;
                if (Time.frameCount < co.readyFrame) continue;
                double now = co.realtime ? Time.unscaledTimeExact : Time.timeExact;
                if (now + TimeSlack < co.readyTime) continue;
                Resume(co);
            }
            routines.RemoveAll(co => co.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float rate)
        {
            var m = FindMethod(owner.GetType(), methodName);
            if (m == null)
            {
                Debug.LogError($"Trying to Invoke method: {owner.GetType().Name}.{methodName} couldn't be called.");
                return;
            }
            invokes.Add(new Invocation { owner = owner, method = m.GetParameters().Length == 0 ? Compile(m) : t => Call(t, m, null), due = Time.timeExact + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            foreach (var v in invokes)
            {
                if (v.owner == (object)owner) v.cancelled = true;
            }
        }

        static void RunInvokes()
        {
            int n = invokes.Count;
            for (int i = 0; i < n; i++)
            {
                var v = invokes[i];
                while (!v.cancelled && Time.timeExact + TimeSlack >= v.due)
                {
                    if (v.rate > 0f) v.due += v.rate;
                    else v.cancelled = true;
                    Call(v.owner, v.method);
                }
            }
            invokes.RemoveAll(v => v.cancelled);
        }
    }
}
