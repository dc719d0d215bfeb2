/*
 * Declares the completed-level-id stream of ints on the basic stream base.
 */
using Common.Reactive;
using UniRx;

namespace Transitions.Streams
{
    public class CompletedLevelIdStream : AbstractBasicStream<int>, ICompletedLevelIdStream
    {
        protected override IObservable<int> Describe()
        {
            return null;
        }
    }
}
