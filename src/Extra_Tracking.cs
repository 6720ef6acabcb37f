/*
 * Counts videos for the current level and logs walkthrough skips and the final video count as
 * Google Analytics events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Extra_Tracking : MonoBehaviour 
{
	public GoogleAnalyticsV4 GAV4;
	public int Selected_Level, Video_Count;

	void Start () 
	{
		Video_Count = 0;
		// Selected_Level defaults to 1 when no level has been stored.
		Selected_Level = PlayerPrefs.GetInt("Selected_Level", 1);
	}

	public void Video_Count_Increase()
	{
		Video_Count++;
	}

	public void OnSkipping_Walkthrough()
	{
		GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Walkthrough").SetEventAction("Level " + Selected_Level.ToString() + " Skip"));
	}

	public void OnCompleting()
	{
		Invoke ("Send_Counts_Now", 0.5f);
	}

	void Send_Counts_Now()
	{
		// The action reads, for example, Level 3 - 2 for level 3 with two videos counted.
		GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Video Counts").SetEventAction("Level " + Selected_Level.ToString() + " - " + Video_Count));
	}
}
