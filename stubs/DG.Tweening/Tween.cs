// Stand-in for DOTween's tweens (DG.Tweening): settings, eases and loops, run each frame from World.Updated.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Easing curves; Unset (a serialized field left unset) means the default, OutQuad.</summary>
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        InBounce,
        OutBounce,
        InOutBounce
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    /// <summary>A running tween: delay, loops, ease, update mode and completion. It plays from the frame it is made in.</summary>
    public abstract class Tween
    {
        static readonly List<Tween> running = new List<Tween>();

        static Tween()
        {
            World.Updated += UpdateAll;
            World.ResetDone += () =>
            {
                foreach (Tween t in running) t.active = false;
                running.Clear();
            };
        }

        internal readonly UnityEngine.Object target;
        internal float duration, delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool unscaled;
        internal TweenCallback onComplete;
        bool active = true, started;
        double elapsed;
        int loopsDone;

        // Frame steps summed in floats fall just short of a duration that is a whole number of frames.
        const double Slack = 1e-6;

        protected Tween(UnityEngine.Object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            running.Add(this);
        }

        /// <summary>Reads the start value from the target when the tween starts (after its delay).</summary>
        protected abstract void Startup();

        /// <summary>Moves start and end on by one loop (LoopType.Incremental).</summary>
        protected abstract void Shift();

        /// <summary>Sets the target's value at an eased position of the loop (0 start, 1 end).</summary>
        protected abstract void SetAt(float eased);

        internal static int KillTweensOf(UnityEngine.Object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
            {
                if (t.active && ReferenceEquals(t.target, target))
                {
                    t.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        static void UpdateAll()
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.active) t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            running.RemoveAll(t => !t.active);
        }

        /// <summary>Stops the tween; with complete, a finite tween first jumps to its end and calls OnComplete.</summary>
        internal void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete && loops >= 0 && target != null)
            {
                Finish();
            }
            active = false;
        }

        void Advance(float dt)
        {
            if (target == null)
            {
                active = false;
                return;
            }
            elapsed += dt;
            if (elapsed + Slack < delay) return;
            EnsureStarted();
            double progress = duration > 0 ? (elapsed - delay) / duration : 0;
            int loop = duration > 0 ? (int)(progress + Slack) : loops;
            if (loops >= 0 && loop >= loops)
            {
                Finish();
                return;
            }
            while (loopsDone < loop) NextLoop();
            Apply(loop, (float)Math.Max(progress - loop, 0));
        }

        // The start value is read when the delay ends (or at a finish before that).
        void EnsureStarted()
        {
            if (started) return;
            started = true;
            Startup();
        }

        void Finish()
        {
            EnsureStarted();
            while (loopsDone < loops - 1) NextLoop();
            Apply(loops - 1, 1);
            active = false;
            if (onComplete != null) World.Guard(() => onComplete());
        }

        void NextLoop()
        {
            loopsDone++;
            if (loopType == LoopType.Incremental) Shift();
        }

        void Apply(int loop, float fraction)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) fraction = 1 - fraction;
            SetAt(Evaluate(ease, fraction));
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                default: return t * (2 - t);
            }
        }

        // Four falling parabolas, each bounce lower than the one before, landing at 1.
        static float OutBounce(float t)
        {
            const float k = 7.5625f, w = 2.75f;
            if (t < 1 / w) return k * t * t;
            if (t < 2 / w) return k * (t -= 1.5f / w) * t + 0.75f;
            if (t < 2.5f / w) return k * (t -= 2.25f / w) * t + 0.9375f;
            return k * (t -= 2.625f / w) * t + 0.984375f;
        }
    }

    /// <summary>A tween of one value of one target.</summary>
    public abstract class Tweener : Tween
    {
        protected Tweener(UnityEngine.Object target, float duration) : base(target, duration)
        {
        }
    }

    /// <summary>A tween from a start value (the target's own when it starts, or From's) to an end value.</summary>
    public sealed class TweenerCore<T> : Tweener
    {
        readonly Func<T> get;
        readonly Action<T> set;
        readonly Func<T, T, float, T> lerp;
        T start, end;
        bool hasStart;

        internal TweenerCore(UnityEngine.Object target, Func<T> get, Action<T> set, Func<T, T, float, T> lerp, T end, float duration)
            : base(target, duration)
        {
            this.get = get;
            this.set = set;
            this.lerp = lerp;
            this.end = end;
        }

        /// <summary>Jumps to the end value now and tweens back to the current value.</summary>
        public TweenerCore<T> From()
        {
            hasStart = true;
            start = end;
            end = get();
            set(start);
            return this;
        }

        /// <summary>Starts from the given value (applied at once when setImmediately) and tweens to the end value.</summary>
        public TweenerCore<T> From(T value, bool setImmediately = true)
        {
            hasStart = true;
            start = value;
            if (setImmediately) set(value);
            return this;
        }

        protected override void Startup()
        {
            if (!hasStart) start = get();
        }

        protected override void Shift()
        {
            T next = lerp(start, end, 2);
            start = end;
            end = next;
        }

        protected override void SetAt(float eased)
        {
            set(eased == 1 ? end : eased == 0 ? start : lerp(start, end, eased));
        }
    }

    /// <summary>A shake or punch: offsets along a path of points around the start value, back to it at the end.</summary>
    internal sealed class PathTweener : Tweener
    {
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Func<Vector3[]> makePath;
        readonly bool snapping;
        Vector3 start;
        Vector3[] path;

        internal PathTweener(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Func<Vector3[]> makePath, float duration, bool snapping)
            : base(target, duration)
        {
            this.get = get;
            this.set = set;
            this.makePath = makePath;
            this.snapping = snapping;
        }

        protected override void Startup()
        {
            start = get();
            path = makePath();
        }

        // An incremental loop shakes around where the last loop ended.
        protected override void Shift() => start = get();

        protected override void SetAt(float eased)
        {
            float x = Math.Clamp(eased, 0, 1) * (path.Length - 1);
            int i = Math.Min((int)x, path.Length - 2);
            Vector3 v = start + path[i] + (path[i + 1] - path[i]) * (x - i);
            if (snapping) v = new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
            set(eased >= 1 ? start : v);
        }
    }

    /// <summary>Chained settings; each returns the tween's own type.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        /// <summary>Plays the tween loops times in all (-1: endless).</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        /// <summary>With isIndependentUpdate the tween runs on unscaled time (also while the game is paused).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        /// <summary>Called once when the last loop ends; never for endless or killed tweens.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
