/*
 * Decides whether the banner ad is shown. The stream starts as false and switches to true once,
 * when the game state reaches SplashReady while banners are enabled.
 */
using System;
using Common.Reactive;
using ElveMex.Scripts.Configuration.Controllers;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using Transitions.Models;
using Transitions.Streams;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Ad.Streams
{
    public class BannerVisibilityStream : AbstractReplayLastStream<bool>, IBannerVisibilityStream
    {
        [Inject] private ICurrentGameStateStream currentGameStateStream;
        [Inject] private IAdConfigurationController adConfigurationController;
        
        protected override IObservable<bool> Describe()
        {
            // BannerEnabled is read when each state arrives. First stops the stream after the
            // first match, so the banner is never hidden again from here.
            return currentGameStateStream
                    .Where(state => state == GameState.SplashReady && adConfigurationController.BannerEnabled)
                    .Select(_ => true)
                    .First()
                    .StartWith(false);
        }
    }
}
