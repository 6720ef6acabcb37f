using UnityEngine;

public class Smooth_Animation : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;


	void LateUpdate() {

		// Calculate the current rotation angles

		float targetRotationAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, targetRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, targetHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target

			transform.position = target.position;

		// The rotation has only yaw, so the offset stays level; e.g. yaw 0 and distance 10 put the
		// camera 10 units along -z from the target.
		transform.position -= currentRotation * Vector3.forward * distance;



		// Set the height of the camera
		Vector3 T = transform.position;
		// Height is applied after the offset so it comes from the damped value, not the target's.
		T.y = currentHeight;
		transform.position = T;

		// Always look at the target
		transform.LookAt (target);
	}
}
