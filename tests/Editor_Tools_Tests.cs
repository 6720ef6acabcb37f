/*
 * Drives the editor-side helpers through the test host: a track builder that chains pieces end to
 * end, components that wire up ends and materials, scanners that cast onto a box and save their
 * hits in PlayerPrefs, and a remover of box colliders. Each test builds its objects with
 * Game_Scene.Make, advances time with Host.Run, and checks names, positions, saved floats and
 * enabled flags. Fresh_Start empties the scene and PlayerPrefs before each test, so keys like Y_A
 * start unset.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Editor_Tools_Tests : Fresh_Start
{
	// A track piece whose end is 10 ahead of it.
	static GameObject Piece (string Name)
	{
		GameObject P = Game_Scene.Make(Name);
		P.AddComponent<My_Ends>().Ends = new List<Transform> { Game_Scene.Make("End", P).transform };
		P.GetComponent<My_Ends>().Ends[0].localPosition = new Vector3(0, 0, 10);
		return P;
	}

	static BoxCollider Box ()
	{
		// The box spans x −1 to 3, y −0.5 to 0.5 and z 2 to 4 (centre plus or minus half the
		// size), so its top face is at y 0.5 and its near z face at z 2, which are the values the
		// scanner tests expect.
		BoxCollider B = Game_Scene.Make("Box").AddComponent<BoxCollider>();
		B.center = new Vector3(1, 0, 3);
		B.size = new Vector3(4, 1, 2);
		return B;
	}

	[Fact]
	public void Construct_Track_Builds_Replaces_And_Moves_On ()
	{
		// With Max_Objs 5, one frame of building gives a start piece, three picks from Track_Objs
		// and one end piece, numbered 1 to 5 in their names.
		Construct_Track CT = Game_Scene.Make("Builder").AddComponent<Construct_Track>();
		CT.TL = CT.gameObject.AddComponent<Track_List>();
		CT.TL.EmptyObject = Game_Scene.Make("Empty");
		CT.TL.Start_Obj = Piece("Start");
		CT.TL.Track_Objs = new List<GameObject> { Piece("Straight"), Piece("Bend") };
		CT.TL.End_Objss = new List<GameObject> { Piece("Finish") };
		CT.Max_Objs = 5;
		CT.Track_Number = 1;
		Host.Run(Host.Frame);
		GameObject Track = GameObject.Find("Track_1");
		My_Ends[] Pieces = Track.transform.GetComponentsInChildren<My_Ends>();
		Assert.Equal(5, Pieces.Length);
		Assert.Equal("1_Start", Pieces[0].name);
		Assert.All(Pieces.Skip(1).Take(3), P => Assert.Matches("^[234]_(Straight|Bend)$", P.name));
		Assert.Equal("5_Finish", Pieces[4].name);
		// Each piece sits at the previous piece's end, 10 ahead, so the five pieces land at z 0,
		// 10, 20, 30 and 40.
		Assert.Equal(Enumerable.Range(0, 5).Select(i => new Vector3(0, 0, 10 * i)), Pieces.Select(P => P.transform.position));
		Assert.False(CT.enabled);

		// Enabling again with NextTrack false destroys the old Track_1 and builds a new one under
		// the same name; with NextTrack true the number steps to 2 and Track_1 is gone.
		CT.enabled = true;
		Host.Run(Host.Frame);
		Assert.False(Track);
		Assert.True(GameObject.Find("Track_1"));

		CT.NextTrack = true;
		CT.enabled = true;
		Host.Run(Host.Frame);
		Assert.False(GameObject.Find("Track_1"));
		Assert.True(GameObject.Find("Track_2"));
	}

	[Fact]
	public void Assign_End_Points_At_The_End_And_Assign_Materials_Sets_Mat ()
	{
		GameObject P = Game_Scene.Make("Piece");
		My_Ends ME = P.AddComponent<My_Ends>();
		// A null slot that Assign_End fills with the child End after one frame, after which
		// Assign_End removes itself.
		ME.Ends = new List<Transform> { null };
		P.AddComponent<Assign_End>();
		GameObject End = Game_Scene.Make("End", P);
		Assign_Materials AM = P.AddComponent<Assign_Materials>();
		AM.Mat = new Material();
		MeshRenderer[] Renderers = { P.AddComponent<MeshRenderer>(), End.AddComponent<MeshRenderer>() };
		Host.Run(Host.Frame);
		Assert.Same(End.transform, ME.Ends[0]);
		Assert.Null(P.GetComponent<Assign_End>());
		// No material is given until Set_Mat is raised; then both the piece's renderer and its
		// child's renderer get Mat.
		Assert.Null(Renderers[0].material);

		AM.Set_Mat = true;
		Host.Run(Host.Frame);
		Assert.All(Renderers, R => Assert.Same(AM.Mat, R.material));
	}

	[Fact]
	public void Edge_Scanner_Saves_Where_Its_Ray_Meets_A_Collider_And_Set_My_Position_Goes_There ()
	{
		Box();
		Edge_Scanner ES = Game_Scene.Make("Scanner").AddComponent<Edge_Scanner>();
		ES.transform.position = new Vector3(0, 5, 0);
		ES.Speed = 1;
		ES.Start_Scaning = true;
		ES.Obj = new List<Transform> { Game_Scene.Make("A").transform, Game_Scene.Make("B").transform };
		// After three seconds at Speed 1 from (0, 5, 0), the first target's saved hit is on the
		// top face (y 0.5) just past the near z edge at 2, and Current_Obj has moved on to 1.
		Host.Run(3);
		Assert.Equal(1, ES.Current_Obj);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Y_A"));
		Assert.InRange(PlayerPrefs.GetFloat("Z_A"), 2, 2.03f);
		Assert.True(ES.enabled);

		// Restarting over x 2.5 records X_B for the second target; with both targets done, the
		// scanner disables itself.
		ES.transform.position = new Vector3(2.5f, 5, 0);
		ES.Start_Scaning = true;
		ES.Found_Edge = false;
		Host.Run(3);
		Assert.Equal(2.5f, PlayerPrefs.GetFloat("X_B"));
		Assert.False(ES.enabled);

		// Set_My_Position stays put until Set_Position is raised, then moves to the point saved
		// for A, here (0, 0.5, about 2), and disables itself.
		Set_My_Position SP = ES.Obj[0].gameObject.AddComponent<Set_My_Position>();
		Host.Run(Host.Frame);
		Assert.Equal(Vector3.zero, SP.transform.position);
		SP.Set_Position = true;
		Host.Run(Host.Frame);
		Assert.Equal(new Vector3(0, 0.5f, PlayerPrefs.GetFloat("Z_A")), SP.transform.position);
		Assert.False(SP.enabled);
	}

	[Fact]
	public void Center_Point_Scanner_Marks_A_Collider_And_Saves_Its_Middle ()
	{
		Box();
		Center_Point_Scanner CS = Game_Scene.Make("Hole_1").AddComponent<Center_Point_Scanner>();
		CS.transform.position = new Vector3(0, 5, 0);
		CS.Speed = 1;
		CS.Start_Scaning = true;
		CS.Global_Axis = Center_Point_Scanner.Axis.Z;
		CS.Prefab_Obj = Game_Scene.Make("Marker");
		// Scanning along Z over the box, which runs from z 2 to 4, saves the middle (about 3)
		// under Z_ plus the object's name, and drops a Marker clone at the first hit on the top
		// face.
		Host.Run(5);
		Assert.True(CS.Scan_Completed);
		Assert.InRange(PlayerPrefs.GetFloat("Z_Hole_1"), 2.98f, 3.02f);
		Vector3 First = GameObject.Find("Marker(Clone)").transform.position;
		Assert.Equal(0.5f, First.y);
		Assert.InRange(First.z, 2, 2.03f);
	}

	[Fact]
	public void Destroy_Objects_Collects_And_Destroys_Every_Box_Collider_One_A_Frame ()
	{
		// Three boxes are made; the remover destroys the first on its first frame and the others
		// on later frames, and all are gone within 0.2 seconds.
		List<BoxCollider> Boxes = Enumerable.Range(0, 3).Select(i => Box()).ToList();
		Game_Scene.Make("Destroyer").AddComponent<Destroy_Objects>();
		Host.Run(Host.Frame);
		Assert.False(Boxes[0]);
		Assert.True(Boxes[1]);
		Host.Run(0.2f);
		Assert.All(Boxes, B => Assert.False(B));
		Assert.All(Boxes, B => Assert.False(B.gameObject.activeSelf));
	}
}
