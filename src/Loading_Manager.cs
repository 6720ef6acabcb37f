/*
 * Load_Level stores the scene index and shows the loading screen if asked. After the delay,
 * Load_Now loads that scene and hides the screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading_Manager : MonoBehaviour {

	public GameObject Loading_Screen;

	int Level;

	public void Load_Level(int L, float Delay, bool Show_Loading)
	{
		Level = L;
		if (Show_Loading)
		{
			Loading_Screen.SetActive(true);
		}
		Invoke("Load_Now", Delay);
	}

	void Load_Now()
	{
		SceneManager.LoadScene(Level);
		Loading_Screen.SetActive(false);
	}
}
