/*
 * Configures the AdinCube SDK from injected key and consent streams, then reports through an
 * observable that this setup has happened. Each value on the want-to-initialize stream starts a
 * fresh combination of the Android key, iOS key and consent streams, and Switch drops the previous
 * combination, so only the latest request drives SDK calls. Once both keys and a consent action
 * have arrived, it applies consent, starts re-initialising interstitials on connectivity changes
 * or after interstitial errors, and pushes true into a behavior subject. Both Subscribe overloads
 * read that subject, so late subscribers still receive the stored true at once.
 */
using System;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.Interstitial;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts.ToImplement;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using PluginsAdditions.AdinCubeAdditions.Signals;
using UniRx;
using UnityEngine;
using Zenject;

namespace PluginsAdditions.AdinCubeAdditions.Rx.Controllers
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class AdInCubeInitialisationController : IInitializable, IDisposable, IAdinCubeInitializedStream, IObservable<AdinCubeInitializedInfo>
    {
        [Inject] private IAdinCubeiOSKeyStream adinCubeiOsKeyStream;

        [Inject] private IAdinCubeAndroidKeyStream adinCubeAndroidKeyStream;

        [Inject] private IAdinCubeUserConsentActionStream adinCubeUserConsentActionStream;

        /// <summary>
        /// Only the arrival of a value matters here; each one restarts the whole key and consent
        /// combination and its content is ignored.
        /// </summary>
        [Inject] private IObservable<WantToInitializeAdinCubeInfo> adInCubeWantToInitializeStream;

        [Inject] private IAdinCubeInterstitialErrorStream adinCubeInterstitialErrorStream;


        #region Private values

        /// <summary>
        /// Owns the outer pipeline subscription and the serial disposable below, so disposing it
        /// tears both down.
        /// </summary>
        private readonly CompositeDisposable disposable = new CompositeDisposable();
        /// <summary>
        /// Holds the live interstitial-init subscription; assigning a new one disposes the old, so
        /// repeated key or consent values never stack reachability polls.
        /// </summary>
        private readonly SerialDisposable interstitialInitDisposable = new SerialDisposable();
        /// <summary>
        /// Starts false so the Where filters in both Subscribe overloads emit nothing until setup
        /// has run; no code sets it back to false.
        /// </summary>
        private readonly BehaviorSubject<bool> adInCubeInitializedSubject = new BehaviorSubject<bool>(false);

        #endregion

        public void Initialize()
        {
            // Added to the composite so Dispose also ends whichever interstitial subscription is
            // current.
            interstitialInitDisposable.AddTo(disposable);
            adInCubeWantToInitializeStream
                .Select(
                    __ => Observable.CombineLatest(
                            Observable.CombineLatest(
                                    adinCubeAndroidKeyStream,
                                    adinCubeiOsKeyStream,
                                    (androidKey, iosKey) =>
                                    {
                                        // Runs each time either key stream emits, once both have
                                        // emitted; a new Android key alone re-applies both keys.
                                        AdinCube.SetAndroidAppKey(androidKey);
                                        AdinCube.SetIOSAppKey(iosKey);
                                        return Unit.Default;
                                    }),
                            adinCubeUserConsentActionStream,
                            (_, consentAction) =>
                            {
                                // Runs whenever keys or consent change after both have emitted, so
                                // a key update also re-applies the last consent action.
                                switch (consentAction)
                                {
                                    case AdinCubeConsentAction.Accept:
                                        AdinCube.UserConsent.SetAccepted();
                                        break;
                                    case AdinCubeConsentAction.Decline:
                                        AdinCube.UserConsent.SetDeclined();
                                        break;
                                    case AdinCubeConsentAction.Ask:
                                        AdinCube.UserConsent.Ask();
                                        break;
                                    default:
                                        // An unknown value throws inside the selector, which ends
                                        // the pipeline with an error, so no later initialisation
                                        // happens.
                                        throw new Exception("AdinCubeConsentAction not recognised !");
                                }

                                // DistinctUntilChanged makes the per-frame check emit only the
                                // first state and each flip, e.g. offline to online yields one
                                // true; errors are delayed 2 seconds and mapped to true so Init is
                                // retried whatever the connectivity.
                                interstitialInitDisposable.Disposable = Observable
                                    .Merge(
                                        Observable
                                            .EveryUpdate()
                                            .Select(___ => Application.internetReachability !=
                                                           NetworkReachability.NotReachable)
                                            .DistinctUntilChanged(),
                                        adinCubeInterstitialErrorStream
                                            .Delay(TimeSpan.FromSeconds(2))
                                            .Select(___ => true)
                                    )
                                    .Subscribe(reachable =>
                                    {
                                        // A false from going offline is ignored; only reaching the
                                        // network or a delayed error triggers Init.
                                        if (reachable)
                                        {
                                            AdinCube.Interstitial.Init();
                                        }
                                    });

                                // Emitted on every pass, not just the first, so subscribers see a
                                // repeat signal after each key or consent change.
                                adInCubeInitializedSubject.OnNext(true);

                                return Unit.Default;
                            })
                )
                .Switch()
                .Subscribe()
                .AddTo(disposable);
        }

        public void Dispose()
        {
            if (disposable == null)
            {
                return;
            }

            // The pipeline is torn down before the subject, so the selector can no longer push
            // into a disposed subject.
            disposable.Dispose();
            adInCubeInitializedSubject.Dispose();
        }

        /// <summary>
        /// Emits Unit for each true the subject holds or receives; the initial false is filtered
        /// out.
        /// </summary>
        public IDisposable Subscribe(IObserver<Unit> observer) =>
            adInCubeInitializedSubject
                .Where(initialized => initialized == true)
                .AsUnitObservable()
                .Subscribe(observer);

        /// <summary>
        /// Same filter as above, but each signal becomes a new AdinCubeInitializedInfo.
        /// </summary>
        public IDisposable Subscribe(IObserver<AdinCubeInitializedInfo> observer) =>
            adInCubeInitializedSubject
                .Where(initialized => initialized == true)
                .Select(_ => new AdinCubeInitializedInfo())
                .Subscribe(observer);
    }
}
