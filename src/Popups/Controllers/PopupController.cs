/*
 * Moves one popup with custom info of type T through a Closed, Opening, Opened, Closing, Closed
 * cycle and publishes each step as an immutable PopupState in a reactive property that subscribers
 * observe. A show request sets the animator's show trigger and moves to Opening, but only while
 * the game is in a ready state and the popup is Closed. A hide request, or the game entering an
 * exit state, sets the hide trigger and moves to Closing, but only from Opened. The animator's
 * shown and hidden entry events finish each transition. Every change replaces the whole state and
 * copies the fields it does not change.
 */
using Popups.Entities;
using Transitions.Streams;
using Common.Zenject;
using PELNOVAN.GeneratedEventDispatcher.ShowHideAC;
using PELNOVAN.GeneratedParameterManipulation.ShowHideAC;
using UniRx;
using UnityEngine;
using Zenject;
using Transitions.Services;

namespace Popups.Controllers
{
    public class PopupController<T> : AbstractController, IObservable<PopupState<T>>, IPopupController<T>
    {
        [Inject] private IObservable<WantToShowPopup<T>> wantToShowPopupStream;
        [Inject] private IObservable<WantToHidePopup> wantToHidePopupStream;
        [Inject] private ICurrentGameStateStream currentGameStateStream;
        [Inject] private ICurrentGameStateProperty currentGameStateProperty;
        [Inject(Id = "Popup/AnimationRoot")] private ShowHideACDispatcher popupShowHideACDispatcher;
        [Inject(Id = "Popup/AnimationRoot")] private ShowHideACReceiver popupShowHideACReceiver;

        /// <summary>
        /// Starts as Closed with origin Loading, default custom info and PopupType.None, so the
        /// first show request is accepted once the game state is ready.
        /// </summary>
        private readonly IReactiveProperty<PopupState<T>> currentPopupState =
            new ReactiveProperty<PopupState<T>>(new PopupState<T>(PopupClosingReason.NotClosedByUser,
                PopupTransitionState.Closed, Transitions.Models.GameState.Loading,
                PopupButton.Close | PopupButton.Ok, default(T), PopupType.None));

        public IReactiveProperty<PopupState<T>> CurrentPopupState
        {
            get { return currentPopupState; }
        }

        protected override void InitializeController()
        {
            // Entering an exit game state is turned into a NotClosedByUser hide, so a popup that
            // is still open closes when the screen transitions away; only the intent's Reason is
            // used.
            wantToHidePopupStream.Merge(currentGameStateStream
                .Where(GameStateHelper.IsExitState)
                .Select(_ => WantToHidePopup.NotClosedByUserAny))
                .Subscribe(intent =>
                {
                    // A hide that arrives while Opening, Closing or Closed is dropped rather than
                    // queued, with a warning only in debug builds.
                    if (currentPopupState.Value.TransitionState == PopupTransitionState.Opened)
                    {
                        // The hide trigger is set before the Closing state is published; the
                        // hidden-entry handler below finishes the close.
                        popupShowHideACReceiver.HideSet();
                        currentPopupState.Value =
                            new PopupState<T>(intent.Reason, PopupTransitionState.Closing,
                                currentPopupState.Value.OriginMenu, currentPopupState.Value.PopupButtons,
                                currentPopupState.Value.CustomInfo, currentPopupState.Value.PopupType);
                    }
                    else if (Debug.isDebugBuild)
                    {
                        Debug.LogWarning("Danger ! Trying to hide Popup while it is not opened !");
                    }
                }).AddTo(Disposable);

            // Select returning Unit with an empty Subscribe just runs this block once per show
            // request.
            wantToShowPopupStream.Select(intent =>
            {
                // Show requests during enter or exit transitions are discarded, not deferred.
                if (!GameStateHelper.IsReadyState(currentGameStateProperty.CurrentGameState.Value))
                {
                    if (Debug.isDebugBuild)
                    {
                        Debug.LogWarning("Danger ! Trying to open Popup while in menu transition !");
                    }

                    return Unit.Default;
                }

                // A show while Opening, Opened or Closing is ignored without a warning; OriginMenu
                // records the game state at the moment of opening.
                if (currentPopupState.Value.TransitionState == PopupTransitionState.Closed)
                {
                    popupShowHideACReceiver.ShowSet();
                    currentPopupState.Value = new PopupState<T>(PopupClosingReason.NotClosedByUser,
                        PopupTransitionState.Opening, currentGameStateProperty.CurrentGameState.Value,
                        intent.PopupButtons, intent.CustomInfo, intent.PopupType);
                }

                return Unit.Default;
            }).Subscribe().AddTo(Disposable);

            // The animator reaching its hidden state finishes Closing; reaching it in any other
            // state leaves the popup state untouched.
            popupShowHideACDispatcher.BaseLayerHiddenEnterSubject.Subscribe(_ =>
            {
                if (currentPopupState.Value.TransitionState != PopupTransitionState.Closing)
                {
                    if (Debug.isDebugBuild)
                    {
                        Debug.LogWarning("Danger ! Animator in hidden state while Popup was not in closing state !");
                    }

                    return;
                }

                // Closed is published first with the real closing reason so observers can act on
                // Accept, Decline or Close, then republished with NotClosedByUser so no stale
                // reason carries over to the next opening.
                currentPopupState.Value = new PopupState<T>(currentPopupState.Value.ClosingReason,
                    PopupTransitionState.Closed, currentPopupState.Value.OriginMenu, currentPopupState.Value.PopupButtons,
                    currentPopupState.Value.CustomInfo, currentPopupState.Value.PopupType);

                currentPopupState.Value = new PopupState<T>(PopupClosingReason.NotClosedByUser,
                    PopupTransitionState.Closed, currentPopupState.Value.OriginMenu, currentPopupState.Value.PopupButtons,
                    currentPopupState.Value.CustomInfo, currentPopupState.Value.PopupType);
            }).AddTo(Disposable);

            // The animator reaching its shown state finishes Opening, keeping the closing reason
            // and the other fields.
            popupShowHideACDispatcher.BaseLayerShownEnterSubject.Subscribe(_ =>
            {
                if (currentPopupState.Value.TransitionState != PopupTransitionState.Opening)
                {
                    if (Debug.isDebugBuild)
                        Debug.LogWarning("Danger ! Animator in Shown State while popup was not in Opening state !");

                    return;
                }

                currentPopupState.Value = new PopupState<T>(currentPopupState.Value.ClosingReason,
                    PopupTransitionState.Opened, currentPopupState.Value.OriginMenu,
                    currentPopupState.Value.PopupButtons, currentPopupState.Value.CustomInfo,
                    currentPopupState.Value.PopupType);
            }).AddTo(Disposable);
        }

        /// <summary>
        /// Forwards to the reactive property, which hands a new subscriber the current state before
        /// any later changes.
        /// </summary>
        public System.IDisposable Subscribe(IObserver<PopupState<T>> observer)
        {
            return currentPopupState.Subscribe(observer);
        }
    }
}
