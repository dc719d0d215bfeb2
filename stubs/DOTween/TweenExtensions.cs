// Stand-in for DOTween (the tween engine): settings, control and the shortcut tweens on Unity objects.
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Settings write straight into the tween's fields and return the tween for chaining. Each
    /// shortcut builds its tween through DOTween.To with a lerp plugin and sets the Unity object as
    /// the target.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }

        // -1 loops forever; each loop restarts.
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // DOTween's SetLoops also takes a LoopType and has no effect once the tween has
            // started. Here every loop restarts, and the count can be changed at any time.
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        // Applied by tweeners; a sequence plays its children on a linear time line.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            // DOTween, by contrast, applies an ease set on a sequence to the sequence's whole time
            // line.
            t.ease = ease;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (t.active && !t.complete && !t.nested)
            {
                t.playing = true;
            }
            return t;
        }

        // complete: first jumps to the end, except for endless loops.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active || t.nested)
            {
                return;
            }
            if (complete && !t.complete && t.loops >= 0)
            {
                t.GotoTime(t.FullDuration);
            }
            DOTween.Remove(t);
            t.active = false;
            t.playing = false;
            t.onKill?.Invoke();
        }

    }

    public static class ShortcutExtensions
    {
        private static readonly LerpPlugin<float> Floats = new LerpPlugin<float>((a, b, t) => a + (b - a) * t);
        private static readonly LerpPlugin<Vector3> Vectors = new LerpPlugin<Vector3>(Vector3.LerpUnclamped);
        private static readonly LerpPlugin<Color> Colors = new LerpPlugin<Color>(Color.LerpUnclamped);
        private static readonly LerpPlugin<Quaternion> Rotations = new LerpPlugin<Quaternion>(Nlerp);

        public static Tweener DOScale(this Transform target, float endValue, float duration) => DOScale(target, new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(Vectors, () => target.localScale, v => target.localScale = v, endValue, duration, target);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return To(Floats, () => target.localScale.x, x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration, target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return To(Floats, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration, target);
        }

        // The shortest way from the current local rotation to the Euler angles given.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return To(Rotations, () => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration, target);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return To(Floats, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration, target);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return To(Floats, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration, target);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(Floats, () => target.alpha, a => target.alpha = a, endValue, duration, target);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return To(Floats, () => target.volume, v => target.volume = v, endValue, duration, target);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return To(Colors, () => target.color, c => target.color = c, endValue, duration, target);
        }

        private static Tweener To<T>(LerpPlugin<T> plugin, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, object target)
        {
            return DOTween.To(plugin, getter, setter, endValue, duration).SetTarget(target);
        }

        // Normalized component lerp on the shorter arc.
        private static Quaternion Nlerp(Quaternion a, Quaternion b, float t)
        {
            float sign = Quaternion.Dot(a, b) < 0f ? -1f : 1f;
            var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float n = (float)Math.Sqrt(Quaternion.Dot(q, q));
            return n > 1e-6f ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : b;
        }
    }
}
