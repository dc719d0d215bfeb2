/*
 * Publishes the iOS ad key from the config asset as a single value that is replayed to every
 * subscriber.
 */
using System;
using Common.Configuration.ScriptableObjects;
using Common.Reactive;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Ad.Streams
{
    public class AdinCubeiOSKeyStream :  AbstractReplayLastStream<string>, IAdinCubeiOSKeyStream 
    {
        [Inject] private AbstractConfigScriptableObject config;
        
        protected override IObservable<string> Describe()
        {
            // StartWith emits the key at once, and Never keeps the stream open so it never
            // completes after that value.
            return Observable.Never<string>().StartWith(config.GetString("AdinCubeiOSKey"));
        }
    }
}
