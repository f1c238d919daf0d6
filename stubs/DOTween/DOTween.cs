// Stand-in for the DOTween tweening library (not to be had here), with only the members the game's
// scripts call. Tweens really run: each reads its start value when it starts and is updated by the
// host each frame after Update, in creation order.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, OutQuad, OutSine, OutBack }

    public enum RotateMode { Fast, LocalAxisAdd }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool started;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutBack:
                    const float s = 1.70158f;
                    float u = t - 1;
                    return 1 + (s + 1) * u * u * u + s * u * u;
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        internal abstract void Apply(float t);
        internal virtual void Begin() { }

        /// <summary>Moves the tween on by dt; true once it has finished.</summary>
        internal virtual bool Advance(float dt)
        {
            elapsed += dt;
            if (!started) { started = true; Begin(); }
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            Apply(Evaluate(ease, t));
            return t >= 1;
        }

        internal void Complete()
        {
            if (!started) { started = true; Begin(); }
            Apply(1);
        }
    }

    public class Tweener : Tween
    {
        internal override void Apply(float t) { }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> parts = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            parts.Add(t);
            return this;
        }

        internal override void Apply(float t) { }

        internal override bool Advance(float dt)
        {
            while (parts.Count > 0 && parts[0].Advance(dt)) { parts.RemoveAt(0); dt = 0; }
            return parts.Count == 0;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence(), null, 0);

        public static int Kill(object target, bool complete = false)
        {
            var killed = tweens.Where(t => Equals(t.target, target)).ToList();
            foreach (var t in killed)
            {
                if (complete) t.Complete();
                tweens.Remove(t);
            }
            return killed.Count;
        }

        internal static T Add<T>(T t, object target, float duration) where T : Tween
        {
            t.target = target;
            t.duration = duration;
            tweens.Add(t);
            return t;
        }

        /// <summary>Called by the host once a frame, after Update.</summary>
        public static void Update(float dt)
        {
            foreach (var t in tweens.ToList())
                if (tweens.Contains(t) && (t.target as UnityEngine.Object == null && t.target != null || t.Advance(dt)))
                    tweens.Remove(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To<T>(object target, DOGetter<T> get, DOSetter<T> set, Func<T, float, T> at, float duration, Ease ease = Ease.OutQuad) =>
            DOTween.Add(new TweenerCore<T>(get, set, at), target, duration).SetEase(ease);

        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        static float Lerp(float a, float b, float t) => a + (b - a) * t;
        static float Punch(float t, int vibrato) => (float)Math.Sin(t * Math.PI * Math.Max(1, vibrato)) * (1 - t);
        static Vector3 Shake(float t, float strength, bool fadeOut) =>
            t >= 1 ? Vector3.zero : new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * strength * (fadeOut ? 1 - t : 1);

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            To(t, () => t.localScale, v => t.localScale = v, (s, e) => Lerp(s, endValue, e), duration);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(Vector3.one * endValue, duration);
        public static Tweener DOScaleZ(this Transform t, float endValue, float duration) =>
            To(t, () => t.localScale.z, v => t.localScale = new Vector3(t.localScale.x, t.localScale.y, v), (s, e) => Lerp(s, endValue, e), duration);

        /// <summary>
        /// snapping is ignored in this stub. In DOTween, true rounds the tweened values to whole
        /// numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            To(t, () => t.position, v => t.position = v, (s, e) => Lerp(s, endValue, e), duration);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            To(t, () => t.position.x, v => t.position = new Vector3(v, t.position.y, t.position.z), (s, e) => Lerp(s, endValue, e), duration);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            To(t, () => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), (s, e) => Lerp(s, endValue, e), duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            To(t, () => t.localPosition, v => t.localPosition = v, (s, e) => Lerp(s, endValue, e), duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            To(t, () => t.localPosition.y, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z), (s, e) => Lerp(s, endValue, e), duration);
        public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration, bool snapping = false) =>
            To(t, () => t.localPosition.z, v => t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, v), (s, e) => Lerp(s, endValue, e), duration);

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            mode == RotateMode.LocalAxisAdd
                ? To(t, () => t.localRotation, v => t.localRotation = v, (s, e) => s * Quaternion.Euler(endValue * e), duration)
                : To(t, () => t.localRotation, v => t.localRotation = v, (s, e) => Quaternion.Slerp(s, Quaternion.Euler(endValue), e), duration);
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            To(t, () => t.rotation, v => t.rotation = v, (s, e) => Quaternion.Slerp(s, Quaternion.Euler(endValue), e), duration);
        public static Tweener DOLookAt(this Transform t, Vector3 towards, float duration) =>
            To(t, () => t.rotation, v => t.rotation = v, (s, e) => Quaternion.Slerp(s, Quaternion.LookRotation(towards - t.position, Vector3.up), e), duration);

        /// <summary>
        /// elasticity is ignored in these punches, and vibrato only sets how many half swings the
        /// sine makes. In DOTween, elasticity sets how far the value swings back past its start.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false) =>
            To(t, () => t.localPosition, v => t.localPosition = v, (s, e) => s + punch * Punch(e, vibrato), duration, Ease.Linear);
        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            To(t, () => t.localRotation, v => t.localRotation = v, (s, e) => s * Quaternion.Euler(punch * Punch(e, vibrato)), duration, Ease.Linear);
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) =>
            To(t, () => t.localScale, v => t.localScale = v, (s, e) => s + punch * Punch(e, vibrato), duration, Ease.Linear);

        /// <summary>
        /// vibrato and randomness, which DOTween uses to shape a shake, are ignored in these
        /// shakes. Each update here adds a fresh random offset to the start value.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            To(t, () => t.localPosition, v => t.localPosition = v, (s, e) => s + Shake(e, strength, fadeOut), duration, Ease.Linear);
        public static Tweener DOShakeRotation(this Transform t, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            t.DOShakeRotation(duration, Vector3.one * strength, vibrato, randomness, fadeOut);
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            To(t, () => t.localRotation, v => t.localRotation = v, (s, e) => s * Quaternion.Euler(Vector3.Scale(Shake(e, 1, fadeOut), strength)), duration, Ease.Linear);
        public static Tweener DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            To(t, () => t.localScale, v => t.localScale = v, (s, e) => s + Shake(e, strength, fadeOut), duration, Ease.Linear);

        public static Tweener DOFade(this AudioSource a, float endValue, float duration) =>
            To(a, () => a.volume, v => a.volume = v, (s, e) => Lerp(s, endValue, e), duration);

        public static int DOKill(this Component c, bool complete = false) => DOTween.Kill(c, complete);
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween of one value: read by the getter at its start, written by the setter each update.</summary>
    public class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, float, T> valueAt;
        T startValue;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, Func<T, float, T> valueAt)
        {
            this.getter = getter;
            this.setter = setter;
            this.valueAt = valueAt;
        }

        internal override void Begin() => startValue = getter();
        internal override void Apply(float t) => setter(valueAt(startValue, t));
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Tweens here take no plugin options.</summary>
    public struct NoOptions { }
}
