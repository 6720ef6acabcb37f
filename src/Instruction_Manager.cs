/*
 * Opens the instructions panel and saves at once that instructions were shown.
 */
using UnityEngine;

public class Instruction_Manager : MonoBehaviour {

	public GameObject Panel_Instructions;

	public void Show_Instructions()
	{
		Panel_Instructions.SetActive(true);
		PlayerPrefs.SetInt("Instruction_Shown", 1);
		PlayerPrefs.Save();
	}
}
