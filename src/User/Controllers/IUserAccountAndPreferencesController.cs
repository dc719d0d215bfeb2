/*
 * Publishes the user's account and preferences (music, sound effects, vibrations and GDPR consent)
 * both as reactive properties and as observables of each value type. Because one object implements
 * IObservable for five types, a subscriber picks a stream by its element type, for example by
 * casting to IObservable<MusicEnabled>.
 */
using User.Models;
using UniRx;

namespace User.Controllers
{
    public interface IUserAccountAndPreferencesController : IObservable<UserAccount>,
        IObservable<MusicEnabled>,
        IObservable<SoundEffectsEnabled>, 
        IObservable<VibrationsEnabled>, 
        IObservable<GdprConsentType>
    {
        IReactiveProperty<UserAccount> UserAccount { get; }
        IReactiveProperty<MusicEnabled> MusicEnabled { get; }
         IReactiveProperty<SoundEffectsEnabled> SoundEffectsEnabled { get; }
        IReactiveProperty<VibrationsEnabled> VibrationsEnabled { get; }
        IReactiveProperty<GdprConsentType> GdprConsentType { get; }
    }
}
