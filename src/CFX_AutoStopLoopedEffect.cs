/*
 * Stops this object's particle system, including its children, once effectDuration seconds have
 * passed since each enable, and disables a CFX_Demo_Translate on it if present.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;

	float d;

	void OnEnable()
	{
		d = effectDuration;
	}

	void Update()
	{
		if (d > 0)
		{
			d -= Time.deltaTime;
			if (d <= 0)
			{
				gameObject.GetComponent<ParticleSystem>().Stop(true);

				var demoScript = gameObject.GetComponent<CFX_Demo_Translate>();
				if (demoScript != null)
				{
					demoScript.enabled = false;
				}
			}
		}
	}
}
