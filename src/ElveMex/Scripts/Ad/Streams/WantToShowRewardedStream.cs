using System;
using Common.Reactive;
using ElveMex.Scripts.Ad.Contracts;
using ElveMex.Scripts.Ad.Model;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Ad.Streams
{
    /// <summary>
    /// Forwards prepare-to-show requests as show requests, at most one every 2 seconds.
    /// </summary>
    public class WantToShowRewardedStream : AbstractHotStream<RewardedAdSourceType>, 
                                            IWantToShowRewardedStream<RewardedAdSourceType>
    {
        [Inject] private IWantToPrepareForShowRewardedStream<RewardedAdSourceType> wantToPrepareForShowRewardedStream;
        
        protected override IObservable<RewardedAdSourceType> Describe()
        {
            // ThrottleFirst passes the first request and drops any that follow within 2 seconds.
            // For example, requests at 0 s and 1.5 s give one show, and a request at 2.5 s passes
            // again.
            return wantToPrepareForShowRewardedStream.ThrottleFirst(TimeSpan.FromSeconds(2f));
        }
    }
}
