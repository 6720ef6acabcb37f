/*
 * Loads the scene at build index 1 after Loading_Time seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToMainMenu : MonoBehaviour {

	public float Loading_Time;

	void Start()
	{
		Invoke("Load_Now", Loading_Time);
	}

	void Load_Now()
	{
		SceneManager.LoadScene(1);
	}
}
