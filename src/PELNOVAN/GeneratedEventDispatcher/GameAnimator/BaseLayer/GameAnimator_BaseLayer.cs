/*
 * Turns Unity's state callbacks for the base layer's end-of-game states into UniRx
 * notifications. Unity invokes each callback, and the callback first checks its own serialized
 * switch. It then finds the GameAnimatorDispatcher on the Animator's GameObject through a cached
 * lookup and pushes a data-free Unit into the matching subject. All ten classes share this shape
 * and differ only in which subjects they feed. The dispatcher is their only shared target, and
 * nothing is sent while it is absent.
 */
namespace PELNOVAN.GeneratedEventDispatcher.GameAnimator.BaseLayer {
	/// <summary>
	/// Feeds the BaseLayerWin1Star Enter, Update, Exit, Move and IK subjects, one hook per subject.
	/// </summary>
	public class BaseLayerWin1StarSB: UnityEngine.StateMachineBehaviour {
		/// <summary>
		/// One serialized switch per callback, set per state in the Inspector; values saved there
		/// override these initializers, which leave only enter and exit on, so a freshly added
		/// behaviour fires once on entry and once on exit and stays silent in between.
		/// </summary>
		[UnityEngine.SerializeField]  private bool enter = true;
		/// <summary>
		/// Gates a callback Unity runs on every frame the state is active, so enabling it sends one
		/// event per frame to every subscriber.
		/// </summary>
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		/// <summary>
		/// Unity raises OnStateIK only when the layer has its IK pass enabled, so this switch does
		/// nothing on a layer without one.
		/// </summary>
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		/// <summary>
		/// Cached lookup result; it stays null until a lookup succeeds, so while the component is
		/// missing, every enabled callback repeats the search.
		/// </summary>
		private GameAnimatorDispatcher dispatcher;
		/// <summary>
		/// Searches the Animator's GameObject only while the cache reports null and otherwise
		/// returns the stored reference without using the animator argument; for example, the first
		/// Enter call finds and stores the component, and the later Exit call reuses it.
		/// </summary>
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			// Unity's overloaded equality makes a destroyed component compare equal to null, so a
			// destroyed dispatcher triggers a fresh search rather than being reused.
			if(dispatcher == null){
				// GetComponent yields null when the GameObject has no GameAnimatorDispatcher; that
				// null is stored and returned, and callers must check it.
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		/// <summary>
		/// Runs when the Animator starts entering this state; gated by enter, which defaults to
		/// true.
		/// </summary>
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				// The local shadows the field but holds the same cached reference.
				var dispatcher = GetDispatcher(animator);
				// Skips the event instead of throwing when the Animator's GameObject carries no
				// dispatcher.
				if(dispatcher != null){
					// Unit.Default carries no data: stateInfo and layerIndex are dropped, so
					// subscribers learn only that this state was entered.
					dispatcher.BaseLayerWin1StarEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		/// <summary>
		/// Fires on each frame between entry and exit, but only while update is switched on.
		/// </summary>
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin1StarUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		/// <summary>
		/// On by default and paired with the enter event, so listeners can bracket the whole
		/// one-star animation between the two notifications.
		/// </summary>
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin1StarExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		/// <summary>
		/// Off by default; when enabled it fires on Unity's per-frame root-motion callback for this
		/// state.
		/// </summary>
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin1StarMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		/// <summary>
		/// Fires only when both ik is on and the layer runs an IK pass.
		/// </summary>
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin1StarIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Same pattern for the one-star shown state; its switches are serialized separately from
	/// BaseLayerWin1StarSB's, so enabling a hook on one state leaves the other unchanged.
	/// </summary>
	public class BaseLayerWin1StarShownSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		/// <summary>
		/// Each class keeps its own cache, so this behaviour performs its own first search even
		/// when another win state on the same Animator already found the dispatcher.
		/// </summary>
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// When the one-star state transitions into this one, Unity raises this Enter
					// at the start of the blend, before the previous state's Exit, so subscribers
					// cannot assume an Exit-then-Enter order.
					dispatcher.BaseLayerWin1StarShownEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Sends one notification per frame for as long as the shown state stays active
					// and update is on.
					dispatcher.BaseLayerWin1StarShownUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Exit is on by default, so listeners learn when the Animator leaves the shown
					// state even if no later win state follows.
					dispatcher.BaseLayerWin1StarShownExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin1StarShownMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin1StarShownIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Two-star win state; it feeds the BaseLayerWin2Stars subjects and otherwise matches the
	/// one-star behaviour.
	/// </summary>
	public class BaseLayerWin2StarsSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Notifies subscribers to BaseLayerWin2StarsEnterSubject; those subscribed to
					// other win states' subjects hear nothing from this state.
					dispatcher.BaseLayerWin2StarsEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Per-frame notification; the default switch keeps it off.
					dispatcher.BaseLayerWin2StarsUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Leaving the two-star state raises this Exit after any following state's
					// Enter has already fired.
					dispatcher.BaseLayerWin2StarsExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin2StarsMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin2StarsIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Two-star shown state; it writes only to the BaseLayerWin2StarsShown subjects.
	/// </summary>
	public class BaseLayerWin2StarsShownSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// If the dispatcher is missing here, the entry is lost; a later callback that
					// does find the component does not replay it.
					dispatcher.BaseLayerWin2StarsShownEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin2StarsShownUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Paired with the enter notification above; both depend on the same cached
					// dispatcher.
					dispatcher.BaseLayerWin2StarsShownExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin2StarsShownMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin2StarsShownIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Three-star win state; it feeds the BaseLayerWin3Stars subjects.
	/// </summary>
	public class BaseLayerWin3StarsSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Entering the three-star state notifies subscribers synchronously inside
					// Unity's state callback, so handlers run during the Animator's update.
					dispatcher.BaseLayerWin3StarsEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin3StarsUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin3StarsExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Moves are reported only for this state's frames; other win states report
					// their own moves through their own subjects.
					dispatcher.BaseLayerWin3StarsMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin3StarsIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Three-star shown state; it feeds the BaseLayerWin3StarsShown subjects.
	/// </summary>
	public class BaseLayerWin3StarsShownSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Subscribers react here once the three-star animation has moved to its shown
					// state, separately from the three-star Enter event.
					dispatcher.BaseLayerWin3StarsShownEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin3StarsShownUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Exit events from this state and from BaseLayerWin3StarsSB go to different
					// subjects, so a listener needs to subscribe to each one it cares about.
					dispatcher.BaseLayerWin3StarsShownExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin3StarsShownMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWin3StarsShownIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Perfect win state; it feeds the BaseLayerWinPerfect subjects with the same gating and
	/// lookup.
	/// </summary>
	public class BaseLayerWinPerfectSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Subscribers of BaseLayerWinPerfectEnterSubject receive exactly one Unit per
					// entry while enter is on.
					dispatcher.BaseLayerWinPerfectEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWinPerfectUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Fires at most once per visit to the state, and only when exit remains
					// enabled.
					dispatcher.BaseLayerWinPerfectExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWinPerfectMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWinPerfectIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Perfect shown state and the last of the win-state behaviours; it feeds the
	/// BaseLayerWinPerfectShown subjects.
	/// </summary>
	public class BaseLayerWinPerfectShownSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// The same null check guards every hook, so a scene without the dispatcher
					// plays the animation silently.
					dispatcher.BaseLayerWinPerfectShownEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWinPerfectShownUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// The last notification of the perfect sequence that is on by default; any
					// later events need the update, move or ik switches.
					dispatcher.BaseLayerWinPerfectShownExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerWinPerfectShownMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					// Fires only when both ik is on and the layer's IK pass is enabled.
					dispatcher.BaseLayerWinPerfectShownIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// Lose shown state; it feeds the BaseLayerLoseShown subjects.
	/// </summary>
	public class BaseLayerLoseShownSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerLoseShownEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerLoseShownUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerLoseShownExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerLoseShownMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerLoseShownIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
	/// <summary>
	/// End-game hidden state, reached once the result panel has hidden; it feeds the
	/// BaseLayerEndGameHidden subjects.
	/// </summary>
	public class BaseLayerEndGameHiddenSB: UnityEngine.StateMachineBehaviour {
		[UnityEngine.SerializeField]  private bool enter = true;
		[UnityEngine.SerializeField]  private bool update;
		[UnityEngine.SerializeField]  private bool move;
		[UnityEngine.SerializeField]  private bool ik;
		[UnityEngine.SerializeField]  private bool exit = true;
		private GameAnimatorDispatcher dispatcher;
		public GameAnimatorDispatcher GetDispatcher(UnityEngine.Animator animator){
			if(dispatcher == null){
				dispatcher = animator.GetComponent<GameAnimatorDispatcher>();
			}
			return dispatcher;
		}
		override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(enter){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerEndGameHiddenEnterSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateUpdate(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(update){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerEndGameHiddenUpdateSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(exit){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerEndGameHiddenExitSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateMove(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(move){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerEndGameHiddenMoveSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
		override public void OnStateIK(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ik){
				var dispatcher = GetDispatcher(animator);
				if(dispatcher != null){
					dispatcher.BaseLayerEndGameHiddenIKSubject.OnNext(UniRx.Unit.Default);
				}
			}
		}
	}
}
