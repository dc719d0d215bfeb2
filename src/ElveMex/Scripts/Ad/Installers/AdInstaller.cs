/*
 * A Zenject installer that binds every ad-related stream through BindStream and registers the
 * service that turns a rewarded source type into an analytics tag. The streams inject each other,
 * for example WantToShowRewardedStream reads WantToPrepareForShowRewardedStream, and the container
 * resolves those links.
 */
using Common.Zenject;
using ElveMex.Scripts.Ad.Model;
using ElveMex.Scripts.Ad.Services;
using ElveMex.Scripts.Ad.Streams;
using ElveMex.Scripts.Popup.Models;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Ad.Installers
{
    public class AdInstaller : Installer<AdInstaller>
    {
        public override void InstallBindings()
        {
            Container.BindStream<AdinCubeAndroidKeyStream>();
            Container.BindStream<AdinCubeiOSKeyStream>();
            Container.BindStream<BannerVisibilityStream>();
            Container.BindStream<WantToFetchRewardedStream>();
            Container.BindStream<WantToShowRewardedStream>();
            Container.BindStream<WantToShowInterstitialStream>();
            Container.BindStream<AdinCubeUserConsentActionStream>();
            Container.BindStream<WantToPrepareForShowRewardedStream>();

            // This service supplies the tag string that is attached to rewarded video events for
            // each RewardedAdSourceType.
            Container.BindService<GetFirebaseRewardedTagInfoForAdService>();
        }
    }
}
