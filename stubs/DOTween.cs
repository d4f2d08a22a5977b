// Stand-in for DOTween (DG.Tweening): the shortcuts, sequences and settings that the game's scripts
// call. Tweens run on the host's frames, linearly (eases are ignored); a tween takes its start
// values when it starts, and tweens of destroyed objects stop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Linear }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal object target;
        internal GameObject owner;
        internal Action onStart, onComplete;
        bool started;

        internal bool Gone { get { return owner != null && owner.destroyed; } }

        protected virtual void Begin() { }
        protected abstract void Render(float time);

        // Shows the tween at a time after its delay; loops of -1 run on without end.
        internal void Goto(float time)
        {
            if (!started) { started = true; Begin(); if (onStart != null) onStart(); }
            if (loops > 0) time = Math.Min(time, duration * loops);
            int cycle = duration > 0 ? (int)(time / duration) : 0;
            if (loops > 0 && cycle >= loops) cycle = loops - 1;
            float local = Math.Min(time - cycle * duration, duration);
            Render(loopType == LoopType.Yoyo && cycle % 2 == 1 ? duration - local : local);
        }

        // Returns true when the tween has ended or its object is gone.
        internal bool Step(float dt)
        {
            if (Gone) return true;
            elapsed += dt;
            if (elapsed < delay) return false;
            Goto(elapsed - delay);
            return loops > 0 && elapsed - delay >= duration * loops - 0.0001f;
        }

        // An endless tween completes at the end of its current loop.
        internal void Complete()
        {
            float time = Math.Max(elapsed - delay, 0);
            Goto(loops > 0 ? duration * loops : duration * ((int)(time / Math.Max(duration, 0.0001f)) + 1));
            if (onComplete != null) onComplete();
        }
    }

    public class Tweener : Tween
    {
        internal Func<Action<float>> setup;
        Action<float> apply;

        protected override void Begin() { apply = setup(); }
        protected override void Render(float time) { apply(duration > 0 ? time / duration : 1); }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();

        public Sequence Append(Tween tween) { return Insert(duration, tween); }

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.tweens.Remove(tween);
            children.Add(new KeyValuePair<float, Tween>(atPosition, tween));
            if (owner == null) owner = tween.owner;
            duration = Math.Max(duration, atPosition + tween.delay + tween.duration * tween.loops);
            return this;
        }

        public Sequence AppendInterval(float interval) { duration += interval; return this; }

        // Each child that the time has reached is shown at its own time.
        protected override void Render(float time)
        {
            foreach (KeyValuePair<float, Tween> child in children)
                if (time >= child.Key + child.Value.delay) child.Value.Goto(time - child.Key - child.Value.delay);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            tweens.Add(sequence);
            return sequence;
        }

        internal static Tweener To(object target, GameObject owner, float duration, Func<Action<float>> setup)
        {
            Tweener tweener = new Tweener { target = target, owner = owner, duration = duration, setup = setup };
            tweens.Add(tweener);
            return tweener;
        }

        public static void KillAll(bool complete = false)
        {
            foreach (Tween tween in tweens.ToList()) Kill(tween, complete);
        }

        internal static void Kill(Tween tween, bool complete)
        {
            if (tweens.Remove(tween) && complete) tween.Complete();
        }

        /// <summary>Runs the tweens for one frame; the engine stand-in calls it.</summary>
        public static void Update(float dt)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (!tweens.Contains(tween) || !tween.Step(dt)) continue;
                tweens.Remove(tween);
                if (tween.onComplete != null && !tween.Gone) tween.onComplete();
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T tween, float delay) where T : Tween { tween.delay = delay; return tween; }
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween { return tween; }
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }
        public static T OnStart<T>(this T tween, Action action) where T : Tween { tween.onStart = action; return tween; }
        public static T OnComplete<T>(this T tween, Action action) where T : Tween { tween.onComplete = action; return tween; }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(Component c, float duration, Func<Action<float>> setup) { return DOTween.To(c, c.gameObject, duration, setup); }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => { Vector3 start = t.position; return p => t.position = Vector3.Lerp(start, endValue, p); });
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () =>
            {
                float start = t.position.y;
                return p => t.position = new Vector3(t.position.x, start + (endValue - start) * p, t.position.z);
            });
        }

        // Local and world positions are the same in the engine stand-in.
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) { return t.DOMoveY(endValue, duration); }

        // Moves by the amount step by step, so overlapping moves add up.
        public static Tweener DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false)
        {
            // The snapping argument is ignored here; DOTween would round the moved values to whole
            // numbers.
            return To(t, duration, () => { float done = 0; return p => { t.position += byValue * (p - done); done = p; }; });
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () => { Vector3 start = t.localScale; return p => t.localScale = Vector3.Lerp(start, Vector3.one * endValue, p); });
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () =>
            {
                float start = t.localScale.y;
                return p => t.localScale = new Vector3(t.localScale.x, start + (endValue - start) * p, t.localScale.z);
            });
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return t.DOLocalRotate(endValue, duration, mode);
        }

        // Fast turns each angle the short way; LocalAxisAdd turns by the amount.
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd) return t.DOBlendableLocalRotateBy(endValue, duration);
            return To(t, duration, () =>
            {
                Vector3 start = t.eulerAngles, by = endValue - start;
                // WorldAxisAdd ends up here along with FastBeyond360 and tweens to endValue as
                // absolute angles, where DOTween would add endValue around the world axes.
                if (mode == RotateMode.Fast) by = new Vector3(Shortest(by.x), Shortest(by.y), Shortest(by.z));
                return p => t.eulerAngles = start + by * p;
            });
        }

        static float Shortest(float angle) { return ((angle % 360) + 540) % 360 - 180; }

        public static Tweener DOBlendableLocalRotateBy(this Transform t, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return To(t, duration, () => { float done = 0; return p => { t.localRotation *= Quaternion.Euler(byValue * (p - done)); done = p; }; });
        }

        // Shakes around where it began and ends there.
        public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping)
        {
            return To(t, duration, () =>
            {
                Vector3 start = t.position;
                // vibrato, randomness and snapping are ignored: the offset is drawn anew each
                // frame and shrinks linearly to zero, where DOTween shakes vibrato times with
                // randomized directions.
                return p => t.position = start + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0) * (strength * (1 - p));
            });
        }

        public static void DOKill(this Component c, bool complete = false)
        {
            foreach (Tween tween in DOTween.tweens.Where(tween => tween.target == c).ToList()) DOTween.Kill(tween, complete);
        }

        public static Tweener DOFade(this Image image, float endValue, float duration)
        {
            return To(image, duration, () =>
            {
                float start = image.color.a;
                return p => image.color = new Color(image.color.r, image.color.g, image.color.b, start + (endValue - start) * p);
            });
        }

        public static Tweener DOColor(this Material m, Color endValue, float duration) { return m.DOColor(endValue, "_Color", duration); }

        public static Tweener DOColor(this Material m, Color endValue, string property, float duration)
        {
            return DOTween.To(m, null, duration, () => { Color start = m.GetColor(property); return p => m.SetColor(property, Color.Lerp(start, endValue, p)); });
        }
    }
}
