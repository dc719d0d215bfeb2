/*
 * Holds the callback flags and the cached GetDispatcher lookup for the show state. Because it
 * overrides no state callback, entering the show state raises no subject.
 */
using UnityEngine;


namespace PELNOVAN.GeneratedEventDispatcher.ShowHideAC.BaseLayer
{
	public class BaseLayerShowSB : StateMachineBehaviour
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

			// GetComponent is called on the Animator, so the dispatcher must sit on the same
			// GameObject as the Animator.
			this.dispatcher = animator.GetComponent<ShowHideACDispatcher>();
			return dispatcher;
		}
	}
}
