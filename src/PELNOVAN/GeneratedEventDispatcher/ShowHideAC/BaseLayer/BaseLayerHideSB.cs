/*
 * Holds the same serialized callback flags and cached dispatcher lookup as the other ShowHideAC
 * behaviours. It overrides no state callback, so it pushes nothing to any subject.
 */
using UnityEngine;


namespace PELNOVAN.GeneratedEventDispatcher.ShowHideAC.BaseLayer
{
	public class BaseLayerHideSB : StateMachineBehaviour
	{
		[SerializeField] private bool enter = true;
		[SerializeField] private bool update;
		[SerializeField] private bool exit = true;
		[SerializeField] private bool move;
		[SerializeField] private bool ik;

		private ShowHideACDispatcher dispatcher;

		public ShowHideACDispatcher GetDispatcher(Animator animator)
		{
			// The lookup searches only the Animator's own GameObject, not its parents or children.
			if (this.dispatcher != null) { return dispatcher; }

			this.dispatcher = animator.GetComponent<ShowHideACDispatcher>();
			return dispatcher;
		}
	}
}
