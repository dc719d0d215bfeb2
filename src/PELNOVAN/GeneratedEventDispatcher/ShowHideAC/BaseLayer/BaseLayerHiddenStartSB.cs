/*
 * On state enter, pushes a Unit into the ShowHideACDispatcher's HiddenStart subject. Keeping it
 * apart from the plain Hidden state lets subscribers tell the first hidden state from later ones.
 */
using UnityEngine;


namespace PELNOVAN.GeneratedEventDispatcher.ShowHideAC.BaseLayer
{
	public class BaseLayerHiddenStartSB : StateMachineBehaviour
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
			// Unticking enter in the inspector stops the emission. If the Animator's GameObject
			// has no ShowHideACDispatcher, the event is dropped without an error.
			if (enter){ var currentDispatcher = GetDispatcher(animator);
				if (currentDispatcher != null) { currentDispatcher.BaseLayerHiddenStartEnterSubject.OnNext(new UniRx.Unit()); }
			}
		}
	}
}
