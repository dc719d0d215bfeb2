/*
 * Turns the user's GDPR consent choice into an accept or decline action for the ad SDK. Each new
 * consent value from the preferences controller is mapped again, and the replay-last base gives
 * late subscribers the most recent action.
 */
using System;
using Ad.Entities;
using Common.Reactive;
using PluginsAdditions.AdinCubeAdditions.Rx.Contracts;
using PluginsAdditions.AdinCubeAdditions.Rx.Entities;
using UniRx;
using User.Controllers;
using User.Models;
using Zenject;

namespace ElveMex.Scripts.Ad.Streams
{
    public class AdinCubeUserConsentActionStream : AbstractReplayLastStream<AdinCubeConsentAction>, 
                                                   IAdinCubeUserConsentActionStream
    {
        [Inject] private IUserAccountAndPreferencesController    userAccountAndPreferencesController;
        
        protected override IObservable<AdinCubeConsentAction> Describe()
        {
            return userAccountAndPreferencesController.GdprConsentType.Select(gdprConsentType =>
            {
                // Yes and Close both count as acceptance, so dismissing the prompt grants consent.
                // Every other ConsentType maps to Decline.
                switch (gdprConsentType.ConsentType)
                {
                    case ConsentType.Yes:
                    case ConsentType.Close:
                        return AdinCubeConsentAction.Accept;
                    default: return AdinCubeConsentAction.Decline;
                }
            });
        }
    }
}
