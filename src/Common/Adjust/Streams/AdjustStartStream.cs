/*
 * Starts the Adjust SDK with each configuration value from the injected configuration stream, and
 * exposes each start as a Unit event.
 */
using Common.Adjust.Contracts;
using Common.Reactive;
using UniRx;
using UnityEngine;
using Zenject;

namespace Common.Adjust.Streams
{
    public class AdjustStartStream : AbstractHotStream<Unit>, IAdjustStartStream
    {
        [Inject] private IAdjustConfigurationStream adjustConfigurationStream;

        protected override IObservable<Unit> Describe()
        {
            // In the editor the stream never emits, so the SDK is never started there.
            return Application.isEditor
                ? Observable.Never<Unit>()
                : adjustConfigurationStream
                    .Do(com.adjust.sdk.Adjust.start)
                    .AsUnitObservable();
        }
    }
}
