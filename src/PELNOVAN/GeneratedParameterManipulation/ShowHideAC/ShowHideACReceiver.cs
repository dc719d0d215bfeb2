/*
 * Controls a show/hide animator through four triggers: animated Hide and Show and their Instant
 * versions. Each trigger has Set, Reset and Get methods that use integer parameter IDs.
 * Subscribers that need to know when a transition has finished should listen on
 * ShowHideACDispatcher, because Set only arms the trigger.
 */
using PELNOVAN;
using UniRx;
using UnityEngine;
using DG.Tweening;


namespace PELNOVAN.GeneratedParameterManipulation.ShowHideAC
{
	public class ShowHideACReceiver : BaseReceiverScript
	{
		[SerializeField] private Animator animator;
		
		#region Hide
		
		/// <summary>
		/// Setting Hide while a Show is still pending leaves both triggers armed. Whichever one the
		/// current state's transitions do not consume can fire later, so reset the opposite trigger
		/// first when switching direction.
		/// </summary>
		[NVClickable]
		public void HideSet() {this.animator.SetTrigger(78341141); }
		[NVClickable]
		public void HideReset() {this.animator.ResetTrigger(78341141); }
		
		public bool HideGet() { return animator.GetBool(78341141); }
		#endregion
		#region Show
		
		[NVClickable]
		public void ShowSet() {this.animator.SetTrigger(-1841531329); }
		[NVClickable]
		public void ShowReset() {this.animator.ResetTrigger(-1841531329); }
		
		public bool ShowGet() { return animator.GetBool(-1841531329); }
		#endregion
		#region HideInstant
		
		/// <summary>
		/// The Instant triggers are separate parameters. Resetting Hide does not clear a pending
		/// HideInstant, and resetting HideInstant does not clear a pending Hide.
		/// </summary>
		[NVClickable]
		public void HideInstantSet() {this.animator.SetTrigger(-281298492); }
		[NVClickable]
		public void HideInstantReset() {this.animator.ResetTrigger(-281298492); }
		
		public bool HideInstantGet() { return animator.GetBool(-281298492); }
		#endregion
		#region ShowInstant
		
		[NVClickable]
		public void ShowInstantSet() {this.animator.SetTrigger(837106174); }
		[NVClickable]
		public void ShowInstantReset() {this.animator.ResetTrigger(837106174); }
		
		public bool ShowInstantGet() { return animator.GetBool(837106174); }
		#endregion
	}
}
