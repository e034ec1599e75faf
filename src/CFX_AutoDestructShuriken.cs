/*
 * Removes a finished particle effect: a coroutine started on each enable polls the particle system
 * and then deactivates or destroys the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
		ParticleSystem ps = GetComponent<ParticleSystem>();

		while(ps != null)
		{
			yield return new WaitForSeconds(0.5f);
			// Passing true also counts child particle systems.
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
