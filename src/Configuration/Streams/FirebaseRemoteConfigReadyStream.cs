/*
 * Runs a remote config fetch and activation each time a fetch is requested, and emits Unit once
 * activation has been done. Default values are set before every fetch. A newer request replaces
 * one still in flight. Describe hands this sequence to the base stream.
 */
using Common.Reactive;
using Firebase.RemoteConfig;
using PluginsAdditions.FirebaseAdditions.Signals;
using System;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using Zenject;

namespace Configuration.Streams
{
    public class FirebaseRemoteConfigReadyStream : AbstractReplayLastStream<Unit>, IConfigurationReadyStream
    {
        [Inject]
        private Configuration.Services.IConfigurationService configurationService;
        [Inject]
        private IObservable<WantToFetchRemoteConfig> wantToFetchConfigStream;

        protected override IObservable<Unit> Describe()
        {
            // Switch drops the subscription to an earlier fetch when a new request arrives, so
            // only the latest fetch emits.
            return wantToFetchConfigStream.Select(_ =>
            {
                return InitializeRemoteConfig();
            }).Switch();
        }

        private IObservable<Unit> InitializeRemoteConfig()
        {
            if (Debug.isDebugBuild)
            {
                // Settings is read, changed and assigned back so that the change goes through the
                // setter.
                var settings = FirebaseRemoteConfig.Settings;
                settings.IsDeveloperMode = true;
                FirebaseRemoteConfig.Settings = settings;
            }
            configurationService.InitializeDefaultValue();
            // The handler that is added starts the fetch and has no removal step. Activation runs
            // once the fetch task has finished, whether it succeeded, faulted or was cancelled.
            return Observable.FromEvent<Task>(
                action =>
                {
                    // A zero cache expiration asks for fresh values rather than cached ones.
                    FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero).ContinueWith(action);
                },
                action => { }).Where(task =>
                {
                    return task.IsCompleted || task.IsCanceled || task.IsFaulted;
                }).Select(_ =>
                {
                    return FirebaseRemoteConfig.ActivateFetched();
                }).AsUnitObservable();
        }
    }
}
