/*
 * Prefab lists that Construct_Track draws from: the middle pieces, the end pieces, the start piece
 * and an empty parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class Track_List : MonoBehaviour {

	public List<GameObject> Track_Objs, End_Objss;
	public GameObject Start_Obj, EmptyObject;
		

}
