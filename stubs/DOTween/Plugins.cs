// Stand-in for DOTween (the tween engine): value plugins (plain lerp and the spiral of DOTween Pro).
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public enum SpiralMode
    {
        Expand,
        ExpandThenShrink
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions
    {
    }

    public struct SpiralOptions
    {
        public float depth;
        public float frequency;
        public SpiralMode mode;
        public bool snapping;
        public float speed;
    }
}

namespace DG.Tweening.Plugins
{
    // Turns a start and an end value into the value at eased progress t.
    public abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        internal abstract T2 ConvertToStartValue(T1 value);

        internal abstract T1 Evaluate(TPlugOptions options, T2 startValue, T2 endValue, float t, bool atEnd);
    }

    internal sealed class LerpPlugin<T> : ABSTweenPlugin<T, T, NoOptions>
    {
        private readonly Func<T, T, float, T> lerp;

        public LerpPlugin(Func<T, T, float, T> lerp)
        {
            this.lerp = lerp;
        }

        internal override T ConvertToStartValue(T value) => value;

        internal override T Evaluate(NoOptions options, T startValue, T endValue, float t, bool atEnd) => atEnd ? endValue : lerp(startValue, endValue, t);
    }

    // The end value is the spiral's axis. The point turns `frequency` times around it, its distance
    // growing to `speed` (and back to 0 with ExpandThenShrink), and moves `depth` along it.
    public class SpiralPlugin : ABSTweenPlugin<Vector3, Vector3, SpiralOptions>
    {
        private static SpiralPlugin instance;

        public static SpiralPlugin Get() => instance ?? (instance = new SpiralPlugin());

        internal override Vector3 ConvertToStartValue(Vector3 value) => value;

        internal override Vector3 Evaluate(SpiralOptions options, Vector3 startValue, Vector3 endValue, float t, bool atEnd)
        {
            Vector3 axis = endValue.normalized;
            Vector3 side = Vector3.Cross(axis, Mathf.Abs(axis.x) < 0.9f ? Vector3.right : Vector3.up).normalized;
            Vector3 up = Vector3.Cross(axis, side);
            float radius = options.speed * (options.mode == SpiralMode.ExpandThenShrink ? 1f - Mathf.Abs(2f * t - 1f) : t);
            double angle = t * options.frequency * 2 * Math.PI;
            Vector3 p = startValue + side * (radius * (float)Math.Cos(angle)) + up * (radius * (float)Math.Sin(angle)) + axis * (options.depth * t);
            return options.snapping ? new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z)) : p;
        }
    }
}
