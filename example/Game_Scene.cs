// The host's part of the game scene: what the engine would load from the scene file, built by hand
// with the names, tags and references that the scripts look up.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Game_Scene
{
	// What the splash keeps for every scene after it.
	public static void Keep_Splash_Objects ()
	{
		GameObject Splash = Make("Splash");
		Splash.AddComponent<DontDestroy_OnLOad>();
		Splash.AddComponent<GoogleAnalyticsV4>();
		Splash.AddComponent<InitializeIAP>();
		Splash.AddComponent<Unity_IAP>();
		// The loading screen starts inactive under Splash. Loading_Manager.Load_Level turns it on
		// only when asked to show loading, and Load_Now turns it off after the scene loads.
		Splash.AddComponent<Loading_Manager>().Loading_Screen = Make("Loading_Screen", Splash, Active: false);
	}

	/// <summary>
	/// Builds one level's scene and returns its UI_Manager. The other scripts are reached from it
	/// through GetComponent or through its fields.
	/// </summary>
	public static UI_Manager Build ()
	{
		// Keep_Splash_Objects must run first. FindObjectOfType searches only active objects, so
		// without the splash GA is null and both trackers below get null.
		GoogleAnalyticsV4 GA = Object.FindObjectOfType<GoogleAnalyticsV4>();
		GameObject Cam_UI = Make("Cam_UI", Tag: "Cam_UI");
		// Input_Control takes its UI_Manager with GetComponent in Start, so the two must sit on
		// this one object.
		UI_Manager UM = Cam_UI.AddComponent<UI_Manager>();
		Camera_Animation CA = Cam_UI.AddComponent<Camera_Animation>();
		Input_Control IC = Cam_UI.AddComponent<Input_Control>();
		// The chained assignment gives Extra_Tracking and UI_Manager the same analytics component.
		UM.googleAnalytics = Cam_UI.AddComponent<Extra_Tracking>().GAV4 = GA;
		UM.Panel_Pause = Make("Panel_Pause", Cam_UI);
		UM.Panel_In_Game_UI = Make("Panel_In_Game_UI", Cam_UI);
		UM.Panel_Level_Failed = Make("Panel_Level_Failed", Cam_UI);
		UM.Panel_Level_Completed = Make("Panel_Level_Completed", Cam_UI);
		UM.Panel_Gizmos = Make("Panel_Gizmos", Cam_UI);
		UM.Loading_Screen = Make("Loading_Screen", Cam_UI);
		UM.Button_Next = Make("Button_Next", UM.Panel_Level_Completed);
		UM.T_Level_Failed = Label("T_Level_Failed", UM.Panel_Level_Failed);
		UM.T_Level_Completed = Label("T_Level_Completed", UM.Panel_Level_Completed);
		UM.T_Level_Credits = Label("T_Level_Credits", UM.Panel_Level_Completed);
		UM.T_Total_Credits = Label("T_Total_Credits", UM.Panel_Level_Completed);
		UM.T_Shots_Left = Label("T_Shots_Left", UM.Panel_In_Game_UI);
		GameObject Power = Make("Power", UM.Panel_In_Game_UI);
		FakeSliderFill Fill = Power.AddComponent<FakeSliderFill>();
		// One Slider is shared. Input_Control reads its value as shot power on mouse release and
		// sets it back to 0, and FakeSliderFill is given the same slider and an Image beside it.
		Fill.powerSlider = IC.Power_Slider = Power.AddComponent<Slider>();
		Fill.fakeFillImage = Power.AddComponent<Image>();
		// With the stub's AddForce, shot speed is power × Force × 0.02, so power 0.2 gives 0.2 ×
		// 1000 × 0.02 = 4 units per second.
		IC.Force = 1000;

		// IC.Ball is this Rigidbody. Program moves the ball by its velocity, since nothing else
		// simulates it.
		GameObject Ball = Make("Ball", Tag: "ball");
		Ball.AddComponent<MeshFilter>();
		IC.Ball = Ball.AddComponent<Rigidbody>();
		Ball.AddComponent<SphereCollider>();
		Ball.AddComponent<AudioSource>();
		Ball.AddComponent<Ball_Fall_Control>();

		GameObject Follow = Make("Ball_Follow", Tag: "Ball_Follow");
		Follow.AddComponent<Ball_Follow>().Target_Ball = Ball.transform;
		UM.CR = Follow.AddComponent<Camera_Rotation>();
		UM.CR.Speed = 45;
		Follow.AddComponent<TrailRenderer>();
		// Input_Control pushes the ball along Cam_Parent.forward, so turning this follower, which
		// also carries Camera_Rotation, aims the shot.
		UM.Cam_Parent = Follow.transform;
		// The target sits 2 up and 4 behind the follower, pitched 20° about X.
		GameObject Target = Make("Cam_Target", Follow, "Cam_Target");
		Target.transform.localPosition = new Vector3(0, 2, -4);
		Target.transform.localEulerAngles = new Vector3(20, 0, 0);
		Start_Game SG = Make("Start_Game").AddComponent<Start_Game>();
		SG.Ball = Ball;
		SG.Ball_Follower = Follow.transform;

		GameObject Path = Make("Cam_Path");
		Check_Cam_Path CCP = Path.AddComponent<Check_Cam_Path>();
		CCP.SA = Path.AddComponent<SplineAnimator>();
		// The stub's animator adds speed × deltaTime to passedTime each frame, so at 0.25 it runs
		// the path from 0 to 1 in 4 seconds.
		CCP.SA.speed = 0.25f;
		CCP.Cam_UI = Cam_UI;
		CCP.Instantiated_Canvas = Make("Canvas_Skip");
		CCP.IM = Make("Instructions").AddComponent<Instruction_Manager>();
		// Starts hidden; Instruction_Manager.Show_Instructions opens it.
		CCP.IM.Panel_Instructions = Make("Panel_Instructions", CCP.IM.gameObject, Active: false);

		// Camera.main looks for the MainCamera tag, and Input_Control reaches Replay_System
		// through Camera.main.
		GameObject Cam = Make("Main Camera", Follow, "MainCamera");
		Cam.AddComponent<Camera>();
		Replay_System RS = Cam.AddComponent<Replay_System>();
		RS.Ball = Ball.transform;
		RS.Cam = Follow.transform;
		RS.Frame_Rate = 10;
		RS.Delta_Multiplayer = 20;
		RS.Canvas_Replay = Make("Canvas_Replay", Active: false);
		CA.BPr = Cam.AddComponent<Blocking_Prevention>();
		CA.BPr.MatSolid = new Material { shader = new Shader { name = "Standard" } };
		CA.BPr.MatTrans = new Material { shader = new Shader { name = "Transparent" } };
		CA.BPr.ColTrans = new Color(1, 1, 1, 0.3f);
		CA.Arrow = Make("Arrow");

		// One inactive applause object is shared by every track's End_Trigger.
		GameObject Applause = Make("Audio_Applause", Active: false);
		Applause.AddComponent<AudioSource>();
		GameObject Holder = Make("Tracks");
		Enable_Track ET = Holder.AddComponent<Enable_Track>();
		ET.SA = CCP.SA;
		ET.UM = UM;
		ET.Tracks = new List<GameObject>();
		// Fifty tracks get identical Level_Details (2 hits, 100 full and 50 half credits). All
		// start inactive, so GameObject.Find and the host loop see only a track that has been
		// turned on.
		for (int i = 1; i <= 50; i++)
		{
			GameObject Track = Make("Track_" + i, Holder, Active: false);
			Track_Data TD = Track.AddComponent<Track_Data>();
			TD.LD = Track.AddComponent<Level_Details>();
			TD.LD.Max_Hits = 2;
			TD.LD.Full_Credits = 100;
			TD.LD.Half_Credits = 50;
			// The three points are added in order, and the stub's Spline follows its children in
			// that order, from local z -10 to 10.
			TD.S = Make("Spline", Track).AddComponent<Spline>();
			foreach (float Z in new[] { -10f, 0f, 10f })
			{
				Make("Point", TD.S.gameObject).transform.localPosition = new Vector3(6, 5, Z);
			}
			Make("startposition", Track);
			Make("Fall_Detector", Track, "Fall_Detector").transform.localPosition = new Vector3(0, -5, 0);
			GameObject Replay = Make("Replay_Trigger", Track);
			Replay.AddComponent<Start_Replay_Trigger>();
			Replay.transform.localPosition = new Vector3(0, 0, 5);
			GameObject End = Make("End", Track);
			End.AddComponent<AudioSource>();
			End.AddComponent<SphereCollider>();
			End.AddComponent<End_Trigger>().Audio_Applause = Applause;
			End.transform.localPosition = new Vector3(0, 0, 10);
			// Children were placed by local offsets while the track sat at the origin, so moving
			// it last carries them along: Track_3 lands at x = 60, with its End at (60, 0, 10).
			Track.transform.position = new Vector3(20 * i, 0, 0);
			ET.Tracks.Add(Track);
		}
		return UM;
	}

	/// <summary>
	/// Parenting happens before SetActive, and an inactive object is hidden from Find, FindWithTag
	/// and the host loop. A null Parent leaves the object at the scene root.
	/// </summary>
	public static GameObject Make (string Name, GameObject Parent = null, string Tag = "Untagged", bool Active = true)
	{
		GameObject G = new GameObject(Name) { tag = Tag };
		if (Parent)
		{
			G.transform.SetParent(Parent.transform);
		}
		G.SetActive(Active);
		return G;
	}

	/// <summary>
	/// Adds a Text to a new child named for its field, so the label can also be found by name.
	/// </summary>
	static Text Label (string Name, GameObject Parent)
	{
		return Make(Name, Parent).AddComponent<Text>();
	}
}
