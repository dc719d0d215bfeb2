/*
 * Adds spiral-motion shortcuts for DOTween on Transform and Rigidbody. Each overload cleans up its
 * speed and axis arguments, builds a Vector3 tween through the SpiralPlugin with the spiral axis
 * as the tween's end value, copies the remaining arguments into the tween's SpiralOptions, and
 * returns it.
 */
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenProShortcuts
    {
        static DOTweenProShortcuts()
        {
            // Creating a SpiralPlugin here means its constructor has run before either DOSpiral
            // overload calls SpiralPlugin.Get().
            SpiralPlugin s = new SpiralPlugin();
        }

        #region Transform

        /// <summary>Tweens a Transform's localPosition in a spiralling way</summary>
        public static Tweener DOSpiral(
            this Transform target, float duration, Vector3? axis = null, SpiralMode mode = SpiralMode.ExpandThenShrink, float speed = 1,
            float frequency = 10, float depth = 0, bool snapping = false)
        {
            // A speed of zero, or one within float tolerance of zero, is replaced by the default
            // of 1.
            if (Mathf.Approximately(speed, 0)) speed = 1;
            // A null or zero-length axis gives no direction to spiral around, so it falls back to
            // Vector3.forward (0, 0, 1).
            if (axis == null || (axis != null && axis.Value == Vector3.zero)) axis = Vector3.forward;
            // The getter and setter use localPosition, so the spiral moves the object relative to
            // its parent.
            TweenerCore<Vector3, Vector3, SpiralOptions> t = DOTween.To(SpiralPlugin.Get(), () => target.localPosition, x => target.localPosition = x, axis.Value, duration).SetTarget(target);
            t.plugOptions.mode = mode;
            t.plugOptions.speed = speed;
            t.plugOptions.frequency = frequency;
            t.plugOptions.depth = depth;
            t.plugOptions.snapping = snapping;
            return t;
        }

        #endregion

        #region Rigidbody

        /// <summary>Tweens a Rigidbody's position in a spiralling way</summary>
        public static Tweener DOSpiral(
            this Rigidbody target, float duration, Vector3? axis = null, SpiralMode mode = SpiralMode.ExpandThenShrink, float speed = 1,
            float frequency = 10, float depth = 0, bool snapping = false)
        {
            if (Mathf.Approximately(speed, 0)) speed = 1;
            if (axis == null || (axis != null && axis.Value == Vector3.zero)) axis = Vector3.forward;
            // This overload reads the world position and writes through MovePosition, so each step
            // goes through the physics engine instead of setting the transform directly.
            TweenerCore<Vector3, Vector3, SpiralOptions> t = DOTween.To(SpiralPlugin.Get(), () => target.position, target.MovePosition, axis.Value, duration).SetTarget(target);
            t.plugOptions.mode = mode;
            t.plugOptions.speed = speed;
            t.plugOptions.frequency = frequency;
            t.plugOptions.depth = depth;
            t.plugOptions.snapping = snapping;
            return t;
        }

        #endregion
    }
}
