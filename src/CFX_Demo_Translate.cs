/*
 * Randomly rotates the object at start, then moves it along axis in its own space each frame.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public bool gravity = false;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;


	private Vector3 dir;

	void Start()
	{
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f));
		// The default rotation mask randomizes only the z angle.
		dir.Scale(rotation);
		transform.localEulerAngles = dir;	
	}

	void Update()
	{
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}
