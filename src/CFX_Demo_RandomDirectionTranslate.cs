/*
 * Moves the object each frame along a random direction picked at start, optionally also drifting
 * along Physics.gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
	public float speed = 30f;
	public bool gravity = false;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;

	private Vector3 dir;

	void Start()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
		// axis scales or zeroes each component, then baseDir offsets the result.
		dir.Scale(axis);
		dir += baseDir;
	}

	void Update()
	{
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity) transform.Translate(Physics.gravity*Time.deltaTime);
	}
}
