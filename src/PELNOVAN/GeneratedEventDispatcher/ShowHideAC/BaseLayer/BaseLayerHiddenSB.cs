/*
 * Raises the ShowHideACDispatcher's hidden-state enter subject each time the Animator enters the
 * state that carries this behaviour. The serialized flags switch each callback on or off. Enter is
 * the only callback implemented here.
 */
using UnityEngine;


namespace PELNOVAN.GeneratedEventDispatcher.ShowHideAC.BaseLayer
{
	public class BaseLayerHiddenSB : StateMachineBehaviour
	{
		[SerializeField] private bool enter = true;
		[SerializeField] private bool update;
		[SerializeField] private bool exit = true;
		[SerializeField] private bool move;
		[SerializeField] private bool ik;

		private ShowHideACDispatcher dispatcher;

		public ShowHideACDispatcher GetDispatcher(Animator animator)
		{
			// Only a non-null result is cached, so if the lookup finds nothing, it runs again on
			// the next call. If the cached dispatcher is later destroyed, Unity's null check fails
			// and it is looked up again.
			if (this.dispatcher != null) { return dispatcher; }

			this.dispatcher = animator.GetComponent<ShowHideACDispatcher>();
			return dispatcher;
		}


		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (enter){ var currentDispatcher = GetDispatcher(animator);
				if (currentDispatcher != null) { currentDispatcher.BaseLayerHiddenEnterSubject.OnNext(new UniRx.Unit()); }
			}
		}
	}
}
