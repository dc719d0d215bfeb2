/*
 * Publishes the Android ad key from the config asset as a single value that is replayed to every
 * subscriber.
 */
using System;
using Common.Configuration.ScriptableObjects;
using Common.Reactive;
using Zenject;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;

namespace ElveMex.Scripts.Ad.Streams
{
    public class AdinCubeAndroidKeyStream :  AbstractReplayLastStream<string>, IAdinCubeAndroidKeyStream 
    {
        [Inject] private AbstractConfigScriptableObject config;
        
        protected override IObservable<string> Describe()
        {
            // StartWith emits the key at once, and Never keeps the stream open so it never
            // completes after that value.
            return Observable.Never<string>().StartWith(config.GetString("AdinCubeAndroidKey"));
        }
    }
}
