/*
 * Shows or hides the AdinCube banner as the banner visibility stream asks, once AdinCube is
 * initialized.
 */
using System;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using UniRx;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class AdInCubeBannerController : IInitializable, IDisposable
    {
        [Inject] private IAdinCubeInitializedStream adinCubeInitializedStream;

        [Inject] private IBannerVisibilityStream bannerVisibilityStream;

        #region Private values

        /// <summary>
        /// Owns the subscription made in Initialize; Dispose ends it.
        /// </summary>
        private readonly CompositeDisposable disposable = new CompositeDisposable();

        #endregion

        public void Initialize()
        {
            // Nothing listens to visibility until the initialized stream emits; each further
            // initialized signal resubscribes and Switch drops the previous subscription, so every
            // visibility value after that reaches ShowOrHide once.
            adinCubeInitializedStream
                .Select<Unit, IObservable<bool>>(_ => bannerVisibilityStream)
                .Switch()
                .Do(ShowOrHide)
                .Subscribe()
                .AddTo(disposable);
        }

        /// <summary>
        /// Passes every value through, repeats included: true calls Banner.Show, false calls
        /// Banner.Hide.
        /// </summary>
        private static void ShowOrHide(bool visible)
        {
            if (visible)
            {
                AdinCube.Banner.Show();
            }
            else
            {
                AdinCube.Banner.Hide();
            }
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
