/*
 * Immutable snapshot of one popup: why it closed, its transition step, the game state it opened
 * from, its buttons, its type and a caller-supplied payload; controllers build a new one for every
 * change rather than editing it.
 */
using Transitions.Models;

namespace Popups.Entities
{
    public struct PopupState<T>
    {
        public readonly PopupClosingReason ClosingReason;
        public readonly PopupTransitionState TransitionState;
        public readonly GameState OriginMenu;
        public readonly PopupButton PopupButtons;
        public readonly PopupType PopupType;

        /// <summary>
        /// Carries the T payload from the show request unchanged through every state of that
        /// opening.
        /// </summary>
        public readonly T CustomInfo;

        public PopupState(PopupClosingReason closingReason, PopupTransitionState transitionState,
            GameState originMenu, PopupButton popupButtons, T customInfo, PopupType popupType)
        {
            ClosingReason = closingReason;
            TransitionState = transitionState;
            OriginMenu = originMenu;
            CustomInfo = customInfo;
            PopupType = popupType;
            PopupButtons = popupButtons;
        }
    }
}
