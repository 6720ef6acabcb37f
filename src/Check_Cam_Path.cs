/*
 * Runs the level walkthrough. For any level other than 1, it parents the camera to this object and
 * enables the spline animator. When SA.passedTime reaches 1, it removes the path and starts the
 * Camera_Animation intro. Level 1 goes straight to Disable_Animations and may show instructions.
 */
using UnityEngine;

public class Check_Cam_Path : MonoBehaviour {

	public SplineAnimator SA;
	public GameObject Cam_UI, Instantiated_Canvas;

	public Instruction_Manager IM;

	void Start () 
	{
		Instantiated_Canvas.SetActive(false);
		SA.enabled = false;
		SA = GetComponent<SplineAnimator>();
	}

	public void Enable_Walkthrough()
	{
		if (PlayerPrefs.GetInt("Selected_Level", 1) != 1)
		{
			Instantiated_Canvas.SetActive(true);
			Camera.main.transform.SetParent(transform);
			Camera.main.transform.localPosition = Vector3.zero;
			Camera.main.transform.localEulerAngles = new Vector3(25f, 0f, 0f);
			SA.enabled = true;
		}
		else
		{
			FindObjectOfType<Camera_Animation>().Disable_Animations();

			// GetInt returns 0 when the key is missing, so the instructions show until another
			// value is stored.
			if (PlayerPrefs.GetInt("Instruction_Shown") == 0)
			{
				IM.Show_Instructions();
			}
		}
	}
	

	void Update () 
	{
		if (SA.passedTime >= 1)
		{
			End_Walkthrough();
		}
	}

	public void End_Walkthrough()
	{
		Instantiated_Canvas.SetActive(false);
		// Disabling this component stops Update from calling End_Walkthrough again on later
		// frames.
		enabled = false;
		SA.enabled = false;
		Destroy(SA.spline.gameObject);

		Cam_UI.GetComponent<Camera_Animation>().Start_Animation();
	}
}
