using UnityEngine;
using System.Collections.Generic;

public class Enable_Track : MonoBehaviour {

	public List<GameObject> Tracks;
	public int Selected_Track;

	public SplineAnimator SA;
	public UI_Manager UM;

	void Awake()
	{
		// Levels are 1-based and default to 1, so Tracks needs at least Selected_Level entries.
		Selected_Track = PlayerPrefs.GetInt("Selected_Level", 1);

		Tracks[Selected_Track - 1].SetActive(true);												//Turn on that track
		Tracks[Selected_Track - 1].transform.SetParent(null);									//Make it not the Child Object
		UM.LD = Tracks[Selected_Track - 1].GetComponent<Track_Data>().LD;						//Add the Level Data to UI Manager
		SA.spline = Tracks[Selected_Track - 1].GetComponent<Track_Data>().S;					//Then replace the the spline with the Actual spline object
		// This runs in Awake and then removes its own object.
		Destroy (this.gameObject);
	}
}
