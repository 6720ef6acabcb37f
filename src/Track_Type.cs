/*
 * Has empty Start and Update methods and does nothing.
 */
using UnityEngine;

public class Track_Type : MonoBehaviour {

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
