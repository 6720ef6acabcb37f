/*
 * When the ball enters, allows replay storing on the Input_Control of the Cam_UI object, then
 * deactivates itself so it fires once.
 */
using UnityEngine;

public class Start_Replay_Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider C){

		if (C.tag == "ball") {

			GameObject.FindWithTag ("Cam_UI").GetComponent<Input_Control> ().AllowStoringReplay=true;
			gameObject.SetActive (false);
		}

	}

}
