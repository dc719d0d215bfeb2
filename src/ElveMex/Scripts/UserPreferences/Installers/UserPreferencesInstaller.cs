/*
 * Registers the streams for the music toggle, the sound effects toggle and the GDPR consent to
 * store, then the music, sound effects and privacy policy controllers. All of them go through the
 * container's BindStream and BindController helpers.
 */
using Common.Zenject;
using ElveMex.Scripts.UserPreferences.Controllers;
using ElveMex.Scripts.UserPreferences.Streams;

namespace ElveMex.Scripts.UserPreferences.Installers
{
  public class UserPreferencesInstaller : Zenject.Installer<UserPreferencesInstaller>
  {
    public override void InstallBindings()
    {
      this.Container.BindStream<WantToToggleMusicStream>();
      this.Container.BindStream<WantToToggleSoundEffectsStream>();
      this.Container.BindStream<GdprConsentTypeToStoreStream>();
      this.Container.BindController<MusicAudioSourceController>();
      this.Container.BindController<SoundEffectsAudioSourceController>();
      this.Container.BindController<PrivacyPolicyController>();
    }
  }
}
