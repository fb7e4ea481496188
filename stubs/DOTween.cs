// Small working replacement for the tween library (DG.Tweening): each tween moves its value from where
// it is to the end value over the duration, in scaled time, as the engine stand-in steps the frames.
// The ease is taken but the curve stays linear. Only the members that the game's scripts call are here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        InOutBack = 1
    }

    public class Tween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        readonly Component target;
        readonly float from, to, duration;
        readonly Action<float> apply;
        float elapsed;

        internal Tween(Component target, float from, float to, float duration, Action<float> apply)
        {
            this.target = target;
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween SetEase(Ease ease) { return this; }

        // A tween whose target is destroyed stops.
        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                tween.elapsed += deltaTime;
                float done = tween.duration > 0f ? Math.Min(tween.elapsed / tween.duration, 1f) : 1f;
                if (tween.target != null)
                    tween.apply(tween.from + (tween.to - tween.from) * done);
                if (done >= 1f || tween.target == null)
                    running.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return new Tween(target, target.orthographicSize, endValue, duration, value => target.orthographicSize = value);
        }

        public static Tween DOMoveX(this Transform target, float endValue, float duration)
        {
            return new Tween(target, target.position.x, endValue, duration,
                value => target.position = new Vector3(value, target.position.y, target.position.z));
        }

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return new Tween(target, target.anchoredPosition.y, endValue, duration,
                value => target.anchoredPosition = new Vector2(target.anchoredPosition.x, value));
        }
    }
}
