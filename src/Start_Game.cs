/*
 * Places the ball at the scene object named "startposition" and gives it the player's chosen mesh,
 * which comes from the Ball_1 to Ball_7 prefabs loaded from Resources.
 */
using UnityEngine;
using System.Collections.Generic;

public class Start_Game : MonoBehaviour {

	public List<Mesh> Ball_Meshes;
	public GameObject Ball;
	public Transform Start_Pos;
	public Transform Ball_Follower;

	void Start () {
		
		Start_Pos = GameObject.Find ("startposition").transform;

		print (Start_Pos);
		Ball.transform.SetParent (null);
		Ball_Meshes = new List<Mesh> ();

		for (int i = 1; i <= 7; i++) {

			GameObject Temp = Resources.Load("Ball_"+i) as GameObject;
			Ball_Meshes.Add (Temp.GetComponent<MeshFilter> ().sharedMesh);

		}

		// Selected_Ball is stored one-based, so the default 1 picks list index 0; only values from
		// 1 to 7 map to a loaded mesh.
		Ball.GetComponent<MeshFilter> ().mesh = Ball_Meshes[PlayerPrefs.GetInt("Selected_Ball", 1) - 1];

		Ball.transform.position = Start_Pos.position;
		Ball.transform.eulerAngles = Start_Pos.eulerAngles;

		Ball_Follower.eulerAngles = Start_Pos.eulerAngles;

	}
}
