/*
 * Raises the target ball's angular velocity cap to 200 and turns off Camera_Rotation here, then
 * copies the ball's position each frame but not its rotation.
 */
using UnityEngine;

public class Ball_Follow : MonoBehaviour {

	public Transform Target_Ball;

	void Start()
	{
		Target_Ball.GetComponent<Rigidbody>().maxAngularVelocity = 200;
		GetComponent<Camera_Rotation>().enabled = false;
	}


	void Update () 
	{
		transform.position = Target_Ball.position;
	}
}
