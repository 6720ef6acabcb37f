/*
 * When a collider tagged Fall_Detector is hit, plays this object's sound and, 0.01 s later, moves
 * it back to the Last_Position held by Input_Control on the Cam_UI object.
 */
using UnityEngine;

public class Ball_Fall_Control : MonoBehaviour
{
	private void OnCollisionEnter(Collision C)
	{
		if (C.gameObject.tag == "Fall_Detector")
		{
			Invoke("Send_Back", 0.01f);
			GetComponent<AudioSource>().Play();
			print("Fall Detector");
		}
	}

	private void Send_Back()
	{
		// The body is kinematic during the move so physics does not act on it while it is placed;
		// Enable_Physics undoes this 0.1 s later.
		GetComponent<Rigidbody>().isKinematic = true;

		transform.position = GameObject.FindWithTag("Cam_UI").GetComponent<Input_Control>().Last_Position;
		GetComponent<Rigidbody>().velocity = Vector3.zero;

		Invoke("Enable_Physics", 0.1f);
	}

	private void Enable_Physics()
	{
		GetComponent<Rigidbody>().isKinematic = false;
	}

}
