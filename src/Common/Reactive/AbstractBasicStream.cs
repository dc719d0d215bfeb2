/*
 * Builds the observable from Describe on the first Subscribe and reuses that same observable for
 * every later subscriber, adding no sharing or replay.
 */
using UniRx;

namespace Common.Reactive
{
    public abstract class AbstractBasicStream<T> : IObservable<T>
    {
        private IObservable<T> stream;

        protected abstract IObservable<T> Describe();

        public System.IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream != null)
            {
                return stream.Subscribe(observer);
            }

            stream = Describe();
            return stream.Subscribe(observer);
        }
    }
}
