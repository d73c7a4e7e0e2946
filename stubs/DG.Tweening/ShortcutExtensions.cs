// Stand-in for DOTween's shortcut extensions: the DO... tweens src/ starts on transforms, UI graphics and sprites.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Tweens on their targets; each starts playing in the frame it is made.</summary>
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3> DOMove(this Transform t, Vector3 end, float duration) =>
            Vec3(t, () => t.position, v => t.position = v, end, duration);

        public static TweenerCore<float> DOMoveX(this Transform t, float end, float duration) =>
            Float(t, () => t.position.x, x => { Vector3 p = t.position; p.x = x; t.position = p; }, end, duration);

        public static TweenerCore<float> DOMoveY(this Transform t, float end, float duration) =>
            Float(t, () => t.position.y, y => { Vector3 p = t.position; p.y = y; t.position = p; }, end, duration);

        public static TweenerCore<Vector3> DOLocalMove(this Transform t, Vector3 end, float duration) =>
            Vec3(t, () => t.localPosition, v => t.localPosition = v, end, duration);

        public static TweenerCore<float> DOLocalMoveX(this Transform t, float end, float duration) =>
            Float(t, () => t.localPosition.x, x => { Vector3 p = t.localPosition; p.x = x; t.localPosition = p; }, end, duration);

        public static TweenerCore<float> DOLocalMoveY(this Transform t, float end, float duration) =>
            Float(t, () => t.localPosition.y, y => { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; }, end, duration);

        public static TweenerCore<Vector3> DOScale(this Transform t, Vector3 end, float duration) =>
            Vec3(t, () => t.localScale, v => t.localScale = v, end, duration);

        /// <summary>Turns through the Euler angles in between (0 to 90 to 180 with Incremental loops).</summary>
        public static TweenerCore<Vector3> DORotate(this Transform t, Vector3 end, float duration) =>
            Vec3(t, () => t.eulerAngles, v => t.eulerAngles = v, end, duration);

        public static TweenerCore<Vector3> DOLocalRotate(this Transform t, Vector3 end, float duration) =>
            Vec3(t, () => t.localEulerAngles, v => t.localEulerAngles = v, end, duration);

        public static TweenerCore<Vector2> DOAnchorPos(this RectTransform t, Vector2 end, float duration) =>
            new TweenerCore<Vector2>(t, () => t.anchoredPosition, v => t.anchoredPosition = v, (a, b, f) => a + (b - a) * f, end, duration);

        /// <summary>Fades the alpha of an Image or RawImage.</summary>
        public static TweenerCore<float> DOFade(this Graphic g, float end, float duration) =>
            Float(g, () => g.color.a, a => { Color c = g.color; c.a = a; g.color = c; }, end, duration);

        public static TweenerCore<float> DOFade(this SpriteRenderer r, float end, float duration) =>
            Float(r, () => r.color.a, a => { Color c = r.color; c.a = a; r.color = c; }, end, duration);

        public static TweenerCore<Color> DOColor(this SpriteRenderer r, Color end, float duration) =>
            new TweenerCore<Color>(r, () => r.color, c => r.color = c,
                (a, b, f) => new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f), end, duration);

        /// <summary>Shakes the position in x and y around its start, vibrato times a second, back to the start at the end.</summary>
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            new PathTweener(t, () => t.position, v => t.position = v,
                () => ShakePath(duration, strength, vibrato, randomness, fadeOut), duration, snapping);

        /// <summary>Shakes the scale in x and y around its start, back to it at the end.</summary>
        public static Tweener DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool fadeOut = true) =>
            new PathTweener(t, () => t.localScale, v => t.localScale = v,
                () => ShakePath(duration, strength, vibrato, randomness, fadeOut), duration, false);

        /// <summary>Pushes the scale by punch, then springs back (elasticity 1: as far the other way), ending at the start.</summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            new PathTweener(t, () => t.localScale, v => t.localScale = v,
                () => PunchPath(punch, duration, vibrato, elasticity), duration, false);

        /// <summary>Kills the target's tweens (with complete, finite ones first jump to their end); returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => Tween.KillTweensOf(target, complete);

        static TweenerCore<float> Float(Component target, Func<float> get, Action<float> set, float end, float duration) =>
            new TweenerCore<float>(target, get, set, (a, b, f) => a + (b - a) * f, end, duration);

        static TweenerCore<Vector3> Vec3(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
            new TweenerCore<Vector3>(target, get, set, (a, b, f) => a + (b - a) * f, end, duration);

        // Offsets: zero, then one per vibration, each turned about half round (± randomness degrees) from the
        // one before, fading to nothing when fadeOut; then zero again.
        static Vector3[] ShakePath(float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var path = new Vector3[n + 2];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int k = 1; k <= n; k++)
            {
                if (k > 1) angle += 180 + UnityEngine.Random.Range(-randomness, randomness);
                float s = fadeOut ? strength * (n - k + 1) / n : strength;
                float rad = angle * MathF.PI / 180;
                path[k] = new Vector3(MathF.Cos(rad) * s, MathF.Sin(rad) * s, 0);
            }
            path[n + 1] = Vector3.zero;
            return path;
        }

        // Offsets: zero, punch, then swings the other way (scaled by elasticity) and back, shrinking to zero.
        static Vector3[] PunchPath(Vector3 punch, float duration, int vibrato, float elasticity)
        {
            int n = Math.Max(1, (int)(vibrato * duration));
            var path = new Vector3[n + 2];
            for (int k = 1; k <= n; k++)
            {
                float s = (float)(n - k + 1) / n;
                path[k] = punch * (k % 2 == 1 ? s : -s * elasticity);
            }
            path[n + 1] = Vector3.zero;
            return path;
        }
    }
}
