/*
 * Emits the Adjust ad ID after each start signal. It checks once right away, then on every fixed
 * update, until a non-empty ID appears.
 */
using Common.Adjust.Contracts;
using Common.Reactive;
using com.adjust.sdk;
using UniRx;
using Zenject;

namespace Common.Adjust.Streams
{
    public class AdjustAdIdStream : AbstractHotStream<string>, IAdjustAdIdStream
    {
        [Inject]
        private IAdjustStartStream adjustStartStream;
        
        protected override IObservable<string> Describe()
        {
            // Switch drops a pending poll when a new start signal arrives, so only the latest poll
            // can emit.
            return adjustStartStream
                .Select(_ => GetAdjustIdStream())
                .Switch();
        }

        private static IObservable<string> GetAdjustIdStream()
        {
            // StartWith takes the getAdid value read when this observable is built, which happens
            // on each start signal.
            return Observable
                .EveryFixedUpdate()
                .Select(_ => com.adjust.sdk.Adjust.getAdid())
                .StartWith(com.adjust.sdk.Adjust.getAdid())
                .Where(id => !string.IsNullOrEmpty(id))
                .First();
        }
    }
}
