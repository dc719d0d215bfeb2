// Stand-in for DOTween (the tween engine): tweens, tweeners and sequences, advanced by DOTween.Update.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens keep their own elapsed time and replay it through GotoTime. A tweener reads its start
    /// value on first use and writes eased values through its plugin, while a sequence runs its
    /// children and callbacks on one time line. Unlike DOTween, there are no delays, speed settings
    /// or yoyo loops here, and only three eases.
    /// </summary>
    public delegate void TweenCallback();

    // Unset is linear.
    public enum Ease
    {
        /// <summary>
        /// DOTween replaces Unset with its default ease instead, which is OutQuad unless changed.
        /// </summary>
        Unset,
        OutCirc,
        OutElastic
    }

    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1;
        internal Ease ease;
        internal bool autoKill = true;
        internal bool active = true;
        internal bool playing = true;
        internal bool complete;
        internal bool nested;
        internal object target;
        internal TweenCallback onKill;
        private float elapsed;
        private int completedLoops;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        // Sets the state at pos (0..duration) of the current loop; called with growing pos within a loop.
        internal abstract void ApplyAt(float pos);

        // Called when a loop starts over.
        internal abstract void RestartLoop();

        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            GotoTime(elapsed);
        }

        // Moves forward to the time since the start (all loops), running the loops passed on the way.
        internal void GotoTime(float time)
        {
            while (duration > 0f && (loops < 0 || completedLoops < loops - 1) && time >= (completedLoops + 1) * duration)
            {
                ApplyAt(duration);
                if (!active)
                {
                    return;
                }
                completedLoops++;
                RestartLoop();
            }
            bool done = loops >= 0 && time >= FullDuration;
            ApplyAt(done ? duration : Math.Min(duration, time - completedLoops * duration));
            if (done && active && !complete)
            {
                complete = true;
                playing = false;
            }
        }

        // Back to the start of the first loop (a child of a looping sequence).
        internal void Rewind()
        {
            completedLoops = 0;
            complete = false;
            RestartLoop();
        }
    }

    public abstract class Tweener : Tween
    {
        private bool started;

        // Reads the start value.
        internal abstract void Startup();

        // Sets the value at eased progress t; atEnd sets the end value exactly.
        internal abstract void Evaluate(float t, bool atEnd);

        internal override void ApplyAt(float pos)
        {
            // As DOTween's safe mode: a destroyed target is left alone.
            if (target is UnityEngine.Object o && o == null)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            bool atEnd = pos >= duration;
            Evaluate(atEnd ? 1f : EaseAt(ease, pos / duration), atEnd);
        }

        internal override void RestartLoop()
        {
            if (started)
            {
                Evaluate(0f, false);
            }
        }

        private static float EaseAt(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutCirc:
                    return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.OutElastic:
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
                default:
                    return t;
            }
        }
    }

    /// <summary>
    /// Only Append, Join, Insert, InsertCallback and AppendInterval exist here. DOTween's Prepend,
    /// PrependInterval, AppendCallback and PrependCallback are absent.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float time;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastInsert;

        internal Sequence()
        {
        }

        public Sequence Append(Tween t) => Insert(duration, t);

        public Sequence Join(Tween t) => Insert(lastInsert, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Adopt(t);
            lastInsert = atPosition;
            Add(new Item { time = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            Add(new Item { time = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        // Kept in time order; equal times keep their insertion order.
        private void Add(Item item)
        {
            int i = items.Count;
            while (i > 0 && items[i - 1].time > item.time)
            {
                i--;
            }
            items.Insert(i, item);
        }

        internal override void ApplyAt(float pos)
        {
            for (int i = 0; i < items.Count && items[i].time <= pos; i++)
            {
                Item item = items[i];
                if (item.done)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    item.done = true;
                    item.callback();
                    if (!active)
                    {
                        return;
                    }
                }
                else
                {
                    item.tween.GotoTime(pos - item.time);
                    item.done = item.tween.complete;
                }
            }
        }

        // As DOTween's Restart loops: children go back to their start values, last first.
        internal override void RestartLoop()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                items[i].done = false;
                items[i].tween?.Rewind();
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public TPlugOptions plugOptions;
        private readonly ABSTweenPlugin<T1, T2, TPlugOptions> plugin;
        private readonly DOGetter<T1> getter;
        private readonly DOSetter<T1> setter;
        private readonly T2 endValue;
        private T2 startValue;

        internal TweenerCore(ABSTweenPlugin<T1, T2, TPlugOptions> plugin, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
        {
            this.plugin = plugin;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override void Startup() => startValue = plugin.ConvertToStartValue(getter());

        internal override void Evaluate(float t, bool atEnd) => setter(plugin.Evaluate(plugOptions, startValue, endValue, t, atEnd));
    }
}
