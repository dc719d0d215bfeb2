/*
 * Keeps one shared flag saying whether a popup is showing, built from the state streams of nine
 * popup types. At initialization each stream is mapped to true for any transition state other than
 * Closed and false for Closed, and the nine results are merged into one sequence. The flag takes
 * the value of whichever stream emitted most recently, so a Closed from one popup sets it false
 * even if another popup reported an open state earlier. Other classes, such as the hide stream's
 * Escape handling, read it through AnyPopupOpen.
 */
using System;
using Common.Zenject;
using ElveMex.Scripts.Popup.Models;
using Popups.Controllers;
using Popups.Entities;
using UniRx;
using Zenject;

namespace ElveMex.Scripts.Popup.Controllers
{
  public class PopupOpenController : AbstractController, IPopupOpenController
  {
    /// <summary>
    /// Starts false, so the flag reads closed until the first popup state arrives.
    /// </summary>
    private readonly IReactiveProperty<bool> anyPopupOpen = new ReactiveProperty<bool>(false);

    [Inject]
    private IObservable<PopupState<HintRewardedPopup>> hintRewardedPopupStream;

    [Inject]
    private IObservable<PopupState<HintRewardedConfirmationPopup>> hintRewardedConfirmationPopupStream;

    [Inject]
    private IObservable<PopupState<HintRewardedErrorPopup>> hintRewardedErrorPopupStream;

    [Inject]
    private IObservable<PopupState<HintRewardedSkippedPopup>> hintRewardedSkippedPopupStream;

    [Inject]
    private IObservable<PopupState<ExitApplicationPopup>> exitApplicationPopupStream;

    [Inject]
    private IObservable<PopupState<OptionPopupContent>> splashOptionPopupStream;

    [Inject]
    private IObservable<PopupState<PrivacyPolicyPopup>> privacyPolicyPopupPopupStream;

    [Inject]
    private IObservable<PopupState<GdprContentPopup>> gdprPopupPopupStream;

    [Inject]
    private IObservable<PopupState<PausePopupContent>> pausePopupPopupStream;

    public IReactiveProperty<bool> AnyPopupOpen => anyPopupOpen;

    /// <summary>
    /// The subscription is added to the base class's Disposable, so updates stop when that is
    /// disposed.
    /// </summary>
    protected override void InitializeController()
    {
      Observable.Merge(
          hintRewardedPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          hintRewardedConfirmationPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          hintRewardedErrorPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          hintRewardedSkippedPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          exitApplicationPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          splashOptionPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          privacyPolicyPopupPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          gdprPopupPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed),
          pausePopupPopupStream.Select(state => state.TransitionState != PopupTransitionState.Closed))
        .DistinctUntilChanged()
        .Subscribe(open => { anyPopupOpen.Value = open; })
        .AddTo(Disposable);
    }
  }
}
