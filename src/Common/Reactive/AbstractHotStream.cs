/*
 * Turns the Describe pipeline into a hot stream. The first Subscribe runs Publish and Connect, and
 * later subscribers join the one shared upstream subscription; their subscriptions are returned to
 * them untracked. Initialize subscribes an empty observer, so the stream is connected from
 * container start. Dispose ends the connection and the first subscription.
 */
using System;
using UniRx;
using Zenject;

namespace Common.Reactive
{
    public abstract class AbstractHotStream<T> : IObservable<T>, IInitializable, IDisposable
    {
        private readonly CompositeDisposable disposable = new CompositeDisposable();
        private IConnectableObservable<T> connect;
        private IObservable<T> stream;

        protected abstract IObservable<T> Describe();

        public System.IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream != null)
            {
                return stream.Subscribe(observer);
            }

            connect = Describe().Publish();
            stream = connect;
            // Subscribing before Connect lets the first observer see values emitted during
            // connection.
            var subscribe = stream.Subscribe(observer);
            
            connect.Connect().AddTo(disposable);
            subscribe.AddTo(disposable);
            return subscribe;
        }

        public void Initialize()
        {
            this.Subscribe().AddTo(disposable);
        }

        public void Dispose()
        {
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
