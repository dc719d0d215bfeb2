// Stand-in for DOTween (the tween engine): the live tweens, driven each frame by a hidden GameObject.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        public static Sequence Sequence() => Add(new Sequence());

        public static TweenerCore<T1, T2, TPlugOptions> To<T1, T2, TPlugOptions>(ABSTweenPlugin<T1, T2, TPlugOptions> plugin, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
            where TPlugOptions : struct
        {
            return Add(new TweenerCore<T1, T2, TPlugOptions>(plugin, getter, setter, endValue, duration));
        }

        // For tests: top-level tweens alive and playing (none once EngineLoop.Reset destroyed the runner).
        public static int TotalPlayingTweens() => runner == null ? 0 : tweens.FindAll(t => t.active && t.playing).Count;

        // New tweens play at once (autoplay). The runner is made on the first tween, and again after
        // its object was destroyed (EngineLoop.Reset), when the tweens left from before are dropped.
        private static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        // A tween put in a sequence is played by the sequence only.
        internal static void Adopt(Tween tween)
        {
            tweens.Remove(tween);
            tween.nested = true;
        }

        internal static void Remove(Tween tween) => tweens.Remove(tween);

        // Tweens made during this pass start on the next frame.
        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.nested || !t.active || !t.playing)
                {
                    continue;
                }
                t.Advance(deltaTime);
                if (t.complete && t.autoKill)
                {
                    t.Kill();
                }
            }
        }
    }
}

namespace DG.Tweening.Core
{
    // Lives on the hidden "[DOTween]" GameObject; the player loop runs its Update each frame.
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
