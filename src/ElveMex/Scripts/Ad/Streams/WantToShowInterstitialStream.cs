/*
 * The interstitial trigger completes at once without emitting, so no interstitial is ever
 * requested.
 */
using System;
using Common.Reactive;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;

namespace ElveMex.Scripts.Ad.Streams
{
    public class WantToShowInterstitialStream : AbstractHotStream<Unit>, IWantToShowInterstitialStream
    {
        protected override IObservable<Unit> Describe()
        {
            return Observable.Empty<Unit>();
        }
    }
}
