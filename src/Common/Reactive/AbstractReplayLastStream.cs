/*
 * Works like the hot stream but uses Replay(1): the Describe pipeline is connected once and
 * shared, and each new subscriber first receives the latest value already emitted. Initialize
 * connects it at container start with an empty subscriber, and Dispose ends the connection.
 */
using System;
using UniRx;
using Zenject;

namespace Common.Reactive
{
    public abstract class AbstractReplayLastStream<T> : IObservable<T>, IInitializable, IDisposable
    {
        private readonly CompositeDisposable disposable = new CompositeDisposable();
        private IConnectableObservable<T> connect;
        protected abstract IObservable<T> Describe();
        
        private IObservable<T> stream;


        public System.IDisposable Subscribe(IObserver<T> observer)
        {
            if (stream != null)
            {
                // Later subscriptions are not added to disposable; callers must dispose them.
                return stream.Subscribe(observer);
            }

            connect = Describe().Replay(1);
            stream = connect;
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
