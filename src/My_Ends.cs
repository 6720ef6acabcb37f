/*
 * Holds attachment points; Construct_Track places the next track piece at Ends[0].
 */
using UnityEngine;
using System.Collections.Generic;

public class My_Ends : MonoBehaviour 
{
	public List<Transform> Ends;
}
