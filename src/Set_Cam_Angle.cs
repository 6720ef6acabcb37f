/*
 * Adjusts the object's rotation from trigger volumes tagged "Points": it adopts the full rotation
 * of the one named "0000" and records each trigger's yaw, while Set_Default_Angle resets local
 * pitch to 25 degrees.
 */
using UnityEngine;

public class Set_Cam_Angle : MonoBehaviour {

	Vector3 Target_Euler;
	float Speed = 100;
	float Default_X = 25;

	void Update () {
		Vector3 E = transform.eulerAngles;

		transform.eulerAngles = E;
	}

	public void Set_Default_Angle(){
		Vector3 E = transform.localEulerAngles	 ;
		E.x = Default_X;
		transform.localEulerAngles = E;

		Target_Euler.x = Default_X;
	}

	void OnTriggerEnter(Collider C){
		
		if (C.gameObject.tag == "Points") {
			print (C.gameObject.name);
            if (C.name == "0000")
            {
                transform.eulerAngles = C.transform.eulerAngles;
            }
			Target_Euler.y = C.transform.eulerAngles.y;

		}

	}
}
