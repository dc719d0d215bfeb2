/*
 * Provides three enter-only subjects for the show/hide animator. The Hidden, Shown and HiddenStart
 * state behaviours raise them from OnStateEnter.
 */
using UnityEngine;
using UniRx;


namespace PELNOVAN.GeneratedEventDispatcher.ShowHideAC
{
	public class ShowHideACDispatcher : MonoBehaviour
	{
		[Header("BaseLayerHidden")]
		public readonly Subject<Unit> BaseLayerHiddenEnterSubject = new Subject<Unit>();

		[Header("BaseLayerShown")]
		public readonly Subject<Unit> BaseLayerShownEnterSubject = new Subject<Unit>();

		[Header("BaseLayerHiddenStart")]
		public readonly Subject<Unit> BaseLayerHiddenStartEnterSubject = new Subject<Unit>();
	}
}
