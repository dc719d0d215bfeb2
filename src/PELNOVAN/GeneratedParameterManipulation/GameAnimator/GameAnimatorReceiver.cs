/*
 * Drives the end-of-level animator through integer parameter IDs. For each trigger there is a Set
 * to arm it, a Reset to disarm it and a Get to read it. Set arms the trigger until a transition
 * consumes it. Reset clears a trigger that is still pending so a stale request does not fire
 * later. Passing int IDs skips the string hashing that Unity's string overloads do on every call.
 */
using UnityEngine;


namespace PELNOVAN.GeneratedParameterManipulation.GameAnimator
{
	public class GameAnimatorReceiver : BaseReceiverScript
	{
		/// <summary>
		/// This field must be assigned in the inspector, because every method here calls it
		/// directly and throws if it is unset.
		/// </summary>
		[SerializeField] private Animator animator;
		
		#region PlayShowLose
		
		/// <summary>
		/// A trigger stays set until a transition that uses it consumes it. Calling Set twice
		/// before that still gives only one transition.
		/// </summary>
		[NVClickable]
		public void PlayShowLoseSet() {this.animator.SetTrigger(90579409); }
		[NVClickable]
		public void PlayShowLoseReset() {this.animator.ResetTrigger(90579409); }
		
		/// <summary>
		/// GetBool on a trigger parameter returns true only while the trigger is armed and not yet
		/// consumed.
		/// </summary>
		public bool PlayShowLoseGet() { return animator.GetBool(90579409); }
		#endregion
		#region PlayShowWin1Star
		
		[NVClickable]
		public void PlayShowWin1StarSet() {this.animator.SetTrigger(-1114021978); }
		[NVClickable]
		public void PlayShowWin1StarReset() {this.animator.ResetTrigger(-1114021978); }
		
		public bool PlayShowWin1StarGet() { return animator.GetBool(-1114021978); }
		#endregion
		#region PlayShowWin2Stars
		
		[NVClickable]
		public void PlayShowWin2StarsSet() {this.animator.SetTrigger(-1567481305); }
		[NVClickable]
		public void PlayShowWin2StarsReset() {this.animator.ResetTrigger(-1567481305); }
		
		public bool PlayShowWin2StarsGet() { return animator.GetBool(-1567481305); }
		#endregion
		#region PlayShowWin3Stars
		
		[NVClickable]
		public void PlayShowWin3StarsSet() {this.animator.SetTrigger(1775169922); }
		[NVClickable]
		public void PlayShowWin3StarsReset() {this.animator.ResetTrigger(1775169922); }
		
		public bool PlayShowWin3StarsGet() { return animator.GetBool(1775169922); }
		#endregion
		#region PlayShowWinPerfect
		
		[NVClickable]
		public void PlayShowWinPerfectSet() {this.animator.SetTrigger(-1342919136); }
		[NVClickable]
		public void PlayShowWinPerfectReset() {this.animator.ResetTrigger(-1342919136); }
		
		public bool PlayShowWinPerfectGet() { return animator.GetBool(-1342919136); }
		#endregion
		#region PlayHideEndGame
		
		/// <summary>
		/// PlayHideEndGame is a single trigger for every outcome. If a Show trigger is still
		/// pending when it is set, which one fires first depends on the controller's transitions.
		/// </summary>
		[NVClickable]
		public void PlayHideEndGameSet() {this.animator.SetTrigger(-1489285921); }
		[NVClickable]
		public void PlayHideEndGameReset() {this.animator.ResetTrigger(-1489285921); }
		
		public bool PlayHideEndGameGet() { return animator.GetBool(-1489285921); }
		#endregion
		#region PlayShowLevel
		
		[NVClickable]
		public void PlayShowLevelSet() {this.animator.SetTrigger(245457938); }
		[NVClickable]
		public void PlayShowLevelReset() {this.animator.ResetTrigger(245457938); }
		
		public bool PlayShowLevelGet() { return animator.GetBool(245457938); }
		#endregion
	}
}
