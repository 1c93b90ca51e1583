// Stand-in for DOTween (namespace DG.Tweening): a small replacement that really tweens, with only
// the shortcuts and settings the game calls. Tweens advance each frame through a hidden
// MonoBehaviour, as the library does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, InOutQuad, OutQuart, OutCubic, OutBack }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { FastBeyond360 }

    public delegate void TweenCallback();

    public class Tween
    {
        internal object target;
        internal bool killed, unscaled;
        Func<Vector3> get;
        Action<Vector3> set;
        Vector3 from, to;
        bool hasFrom, started;
        float duration, delay, elapsed;
        int loops = 1, loop;
        LoopType loopType;
        Ease ease;
        TweenCallback onStart, onStepComplete, onComplete;

        internal Tween(object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.to = to;
            this.duration = duration;
        }

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween SetUpdate(bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween ChangeStartValue(Vector3 startValue) { from = startValue; hasFrom = true; return this; }
        public Tween OnStart(TweenCallback action) { onStart = action; return this; }
        public Tween OnStepComplete(TweenCallback action) { onStepComplete = action; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal void Update(float dt)
        {
            if (target is UnityEngine.Object o && !o)
            {
                killed = true;
                return;
            }
            if (!started)
            {
                delay -= dt;
                if (delay > 0) return;
                dt = -delay;
                started = true;
                if (!hasFrom) from = get();
                onStart?.Invoke();
            }
            for (elapsed += dt; !killed && elapsed >= duration; elapsed -= duration)
            {
                Apply(1);
                loop++;
                onStepComplete?.Invoke();
                if (loop == loops)
                {
                    killed = true;
                    onComplete?.Invoke();
                }
            }
            if (!killed) Apply(elapsed / duration);
        }

        /// <summary>Sets the value at that part of the current loop; a Yoyo loop of odd number plays backwards.</summary>
        void Apply(float t)
        {
            bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
            float e = Evaluate(back ? 1 - t : t);
            set(from + (to - from) * e);
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.OutQuart: return 1 - MathF.Pow(1 - t, 4);
                case Ease.OutCubic: return 1 - MathF.Pow(1 - t, 3);
                case Ease.OutBack: return 1 + 2.70158f * MathF.Pow(t - 1, 3) + 1.70158f * MathF.Pow(t - 1, 2);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    class TweenRunner : MonoBehaviour
    {
        internal static List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        internal static Tween Add(Tween tween)
        {
            if (!runner)
            {
                GameObject go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideAndDontSave };
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
                if (!t.killed) t.Update(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
            TweenRunner.Add(new Tween(t, () => t.localScale, v => t.localScale = v, endValue, duration));

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration) =>
            TweenRunner.Add(new Tween(t, () => t.position, v => t.position = v, endValue, duration));

        /// <summary>
        /// The mode is ignored: the angles run straight from their start to endValue, which matches
        /// FastBeyond360, and no shortest path is taken as DOTween's default mode would.
        /// </summary>
        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode) =>
            TweenRunner.Add(new Tween(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration));

        public static Tween DOMoveY(this Transform t, float endValue, float duration) =>
            Axis(t, () => t.position.y, y => { Vector3 p = t.position; p.y = y; t.position = p; }, endValue, duration);

        public static Tween DOMoveZ(this Transform t, float endValue, float duration) =>
            Axis(t, () => t.position.z, z => { Vector3 p = t.position; p.z = z; t.position = p; }, endValue, duration);

        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration) =>
            Axis(t, () => t.localPosition.x, x => t.localPosition.x = x, endValue, duration);

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration) =>
            Axis(t, () => t.localPosition.y, y => t.localPosition.y = y, endValue, duration);

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) =>
            Axis(target, () => target.alpha, a => target.alpha = a, endValue, duration);

        /// <summary>Kills the tweens whose target this is.</summary>
        public static void DOKill(this Component target)
        {
            foreach (Tween t in TweenRunner.tweens)
                if (t.target == target) t.killed = true;
        }

        /// <summary>A tween of one value, which it sets alone, so tweens of the other axes go on beside it.</summary>
        static Tween Axis(object target, Func<float> get, Action<float> set, float endValue, float duration) =>
            TweenRunner.Add(new Tween(target, () => new Vector3(get(), 0, 0), v => set(v.x), new Vector3(endValue, 0, 0), duration));
    }
}
