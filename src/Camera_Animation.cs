/*
 * Drives the camera intro. 0.45 s after start it hands control to the Check_Cam_Path walkthrough.
 * When Start_Animation is called, it parents the camera to the Ball_Follow object and eases it
 * toward the Cam_Target pose for 2 s. Disable_Animations then snaps the camera to that pose, shows
 * the in-game UI and the arrow, turns this component off and, 1.5 s later, turns on blocking
 * prevention. Check_Cam_Path also calls Disable_Animations directly when it skips the walkthrough.
 */
using UnityEngine;

public class Camera_Animation : MonoBehaviour
{
	private float Speed_Rotation = 3.4f, Speed_Movement = 3.4f;

	private bool Start_Anim = false;
	private Transform Target;
	public Transform Cam_Parent_Play; 

	private float FOV_Max = 60, FOV_Min = 48; //60 and 48
	public GameObject Arrow;

	public Blocking_Prevention BPr;

	void Awake()
	{
		Target = GameObject.FindWithTag("Cam_Target").transform;
	}

	void Start()
	{
		Arrow.SetActive(false);

		Cam_Parent_Play = GameObject.FindWithTag("Ball_Follow").transform;

		Camera.main.transform.localPosition = Vector3.zero;
		Camera.main.transform.localEulerAngles = Vector3.zero;

		Invoke("Start_Path", 0.45f);
	}

	void Start_Path()
	{
		Camera.main.fieldOfView = FOV_Max;
		FindObjectOfType<Check_Cam_Path>().Enable_Walkthrough();
	}


	void Update ()
	{
		if (Start_Anim)
		{
			Vector3 Angles = Camera.main.transform.localEulerAngles;
			// LerpAngle takes the short way across 0/360: going from 350 to 10, it passes through
			// 0 rather than back through 180.
			Angles.x = Mathf.LerpAngle(Angles.x, Target.localEulerAngles.x, Speed_Rotation * Time.deltaTime);
			Angles.y = Mathf.LerpAngle(Angles.y, Target.localEulerAngles.y, Speed_Rotation * Time.deltaTime);
			Angles.z = Mathf.LerpAngle(Angles.z, Target.localEulerAngles.z, Speed_Rotation * Time.deltaTime);

			Camera.main.transform.localEulerAngles = Angles;
			Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, Target.localPosition, Speed_Movement * Time.deltaTime);
			
			// The field of view falls from 60 to 48 at 12 per second, so it settles in 1 s, within
			// the 2 s animation window.
			Camera.main.fieldOfView = Mathf.MoveTowards (Camera.main.fieldOfView, FOV_Min, 12 * Time.deltaTime);
		}
	}

	public void Start_Animation()
	{
		Start_Anim = true;
		Camera.main.transform.SetParent(Cam_Parent_Play);
		Invoke("Disable_Animations", 2f);
	}

	public void Disable_Animations()
	{
		Arrow.SetActive(true);
		GetComponent<UI_Manager>().Panel_In_Game_UI.SetActive(true);
		GetComponent<UI_Manager>().Panel_Gizmos.SetActive(true);
		// Snapping here makes the final pose exact, since the eased Lerp only approaches its
		// target.
		Camera.main.transform.localPosition = Target.localPosition;
		Camera.main.transform.localEulerAngles = Target.localEulerAngles;
		Camera.main.fieldOfView = FOV_Min;
		Start_Anim = false;
		enabled = false;
		// Invoke still runs on a disabled component, so this fires even though enabled was just
		// set to false.
		Invoke("Enable_Blockage_Prevention", 1.5f);
	}

	void Enable_Blockage_Prevention()
	{
		BPr.IsActive = true;
	}
}
