/*
 * Provides a back-from-in-game stream that never emits and never completes.
 */
using Common.Reactive;
using UniRx;

namespace Transitions.Streams
{
    public class WantBackFromInGameStream : AbstractBasicStream<Unit>, IWantBackFromInGameStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Never<Unit>();
        }
    }
}
