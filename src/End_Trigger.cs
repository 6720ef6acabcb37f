/*
 * When a collider tagged ball enters, marks the level as completed on the Cam_UI object's
 * Input_Control, opens the completed panel and disables input. It then plays this object's sound,
 * followed by the applause 1 s later.
 */
using UnityEngine;

public class End_Trigger : MonoBehaviour {

	public GameObject Audio_Applause;
	private AudioSource Sound_App;
	
	void Start()
	{
		// The applause source is created once in Start so it is ready when the trigger fires.
		GameObject A = Instantiate (Audio_Applause, Vector3.zero, Quaternion.identity);
		Sound_App = A.GetComponent<AudioSource>();
	}

	void OnTriggerEnter(Collider C)
	{
		if (C.gameObject.tag == "ball")
		{
			GameObject G = GameObject.FindWithTag("Cam_UI");
			G.GetComponent<Input_Control>().IsCompleted = true;
			G.GetComponent<UI_Manager>().Open_Panel_Level_Completed();
			G.GetComponent<Input_Control>().enabled = false;

			GetComponent<AudioSource>().Play();

			Invoke("Play_Applause", 1f);

			// Disabling the collider stops the completion from firing a second time.
			GetComponent<Collider>().enabled = false;
		}
	}

	void Play_Applause()
	{
		Sound_App.Play();
	}
}
