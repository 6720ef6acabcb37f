/*
 * Moves forward along its local Z axis. At the first downward ray hit, it saves the hit point
 * under X_, Y_ and Z_ keys for the current object's name, which Set_My_Position reads back. It
 * then stops scanning, advances Current_Obj, and disables itself once Current_Obj reaches the end
 * of the Obj list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Edge_Scanner : MonoBehaviour 
{
	public float Speed;

	public List<Transform> Obj;
	public bool Start_Scaning;

	public bool Found_Edge;

	RaycastHit H;
	public int Current_Obj;

	void Update ()
	{
		if (Start_Scaning)
		{
			transform.Translate(0, 0, Speed * Time.deltaTime);

			if (!Found_Edge)
			{
				if (Physics.Raycast(transform.position, Vector3.down, out H))
				{
					print ("Found the edge. Object Position Saved");
					Found_Edge = true;

					PlayerPrefs.SetFloat ("X_" + Obj[Current_Obj].name, H.point.x);
					PlayerPrefs.SetFloat ("Y_" + Obj[Current_Obj].name, H.point.y);
					PlayerPrefs.SetFloat ("Z_" + Obj[Current_Obj].name, H.point.z);

					Start_Scaning = false;
					Current_Obj++;

					if (Current_Obj == Obj.Count)
					{
						print ("All objects positions are saved for current set");
						enabled = false;
					}
				}
			}
		}
	}
}
