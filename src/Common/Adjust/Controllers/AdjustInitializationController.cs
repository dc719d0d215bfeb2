/*
 * Starts Adjust once and announces that it started. On the first initialization request it takes
 * the latest config from the configuration stream, calls Adjust.start, and pushes a signal into a
 * ReplaySubject that backs this controller's own IObservable implementation.
 */
using System;
using Common.Adjust.Contracts;
using Common.Zenject;
using com.adjust.sdk;
using PluginsAdditions.AdjustAdditions.Signals;
using UniRx;
using Zenject;

namespace Common.Adjust.Controllers
{
    public class AdjustInitializationController : AbstractController, IObservable<AdjustInitializedInfo>
    {
        [Inject]
        private IObservable<WantToInitializeAdjustInfo> wantToInitializeAdjustStream;
        [Inject]
        private IAdjustConfigurationStream adjustConfigurationStream;
        
        /// <summary>
        /// Replays the started signal to late subscribers, so controllers that subscribe after the
        /// start still receive it.
        /// </summary>
        private readonly ReplaySubject<AdjustInitializedInfo> subject = new ReplaySubject<AdjustInitializedInfo>();
        
        protected override void InitializeController()
        {
            // WithLatestFrom drops a request that arrives before any config has been published.
            // First then waits for the next request that does pair with a config, so start runs at
            // most once.
            wantToInitializeAdjustStream
                .WithLatestFrom(adjustConfigurationStream, (_, config) => config)
                .First()
                .Subscribe(config =>
                {
                    com.adjust.sdk.Adjust.start(config);
                    
                    subject.OnNext(new AdjustInitializedInfo());
                })
                .AddTo(Disposable);
        }
        
        public IDisposable Subscribe(IObserver<AdjustInitializedInfo> observer)
        {
            return subject.Subscribe(observer);
        }
    }
}
