// Stand-in for the DOTween library (namespace DG.Tweening): a tween moves its value over its
// duration as frames run, then calls its OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal Action<float> apply;   // takes the share of the way done, 0 to 1
        internal TweenCallback onComplete;

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Start(Component target, float duration, Action<float> apply)
        {
            var tween = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        internal static void Tick(float deltaTime)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (!tweens.Contains(tween)) continue;
                tween.elapsed += deltaTime;
                if (tween.elapsed < tween.duration) tween.apply(tween.elapsed / tween.duration);
                else Complete(tween);
            }
        }

        internal static void Complete(Tween tween)
        {
            tweens.Remove(tween);
            if (tween.target.gameObject.isDestroyed) return;
            tween.apply(1f);
            if (tween.onComplete != null) Engine.Safely(() => tween.onComplete());
        }
    }

    public static class TweenShortcuts
    {
        /// <summary>
        /// Tweens move linearly here; DOTween's default ease is OutQuad, so mid-way values differ
        /// from the library's, though start and end values match.
        /// </summary>
        static float Lerp(float from, float to, float t) => from + (to - from) * t;

        public static Tween DOLocalMoveX(this Transform transform, float endValue, float duration)
        {
            float from = transform.localPosition.x;
            return DOTween.Start(transform, duration, t => transform.localPosition.x = Lerp(from, endValue, t));
        }

        public static Tween DOMoveX(this Transform transform, float endValue, float duration)
        {
            float from = transform.position.x;
            return DOTween.Start(transform, duration, t => transform.position = new Vector3(Lerp(from, endValue, t), transform.position.y, transform.position.z));
        }

        public static Tween DOScale(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 from = transform.localScale;
            return DOTween.Start(transform, duration, t => transform.localScale =
                new Vector3(Lerp(from.x, endValue.x, t), Lerp(from.y, endValue.y, t), Lerp(from.z, endValue.z, t)));
        }

        public static Tween DOFade(this CanvasGroup group, float endValue, float duration)
        {
            float from = group.alpha;
            return DOTween.Start(group, duration, t => group.alpha = Lerp(from, endValue, t));
        }

        /// <summary>Sends this target's tweens to their end, with their OnComplete.</summary>
        public static int DOComplete(this Component target)
        {
            var running = DOTween.tweens.Where(t => ReferenceEquals(t.target, target)).ToArray();
            foreach (var tween in running) DOTween.Complete(tween);
            return running.Length;
        }
    }
}
