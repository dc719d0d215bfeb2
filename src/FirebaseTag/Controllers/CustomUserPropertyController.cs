/*
 * Sets Firebase Analytics user properties and the user ID from app and user streams. On each
 * request to initialize Firebase it sets environment and stop_pub. Later it sets adjust_adid,
 * difficulty_max, the account's user ID and the GDPR consent as these values arrive. It is also
 * the stream that announces Firebase setup, emitting once per initialization request. Analytics
 * calls are skipped in the editor, but the announcement is still emitted.
 */
using Common.Adjust.Contracts;
using Common.Optional;
using Common.Zenject;
using Configuration.Models;
using Firebase.Analytics;
using PluginsAdditions.FirebaseAdditions.Signals;
using System;
using UniRx;
using UnityEngine;
using Zenject;
using User.Models;
using User.Streams;
using User.Controllers;
using Ad.Entities;

namespace FirebaseTag.Controllers
{
    public class CustomUserPropertyController<TLevelConfigData> : AbstractController, IObservable<FirebaseInitializedInfo>
    {
        [Inject]
        private IAdjustAdIdController adjustAdIdController;
        [Inject]
        private IObservable<WantToInitializeFirebaseInfo> wantToInitializeFirebaseStream;
        [Inject]
        private IUserAccountAndPreferencesController userAccountAndPreferencesController;
        [Inject]
        private IUserLastCompletedLevelStream<TLevelConfigData> lastCompletedLevelStream;
        /// <summary>
        /// A ReplaySubject with no buffer limit keeps every past emission, so a late subscriber
        /// still sees each initialization that has already happened.
        /// </summary>
        private readonly ReplaySubject<FirebaseInitializedInfo> subject = new ReplaySubject<FirebaseInitializedInfo>();

        protected override void InitializeController()
        {
            wantToInitializeFirebaseStream.Subscribe(info =>
            {
                if(!Application.isEditor)
                {
                    // environment is "stage" when the application identifier contains "stage", and
                    // "prod" otherwise.
                    FirebaseAnalytics.SetUserProperty("environment", Application.identifier.Contains("stage") ? "stage" : "prod");
                    FirebaseAnalytics.SetUserProperty("stop_pub", "None");
                }
                // This is emitted after the properties are set and also in the editor, so code
                // waiting on initialization proceeds there too.
                subject.OnNext(default(FirebaseInitializedInfo));
            }).AddTo(Disposable);

            // Null or empty ids are filtered out, so adjust_adid is set only once a non-empty id
            // is available.
            adjustAdIdController.AdjustAdid.Where(adid => !string.IsNullOrEmpty(adid)).Subscribe(adid =>
            {
                if(!Application.isEditor)
                {
                    FirebaseAnalytics.SetUserProperty("adjust_adid", adid);
                }
            }).AddTo(Disposable);

            lastCompletedLevelStream.Subscribe(level =>
            {
                // The last completed level comes wrapped; inside IfPresent, difficulty_max is set
                // to its LevelIndex as text.
                level.IfPresent(lvl =>
                {
                    if (!Application.isEditor)
                    {
                        FirebaseAnalytics.SetUserProperty("difficulty_max", lvl.LevelIndex.ToString());
                    }
                });
            }).AddTo(Disposable);

            userAccountAndPreferencesController.UserAccount.Subscribe(account => 
            {
                if(!Application.isEditor)
                {
                    FirebaseAnalytics.SetUserId(account.UserId); 
                }
            }).AddTo(Disposable);

            userAccountAndPreferencesController.GdprConsentType.Subscribe(gdprConsent =>
            {
                // A consent of None sets nothing, so the gdpr property stays unset until another
                // consent type is present.
                var consentType = userAccountAndPreferencesController.GdprConsentType.Value.ConsentType;
                if(consentType == ConsentType.None)
                {
                    return;
                }
                if(!Application.isEditor)
                {
                    FirebaseAnalytics.SetUserProperty("gdpr", consentType.GetStringValue());
                }
            }).AddTo(Disposable);
        }

        public IDisposable Subscribe(IObserver<FirebaseInitializedInfo> observer)
        {
            return subject.Subscribe(observer);
        }
    }
}
