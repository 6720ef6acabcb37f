/*
 * Builds a random track in edit mode. Each update clears or keeps the previous build, then creates
 * an empty parent named Track_ plus Track_Number and places Start_Obj. It then chains random
 * Track_Objs pieces and finishes with one random piece from End_Objss. Every piece is spawned at
 * the position and rotation of the previous piece's My_Ends.Ends[0], so the pieces join end to
 * end. Placing the end piece disables the component, so one build happens each time it is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class Construct_Track : MonoBehaviour 
{
	public Track_List TL;
	public bool NextTrack;

	public int Max_Objs;

	[Header("Will be used at runt time")]
	public int Track_Number;

	public int Total_Tracks, Total_Ends;		//This is will be number of track objects
	public Transform Current_Parent;
	public Transform Track_Parent;
	public int Current_Track_Number;

	public List<Transform> Current_Track_Objs = new List<Transform>(); 

	void Clear_All_Tracks()
	{
		// With NextTrack set, the old parent is only hidden and kept, and the counter moves on so
		// the new build gets a new name; otherwise a parent with the current name is destroyed and
		// rebuilt.
		if (NextTrack)
		{
			Track_Number++;
			Track_Parent.gameObject.SetActive(false);
		}

		Current_Track_Number = 0;

		if (Track_Parent && Track_Parent.name == ("Track_" + Track_Number.ToString()))
		{
			DestroyImmediate(Track_Parent.gameObject);
		}

		Current_Track_Objs.Clear();
	}

	void Set_Track_Parent()
	{
		Total_Tracks = TL.Track_Objs.Count;
		Total_Ends = TL.End_Objss.Count;

		GameObject Empty = Instantiate (TL.EmptyObject, Vector3.zero, Quaternion.identity);
		Track_Parent = Empty.transform;
		Track_Parent.name =  "Track_" + Track_Number.ToString();
	}

	void Set_Start_Object()
	{
		Current_Track_Number++;

		GameObject S = Instantiate (TL.Start_Obj, Track_Parent.position, Track_Parent.rotation);
		S.transform.SetParent(Track_Parent);
		// Each name is prefixed with the running piece count, so the start piece is 1_ followed by
		// the prefab name.
		S.name = Current_Track_Number.ToString() + "_" + TL.Start_Obj.name;
		Current_Track_Objs.Add(S.transform);

		Current_Parent = S.GetComponent<My_Ends>().Ends[0];
	}

	void Set_End_Object()
	{
		Current_Track_Number++;

		// Random.Range on ints excludes its maximum, so t runs from 0 to Total_Ends - 1.
		int t = Random.Range(0, Total_Ends);
		GameObject E = Instantiate (TL.End_Objss[t], Current_Parent.position, Current_Parent.rotation);
		E.transform.SetParent(Track_Parent);
		E.name = Current_Track_Number.ToString() + "_" + TL.End_Objss[t].name;
		Current_Track_Objs.Add(E.transform);

		Current_Parent = E.GetComponent<My_Ends>().Ends[0];

		enabled = false;
		NextTrack = false;
	}

	void Generate_One_Object()
	{
		Current_Track_Number++;

		//We must generate the next One obect
		int t = Random.Range(0, Total_Tracks);
		GameObject O = Instantiate (TL.Track_Objs[t], Current_Parent.position, Current_Parent.rotation);
		O.transform.SetParent(Track_Parent);
		O.name = Current_Track_Number.ToString() + "_" + TL.Track_Objs[t].name;
		Current_Track_Objs.Add(O.transform);

		Current_Parent = O.GetComponent<My_Ends>().Ends[0];

		// Recursion stops when the count reaches Max_Objs - 1, so the end piece brings the total
		// to Max_Objs. For Max_Objs 5: the start piece is 1, the middle pieces are 2 to 4, and the
		// end piece is 5. At least one middle piece is always placed, so values below 3 still give
		// three pieces.
		if (Current_Track_Number < (Max_Objs - 1))
		{
			Generate_One_Object();
		}
		else
		{
			Set_End_Object();
		}
	}



	void Update () 
	{
		// The order matters: the parent must exist before the start piece, and the start piece
		// must set Current_Parent before any middle piece is placed.
		Clear_All_Tracks();
		Set_Track_Parent();
		Set_Start_Object();
		Generate_One_Object();
	}
}
