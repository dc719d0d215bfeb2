/*
 * Holds the user id and the music, sound-effects, vibration and GDPR consent settings as reactive
 * properties. They are loaded from ObscuredPrefs when the object is constructed, and defaults are
 * written for any missing key. After InitializeController, toggle and consent-change requests
 * update the properties. Every change to any of the five properties, except the value loaded at
 * construction, is written back to ObscuredPrefs and saved at once. Consumers read the values
 * through the IReactiveProperty members or the typed Subscribe overloads.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Common.Zenject;
using MoreMountains.NiceVibrations;
using UniRx;
using User.Models;
using Zenject;

namespace User.Controllers
{
    public class UserAccountAndPreferencesController : AbstractController, IUserAccountAndPreferencesController
    {
        [Inject] private IObservable<WantToToggleMusic> wantToToggleMusic;
        [Inject] private IObservable<WantToToggleSoundEffects> wantToToggleSoundEffects;
        [Inject] private IObservable<WantToChangeConsentType> wantToChangeConsentType;
        /// <summary>
        /// Field initializers run when the container constructs the object, before
        /// InitializeController, so prefs are read and defaults saved at that point. The key
        /// constants used here are compile-time constants, so declaring them below does not matter.
        /// </summary>
        private readonly ReactiveProperty<UserAccount> userAccount = new ReactiveProperty<UserAccount>(GetOrCreateUserAccount());
        private readonly ReactiveProperty<MusicEnabled> musicEnabled = new ReactiveProperty<MusicEnabled>(new MusicEnabled(GetOrCreateEnabledProperty(MusicEnabledKey)));
        private readonly ReactiveProperty<SoundEffectsEnabled> soundEffectsEnabled = new ReactiveProperty<SoundEffectsEnabled>(new SoundEffectsEnabled(GetOrCreateEnabledProperty(SfxEnabledKey)));
        /// <summary>
        /// Vibrations default to on only when the device reports haptics support. Music and sound
        /// effects default to on. A default applies only while its key is absent.
        /// </summary>
        private readonly ReactiveProperty<VibrationsEnabled> vibrationsEnabled = new ReactiveProperty<VibrationsEnabled>(new VibrationsEnabled(GetOrCreateEnabledProperty(VibrationEnabledKey, defaultToggle: MMVibrationManager.HapticsSupported())));
        /// <summary>
        /// The stored int is cast directly to ConsentType. If the key is missing, 0 is stored and
        /// cast.
        /// </summary>
        private readonly ReactiveProperty<GdprConsentType> gdprConsentType = new ReactiveProperty<GdprConsentType> (new GdprConsentType((Ad.Entities.ConsentType)GetOrCreateIntProperty(GdprConsentKey))); 
        private const string UidKey = "uid";
        private const string MusicEnabledKey = "music_enabled";
        private const string SfxEnabledKey = "sfx_enabled";
        private const string VibrationEnabledKey = "vibrations_enabled";
        private const string GdprConsentKey = "gdpr_consent_type";
        
        public IReactiveProperty<UserAccount> UserAccount => userAccount;

        public IReactiveProperty<MusicEnabled> MusicEnabled => musicEnabled;

        public IReactiveProperty<SoundEffectsEnabled> SoundEffectsEnabled => soundEffectsEnabled;

        public IReactiveProperty<VibrationsEnabled> VibrationsEnabled => vibrationsEnabled;

        public IReactiveProperty<GdprConsentType> GdprConsentType => gdprConsentType;

        protected override void InitializeController()
        {
            // The request payload is ignored and each request flips the current value. Two
            // requests in a row restore the original setting, and both changes are saved.
            wantToToggleMusic.Subscribe(toggle =>
            {
                musicEnabled.Value = new MusicEnabled(!musicEnabled.Value.Enabled);
            }).AddTo(Disposable);

            wantToToggleSoundEffects.Subscribe(toggle =>
            {
                soundEffectsEnabled.Value = new SoundEffectsEnabled(!soundEffectsEnabled.Value.Enabled);
            }).AddTo(Disposable);

            // UniRx's ReactiveProperty does not notify when the new value equals the current one.
            // Requesting the consent already held therefore triggers no save.
            wantToChangeConsentType.Subscribe(consent =>
            {
                gdprConsentType.Value = new GdprConsentType(consent.ConsentType);
            }).AddTo(Disposable);

            // Skip(1) drops the current value that a ReactiveProperty sends on subscribe. Only
            // later changes are persisted, not the value just loaded.
            gdprConsentType.Skip(1).Subscribe(info =>
            {
                ObscuredPrefs.SetInt(GdprConsentKey, (int)info.ConsentType);
                ObscuredPrefs.Save();
            }).AddTo(Disposable);
            
            // Nothing in this class assigns userAccount after construction. This write happens
            // only if a holder of the exposed UserAccount property sets a new value.
            userAccount.Skip(1).Subscribe(info =>
            {
                ObscuredPrefs.SetString(UidKey, info.UserId);
                ObscuredPrefs.Save();
            }).AddTo(Disposable);
            
            musicEnabled.Skip(1).Subscribe(info =>
            {
                ObscuredPrefs.SetInt(MusicEnabledKey, info.Enabled ? 1 : 0);
                ObscuredPrefs.Save();
            }).AddTo(Disposable);

            soundEffectsEnabled.Skip(1).Subscribe(info =>
            {
                ObscuredPrefs.SetInt(SfxEnabledKey, info.Enabled ? 1 : 0);
                ObscuredPrefs.Save();
            }).AddTo(Disposable);

            vibrationsEnabled.Skip(1).Subscribe(info =>
            {
                ObscuredPrefs.SetInt(VibrationEnabledKey, info.Enabled ? 1 : 0);
                ObscuredPrefs.Save();
            }).AddTo(Disposable);

        }
        
        /// <summary>
        /// Returns true only when the stored int is exactly 1; a missing key is first filled with 1
        /// or 0 from defaultToggle and saved. Example: with no music_enabled key, 1 is stored and
        /// true is returned. A stored 2 would read as false.
        /// </summary>
        private static bool GetOrCreateEnabledProperty(string propertyName, bool defaultToggle = true)
        {
            if (!ObscuredPrefs.HasKey(propertyName))
            {
                ObscuredPrefs.SetInt(propertyName, defaultToggle ? 1 : 0);
                ObscuredPrefs.Save();
            }

            return ObscuredPrefs.GetInt(propertyName) == 1;
        }
        
        /// <summary>
        /// On the first run a new GUID string is stored and saved as the user id. Later runs find
        /// the key and return the same id.
        /// </summary>
        private static UserAccount GetOrCreateUserAccount()
        {
            if (!ObscuredPrefs.HasKey(UidKey))
            {
                ObscuredPrefs.SetString(UidKey, Guid.NewGuid().ToString());
                ObscuredPrefs.Save();
            }

            var userId = ObscuredPrefs.GetString(UidKey);
            return new UserAccount(userId);
        }
        
        /// <summary>
        /// Same get-or-create steps as the bool helper, but returns the raw stored int, with a
        /// default of 0.
        /// </summary>
        private static int GetOrCreateIntProperty(string propertyName, int defaultInt = 0)
        {
            if (!ObscuredPrefs.HasKey(propertyName))
            {
                ObscuredPrefs.SetInt(propertyName, defaultInt);
                ObscuredPrefs.Save();
            }

            return ObscuredPrefs.GetInt(propertyName);
        }

        /// <summary>
        /// Each overload forwards to the matching ReactiveProperty, which sends its current value
        /// on subscribe and then each change.
        /// </summary>
        public IDisposable Subscribe(IObserver<UserAccount> observer)
        {
            return userAccount.Subscribe(observer);
        }

        public IDisposable Subscribe(IObserver<MusicEnabled> observer)
        {
            return musicEnabled.Subscribe(observer);
        }

        public IDisposable Subscribe(IObserver<SoundEffectsEnabled> observer)
        {
            return soundEffectsEnabled.Subscribe(observer);
        }

        public IDisposable Subscribe(IObserver<VibrationsEnabled> observer)
        {
            return vibrationsEnabled.Subscribe(observer);
        }

        public IDisposable Subscribe(IObserver<GdprConsentType> observer)
        {
            return gdprConsentType.Subscribe(observer);
        }
    }
}
