/*
 * On its first edit-mode update, sets My_Ends.Ends[0] to the object named End and then removes
 * itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Assign_End : MonoBehaviour 
{
	void Update () 
	{
		GetComponent<My_Ends>().Ends[0] = GameObject.Find("End").transform;
		DestroyImmediate(this);
	}
}
