// Stand-in for DOTween: tweens of a float or a local position, advanced by the host's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutBack,
    }

    public class Tweener
    {
        readonly Action<float> apply;
        readonly float duration;
        float elapsed;
        Ease ease;

        internal Tweener(Action<float> apply, float duration)
        {
            this.apply = apply;
            this.duration = duration;
            DOTween.tweens.Add(this);
        }

        public object id;

        public Tweener SetId(object id)
        {
            this.id = id;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        // Sets the value for the time passed; true once the duration has ended.
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            float t = Math.Min(elapsed / duration, 1f);
            if (ease == Ease.OutBack)
            {
                // Overshoots the end value, then settles on it.
                t -= 1;
                t = 1 + 2.70158f * t * t * t + 1.70158f * t * t;
            }
            apply(t);
            return elapsed >= duration;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float start = getter();
            return new Tweener(t => setter(start + (endValue - start) * t), duration);
        }

        internal static void Step(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.Advance(deltaTime))
                    tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 start = transform.localPosition;
            return new Tweener(t => transform.localPosition = start + (endValue - start) * t, duration);
        }
    }
}
