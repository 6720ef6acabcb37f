/*
 * Fires the ball on mouse release along UM.Cam_Parent's forward, scaled by slider value and Force,
 * but only while power is above 0 and shots remain. Each shot decrements UI_Manager's count, and 4
 * s after the last shot the failed panel opens unless IsCompleted is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Input_Control : MonoBehaviour {

	public Rigidbody Ball;
	public Slider Power_Slider;
	public float Force;

	[HideInInspector]
	public Vector3 Last_Position;
	[HideInInspector]
	public bool IsCompleted, AllowStoringReplay;

	private UI_Manager UM;

	void Start()
	{
		UM = GetComponent<UI_Manager>();
	}

	void Update()
	{
		if (AllowStoringReplay)
		{
			AllowStoringReplay = false;
			Camera.main.GetComponent<Replay_System>().Start_Recording_Replay();
		}

		if (Input.GetMouseButtonUp(0) && Power_Slider.value > 0 && UM.Shots_Left > 0)
		{
			Last_Position = Ball.transform.position;
			Ball.AddForce(UM.Cam_Parent.forward * Power_Slider.value * Force);
			Power_Slider.value = 0;
			UM.Shots_Left--;

			if (UM.Shots_Left == 0)
			{
				Invoke("Check_Level_Failed", 4f);
			}
		}
	}

	void Check_Level_Failed()
	{
		if (!IsCompleted)
		{
			UM.Open_Panel_Level_Failed();
		}
	}
}
