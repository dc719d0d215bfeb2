/*
 * Checks the particle system, children included, every half second after enabling; once nothing is
 * alive, it deactivates the object when OnlyDeactivate is set, or destroys it otherwise.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
    void OnEnable()
	{
		// Unity halts coroutines when the object is deactivated, so each enable starts a fresh
		// check.
		StartCoroutine("CheckIfAlive");
	}

    IEnumerator CheckIfAlive ()
	{
        ParticleSystem ps = GetComponent<ParticleSystem>();
		
        while(ps != null)
		{
            yield return new WaitForSeconds(0.5f);
			
			if(!ps.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				
				break;
			}
		}
		
    }  
}
