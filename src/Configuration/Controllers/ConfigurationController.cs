/*
 * Holds the current configuration service in a reactive property and republishes it once
 * configuration is ready. Observers that subscribe before then receive nothing until the ready
 * stream fires. Those that subscribe after get the current service at once.
 */
using Common.Zenject;
using Configuration.Services;
using System;
using Configuration.Models;
using Configuration.Streams;
using UniRx;
using Zenject;

namespace Configuration.Controllers
{
    public class ConfigurationController : AbstractController, IConfigurationController, ILastFetchedConfigurationStream
    {
        private bool fetched = false;
        [Inject]
        private IConfigurationService configurationService;
        
        [Inject]
        private IConfigurationReadyStream configurationReadyStream;

        private readonly ReactiveProperty<IConfigurationService> configurationServiceProperty =
            new ReactiveProperty<IConfigurationService>(new FirebaseConfigurationService());

        public IReactiveProperty<IConfigurationService> ConfigurationService
        {
            get { return configurationServiceProperty; }
        }

        protected override void InitializeController()
        {
            this.configurationReadyStream.Subscribe(conf =>
            {
                this.fetched = true;
                // Forces a notification so subscribers are told even when the value is the same
                // reference as before.
                configurationServiceProperty.SetValueAndForceNotify(configurationService);
            }).AddTo(Disposable);

        }

        public IDisposable Subscribe(IObserver<IConfigurationService> observer)
        {
            // Before the fetch, Skip(1) drops the value the property replays on subscribe, which
            // is the placeholder service created at construction.
            return fetched ? ConfigurationService.Subscribe(observer) : ConfigurationService.Skip(1).Subscribe(observer);
        }

    }
}
