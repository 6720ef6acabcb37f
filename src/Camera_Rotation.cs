/*
 * Spins the object about the world Y axis at Speed degrees per second.
 */
using UnityEngine;

public class Camera_Rotation : MonoBehaviour
{

	public float Speed;
	
	void Update ()
	{
		Vector3 Angles = transform.eulerAngles;
		Angles.y += Speed * Time.deltaTime;
		transform.eulerAngles = Angles;
	}
}
