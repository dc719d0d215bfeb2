/*
 * Stops a looping particle system, children included, effectDuration seconds after its object is
 * enabled, and disables any CFX_Demo_Translate beside it.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	// Shuriken's autodestruct script slightly modified to autostop a LOOPING particle system instead of deleting it

	public float effectDuration = 2.5f;		//Lifetime of this effect	
	float countDown;

	void OnEnable () 
	{
		// reset countdown timer to full duration when gameobject is activated
		countDown = effectDuration;
    }

	void Update()
	{	
		// run countdown timer only if greater than zero
		if (countDown > 0)
		{
			countDown -= Time.deltaTime;

			// only stop particle system when countdown timer reaches zero
			if (countDown <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				// Disable translate script to keep effect in place in case effect is uprooted from emitter
				CFX_Demo_Translate demoTranslate = gameObject.GetComponent<CFX_Demo_Translate>();
				if (demoTranslate != null) demoTranslate.enabled = false;				
			}
		}
	}
	
}
