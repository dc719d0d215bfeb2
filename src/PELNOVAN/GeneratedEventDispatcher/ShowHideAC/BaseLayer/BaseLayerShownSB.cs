/*
 * On state enter, pushes a Unit into the ShowHideACDispatcher's Shown subject. Subscribers learn
 * that the show animation has reached its resting state. The dispatcher is found once through the
 * Animator's GameObject and then cached.
 */
using UnityEngine;


namespace PELNOVAN.GeneratedEventDispatcher.ShowHideAC.BaseLayer
{
	public class BaseLayerShownSB : StateMachineBehaviour
	{
		[SerializeField] private bool enter = true;
		[SerializeField] private bool update;
		[SerializeField] private bool exit = true;
		[SerializeField] private bool move;
		[SerializeField] private bool ik;

		private ShowHideACDispatcher dispatcher;

		public ShowHideACDispatcher GetDispatcher(Animator animator)
		{
			if (this.dispatcher != null) { return dispatcher; }

			this.dispatcher = animator.GetComponent<ShowHideACDispatcher>();
			return dispatcher;
		}


		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Nothing is emitted unless enter is set, which it is by default, and a dispatcher is
			// found. Both checks fail without an error.
			if (enter){ var currentDispatcher = GetDispatcher(animator);
				if (currentDispatcher != null) { currentDispatcher.BaseLayerShownEnterSubject.OnNext(new UniRx.Unit()); }
			}
		}
	}
}
