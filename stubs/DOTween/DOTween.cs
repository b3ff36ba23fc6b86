// Stand-in for DOTween (DG.Tweening): tweens driven by the host's frame loop through DOTween.ManualUpdate.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, OutExpo }

    public abstract class Tween
    {
        internal float delay, elapsed;
        internal int loops = 1, loopsDone;
        internal bool unscaled, killed, owned;
        /// <summary>
        /// The default ease here is Linear, unlike DOTween, whose tweens start with OutQuad unless
        /// SetEase is called.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;

        internal abstract float Duration { get; }
        // Puts the tween at a time inside one loop (0..Duration).
        internal abstract void Goto(float time);
        internal virtual void Rewind() { }
        internal virtual bool TargetGone => false;

        internal void Finish()
        {
            killed = true;
            if (onComplete != null) onComplete();
        }

        // Advances a free-standing tween; true when it is over.
        internal bool Step(float dt)
        {
            if (TargetGone) return true;
            if (delay > 0) { delay -= dt; if (delay > 0) return false; dt = -delay; delay = 0; }
            elapsed += dt;
            while (elapsed >= Duration)
            {
                Goto(Duration);
                if (killed) return true;
                if (loops >= 0 && ++loopsDone >= loops) { Finish(); return true; }
                if (Duration <= 0) return false;
                elapsed -= Duration;
                Rewind();
            }
            Goto(elapsed);
            return killed;
        }
    }

    public sealed class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;

        // begin runs when the tween starts (after its delay): it reads the start value and returns the setter for eased progress 0..1.
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target; this.duration = duration; this.begin = begin;
            DOTween.Add(this);
        }

        internal override float Duration => duration;
        internal override bool TargetGone => target == null;

        internal override void Goto(float time)
        {
            if (target == null) return;
            if (apply == null) apply = begin();
            float p = duration <= 0 ? 1f : Math.Min(1f, Math.Max(0f, time / duration));
            apply(DOTween.Eval(ease, p));
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Part { public float at; public Tween tween; public TweenCallback callback; public bool done; }
        readonly List<Part> parts = new List<Part>();
        float lastStart, end;

        internal Sequence() { DOTween.Add(this); }

        internal override float Duration => end;

        internal Sequence Add(float at, Tween t, TweenCallback callback)
        {
            if (t != null)
            {
                t.owned = true;
                at += t.delay;
                lastStart = at;
                end = Math.Max(end, at + t.Duration);
            }
            parts.Add(new Part { at = at, tween = t, callback = callback });
            return this;
        }

        internal Sequence AddAtEnd(Tween t, TweenCallback callback) => Add(end, t, callback);
        internal Sequence AddAtLast(Tween t) => Add(lastStart, t, null);

        internal override void Goto(float time)
        {
            for (int i = 0; i < parts.Count && !killed; i++)
            {
                Part p = parts[i];
                if (p.done || time < p.at) continue;
                if (p.tween != null)
                {
                    p.tween.Goto(time - p.at);
                    if (time - p.at < p.tween.Duration) continue;
                }
                p.done = true;
                TweenCallback cb = p.tween != null ? p.tween.onComplete : p.callback;
                if (cb != null) cb();
            }
        }

        internal override void Rewind()
        {
            foreach (Part p in parts) p.done = false;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween t) => tweens.Add(t);

        // Host: called once per frame with Time.deltaTime (scaled) and Time.unscaledDeltaTime.
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray())
                if (!t.killed && !t.owned && t.Step(t.unscaled ? unscaledDeltaTime : deltaTime)) t.killed = true;
            tweens.RemoveAll(t => t.killed || t.owned);
        }

        // Host: drops every tween (no callbacks).
        public static void Clear()
        {
            foreach (Tween t in tweens) t.killed = true;
            tweens.Clear();
        }

        internal static float Eval(Ease e, float p)
        {
            switch (e)
            {
                case Ease.OutQuad: return p * (2f - p);
                case Ease.OutExpo: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
                default: return p;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () => { Vector3 s = target.localScale; return p => target.localScale = Vector3.Lerp(s, endValue, p); });

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>
        /// The snapping argument is ignored in this stub, while DOTween rounds the moved position
        /// to whole values when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new Tweener(target, duration, () => { Vector3 s = target.localPosition; return p => target.localPosition = Vector3.Lerp(s, endValue, p); });

        // Damped sine around the start scale; ends exactly on it.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            // The elasticity argument is ignored here, while DOTween uses it to set how far the
            // punch swings back past the start scale.
            return new Tweener(target, duration, () =>
            {
                Vector3 s = target.localScale;
                return p => target.localScale = p >= 1f ? s : s + punch * ((float)Math.Sin(p * Math.PI * vibrato) * (1f - p));
            });
        }

        // Seeded x/y jitter around the start position; ends exactly on it.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // The randomness and snapping arguments are ignored here, and the fixed seed makes
            // every shake follow the same path. DOTween uses randomness to vary each shake's
            // direction and snapping to round positions to whole values.
            System.Random rnd = new System.Random(1);
            return new Tweener(target, duration, () =>
            {
                Vector3 s = target.localPosition;
                return p => target.localPosition = p >= 1f ? s
                    : s + new Vector3((float)rnd.NextDouble() * 2f - 1f, (float)rnd.NextDouble() * 2f - 1f, 0f) * (strength * (fadeOut ? 1f - p : 1f));
            });
        }

        public static Tweener DOColor(this Camera target, Color endValue, float duration) =>
            new Tweener(target, duration, () => { Color s = target.backgroundColor; return p => target.backgroundColor = Color.Lerp(s, endValue, p); });
    }

    public static class DOTweenModuleSprite
    {
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            new Tweener(target, duration, () => { Color s = target.color; return p => target.color = Color.Lerp(s, endValue, p); });

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            new Tweener(target, duration, () => { float s = target.color.a; return p => { Color c = target.color; c.a = s + (endValue - s) * p; target.color = c; }; });
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            new Tweener(target, duration, () => { float s = target.color.a; return p => { Color c = target.color; c.a = s + (endValue - s) * p; target.color = c; }; });
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        // -1 = infinite; each loop restarts from the start.
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) => s.AddAtEnd(t, null);
        public static Sequence Join(this Sequence s, Tween t) => s.AddAtLast(t);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.AddAtEnd(null, callback);
    }

    public static class TweenExtensions
    {
        // complete: jump to the end and call OnComplete first.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed || t.owned) return;
            if (complete) { t.Goto(t.Duration); if (!t.killed) t.Finish(); }
            t.killed = true;
        }
    }
}
