/*
 * Exposes reactive event streams for the end-of-level animator, one group per animator state. Each
 * group holds five UniRx subjects named after the five StateMachineBehaviour callbacks: Enter,
 * Update, Exit, Move and IK. The ShowHideAC behaviours follow the same pattern for their Enter
 * subjects: a behaviour finds this component on the Animator's GameObject and calls OnNext, and
 * every current subscriber then runs synchronously. The fields are public and readonly, so any
 * code can subscribe or push a value, but no code can swap a subject out. A Subject keeps no
 * history, so code that subscribes after a state was entered misses that emission.
 */
using UnityEngine;
using UniRx;


namespace PELNOVAN.GeneratedEventDispatcher.GameAnimator
{
	public class GameAnimatorDispatcher : MonoBehaviour
	{
		/// <summary>
		/// Unit carries no data, so each emission only marks the moment. Subscribers must look at
		/// the Animator or game state themselves if they need more context.
		/// </summary>
		[Header("BaseLayerLose")]
		public readonly Subject<Unit> BaseLayerLoseEnterSubject = new Subject<Unit>();
		/// <summary>
		/// Unity calls OnStateUpdate on every frame while a state is active. A subject raised from
		/// there would emit many times per visit, so subscribers should not treat each emission as
		/// a new event.
		/// </summary>
		public readonly Subject<Unit> BaseLayerLoseUpdateSubject = new Subject<Unit>();
		/// <summary>
		/// Unity calls OnStateExit once, when the state machine leaves the state. If a transition
		/// blends out, this comes after the Enter of the next state, so exit handlers should not
		/// assume they run before the next state's enter handlers.
		/// </summary>
		public readonly Subject<Unit> BaseLayerLoseExitSubject = new Subject<Unit>();
		/// <summary>
		/// Unity calls OnStateMove right after OnAnimatorMove, in the root motion step, and not in
		/// the normal update.
		/// </summary>
		public readonly Subject<Unit> BaseLayerLoseMoveSubject = new Subject<Unit>();
		/// <summary>
		/// Unity calls OnStateIK only on layers that have the IK pass turned on in the controller.
		/// With that pass off, this subject would never be raised from the callback.
		/// </summary>
		public readonly Subject<Unit> BaseLayerLoseIKSubject = new Subject<Unit>();

		/// <summary>
		/// The StartGroup states and the plain EndGameHidden group further down each have their own
		/// subjects. Subscribers can tell the hidden state used at start apart from the one reached
		/// after a panel hides.
		/// </summary>
		[Header("BaseLayerEndGameHiddenStart")]
		public readonly Subject<Unit> BaseLayerEndGameHiddenStartEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenStartUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenStartExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenStartMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenStartIKSubject = new Subject<Unit>();

		/// <summary>
		/// The win outcomes come as separate states, one for each star count plus a perfect one.
		/// Code that reacts to any win must subscribe to each group, because no shared win subject
		/// exists.
		/// </summary>
		[Header("BaseLayerWin1Star")]
		public readonly Subject<Unit> BaseLayerWin1StarEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarIKSubject = new Subject<Unit>();

		/// <summary>
		/// This group follows the same five-subject layout as Win1Star. Only the state it reports
		/// differs.
		/// </summary>
		[Header("BaseLayerWin2Stars")]
		public readonly Subject<Unit> BaseLayerWin2StarsEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsIKSubject = new Subject<Unit>();

		/// <summary>
		/// Same five-subject layout; it is kept apart so a subscriber can play effects for this
		/// outcome alone.
		/// </summary>
		[Header("BaseLayerWin3Stars")]
		public readonly Subject<Unit> BaseLayerWin3StarsEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsIKSubject = new Subject<Unit>();

		/// <summary>
		/// The perfect result has its own group, separate from the star counts, so it does not emit
		/// through the three-star subjects.
		/// </summary>
		[Header("BaseLayerWinPerfect")]
		public readonly Subject<Unit> BaseLayerWinPerfectEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectIKSubject = new Subject<Unit>();

		/// <summary>
		/// The Hide groups track the panel's exit animation for each outcome. The start of a hide
		/// and the end of the matching outcome state can both be observed here.
		/// </summary>
		[Header("BaseLayerHideLose")]
		public readonly Subject<Unit> BaseLayerHideLoseEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideLoseUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideLoseExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideLoseMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideLoseIKSubject = new Subject<Unit>();

		/// <summary>
		/// This group tracks the hide state paired with Win1Star and follows the same layout as the
		/// other Hide groups.
		/// </summary>
		[Header("BaseLayerHideWin1Star")]
		public readonly Subject<Unit> BaseLayerHideWin1StarEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin1StarUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin1StarExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin1StarMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin1StarIKSubject = new Subject<Unit>();

		/// <summary>
		/// This group tracks the hide state paired with Win2Stars.
		/// </summary>
		[Header("BaseLayerHideWin2Stars")]
		public readonly Subject<Unit> BaseLayerHideWin2StarsEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin2StarsUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin2StarsExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin2StarsMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin2StarsIKSubject = new Subject<Unit>();

		/// <summary>
		/// This group tracks the hide state paired with Win3Stars.
		/// </summary>
		[Header("BaseLayerHideWin3Stars")]
		public readonly Subject<Unit> BaseLayerHideWin3StarsEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin3StarsUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin3StarsExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin3StarsMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWin3StarsIKSubject = new Subject<Unit>();

		/// <summary>
		/// This group tracks the hide state paired with WinPerfect.
		/// </summary>
		[Header("BaseLayerHideWinPerfect")]
		public readonly Subject<Unit> BaseLayerHideWinPerfectEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWinPerfectUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWinPerfectExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWinPerfectMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerHideWinPerfectIKSubject = new Subject<Unit>();

		/// <summary>
		/// Subscribe to Enter here to act once a panel has finished hiding, for example to start
		/// the next load.
		/// </summary>
		[Header("BaseLayerEndGameHidden")]
		public readonly Subject<Unit> BaseLayerEndGameHiddenEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerEndGameHiddenIKSubject = new Subject<Unit>();

		/// <summary>
		/// The LoadLevel state has its own subjects, so level setup can be timed to the animator
		/// and not to a separate timer.
		/// </summary>
		[Header("BaseLayerLoadLevel")]
		public readonly Subject<Unit> BaseLayerLoadLevelEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoadLevelUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoadLevelExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoadLevelMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoadLevelIKSubject = new Subject<Unit>();

		/// <summary>
		/// LevelShown Enter marks the moment the level reveal is reached. This is a natural point
		/// to enable input.
		/// </summary>
		[Header("BaseLayerLevelShown")]
		public readonly Subject<Unit> BaseLayerLevelShownEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLevelShownUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLevelShownExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLevelShownMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLevelShownIKSubject = new Subject<Unit>();

		/// <summary>
		/// The Shown groups mark the point where each outcome panel has settled after its show
		/// state. Subscribing to Enter here fires after the show animation and not at its start.
		/// </summary>
		[Header("BaseLayerLoseShown")]
		public readonly Subject<Unit> BaseLayerLoseShownEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoseShownUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoseShownExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoseShownMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerLoseShownIKSubject = new Subject<Unit>();

		/// <summary>
		/// Shown state for Win1Star; same layout as the other Shown groups.
		/// </summary>
		[Header("BaseLayerWin1StarShown")]
		public readonly Subject<Unit> BaseLayerWin1StarShownEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarShownUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarShownExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarShownMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin1StarShownIKSubject = new Subject<Unit>();

		/// <summary>
		/// Shown state for Win2Stars; same layout as the other Shown groups.
		/// </summary>
		[Header("BaseLayerWin2StarsShown")]
		public readonly Subject<Unit> BaseLayerWin2StarsShownEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsShownUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsShownExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsShownMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin2StarsShownIKSubject = new Subject<Unit>();

		/// <summary>
		/// Shown state for Win3Stars; same layout as the other Shown groups.
		/// </summary>
		[Header("BaseLayerWin3StarsShown")]
		public readonly Subject<Unit> BaseLayerWin3StarsShownEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsShownUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsShownExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsShownMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWin3StarsShownIKSubject = new Subject<Unit>();

		/// <summary>
		/// Shown state for WinPerfect; same layout as the other Shown groups.
		/// </summary>
		[Header("BaseLayerWinPerfectShown")]
		public readonly Subject<Unit> BaseLayerWinPerfectShownEnterSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectShownUpdateSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectShownExitSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectShownMoveSubject = new Subject<Unit>();
		public readonly Subject<Unit> BaseLayerWinPerfectShownIKSubject = new Subject<Unit>();
	}
}
