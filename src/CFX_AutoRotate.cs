/*
 * Spins the object each frame at rotation degrees per second.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour
{
	public Space space = Space.Self;
	public Vector3 rotation;

	void Update()
	{
		transform.Rotate(rotation * Time.deltaTime, space);
	}
}
