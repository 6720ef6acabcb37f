/*
 * Moves forward along its local Z axis while casting rays straight down, and finds the midpoint,
 * on the chosen axis, of the stretch of surface it passes over. The first hit records Start_Point,
 * every later hit updates End_Point, and the first miss after that ends the scan. The midpoint is
 * saved in PlayerPrefs under the axis letter, an underscore and the object name, which
 * Set_My_Position reads back. Marker prefabs are spawned at the start, at the last hit and at the
 * centre.
 */
using UnityEngine;

public class Center_Point_Scanner : MonoBehaviour {

	public float Speed;
		
	public bool Start_Scaning, Edge_Started;

	RaycastHit H;
	public bool Scan_Completed = false;

	public enum Axis {X, Y, Z};
	public Axis Global_Axis;
	public float Start_Point, End_Point, Center_Point;

	public GameObject Prefab_Obj;

	void Update ()
	{
		if (Start_Scaning)
		{
			transform.Translate(0, 0, Speed * Time.deltaTime);

			RaycastHit Hit;
			if (Physics.Raycast(transform.position, Vector3.down, out Hit))
			{
				// H keeps the last hit, so the end marker can still be placed after the ray has
				// left the surface.
				H = Hit;
				if (!Edge_Started)
				{
					Edge_Started = true;

					if (Global_Axis == Axis.X)
					{
						Start_Point = H.point.x;
					}
					else if (Global_Axis == Axis.Y)
					{
						Start_Point = H.point.y;
					}
					else if (Global_Axis == Axis.Z)
					{
						Start_Point = H.point.z;
					}

					Instantiate(Prefab_Obj, H.point, Quaternion.identity);
				}

				if (Global_Axis == Axis.X)
				{
					End_Point = H.point.x;
				}
				else if (Global_Axis == Axis.Y)
				{
					End_Point = H.point.y;
				}
				else if (Global_Axis == Axis.Z)
				{
					End_Point = H.point.z;
				}
			}
			else
			{
				// Misses before any hit are ignored, so the scanner can start off the surface.
				if (Edge_Started)
				{
					Instantiate(Prefab_Obj, H.point, Quaternion.identity);

					Scan_Completed = true;				

					Edge_Started = false;
					Start_Scaning = false;

					// Midpoint of the two recorded coordinates: Start_Point 2 and End_Point 10
					// give 2 + 8 / 2 = 6.
					Center_Point = Start_Point + (End_Point - Start_Point) / 2;	//Center Point
					
					if (Global_Axis == Axis.X)
					{
						PlayerPrefs.SetFloat ("X_" + name, Center_Point);
						PlayerPrefs.Save();

						//Set Center
						Instantiate(Prefab_Obj, new Vector3(Center_Point, H.point.y, H.point.z), Quaternion.identity);
					}
					else if (Global_Axis == Axis.Y)
					{
						PlayerPrefs.SetFloat ("Y_" + name, Center_Point);
						PlayerPrefs.Save();

						//Set Center
						Instantiate(Prefab_Obj, new Vector3(H.point.x, Center_Point, H.point.z), Quaternion.identity);
					}
					else if (Global_Axis == Axis.Z)
					{
						PlayerPrefs.SetFloat ("Z_" + name, Center_Point);
						PlayerPrefs.Save();

						//Set Center
						Instantiate(Prefab_Obj, new Vector3(H.point.x, H.point.y, Center_Point), Quaternion.identity);
					}
				}
			}
		}
	}
}
