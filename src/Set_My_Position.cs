/*
 * In edit mode, when Set_Position is ticked, moves the object to the X_, Y_ and Z_ PlayerPrefs
 * values stored for its name, then clears the flag and disables itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Set_My_Position : MonoBehaviour 
{
	public bool Set_Position;

	void Update () 
	{
		if (Set_Position)
		{
			// A missing key reads as 0.
			transform.position = new Vector3 (PlayerPrefs.GetFloat("X_" + name), 
				                                 PlayerPrefs.GetFloat("Y_" + name), 
				                                 PlayerPrefs.GetFloat("Z_" + name));

			print (name + " Position Set!!");
			Set_Position = false;
			enabled = false;
		}
	}
}
