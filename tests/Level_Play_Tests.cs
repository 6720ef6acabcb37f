/*
 * Plays the game scene end to end through Fresh_Start.Level, which sets Selected_Level, builds the
 * scene and runs 0.6 seconds of its intro. The tests cover level setup, the camera walkthrough,
 * shooting, falling, holing out, failing on shots and the replay, checking panels, texts,
 * PlayerPrefs and analytics events. Where a test plays a level a second time, Host.Clear empties
 * the scene while PlayerPrefs keep their values, so the second run sees credits already earned or
 * instructions already shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level_Play_Tests : Fresh_Start
{
	[Fact]
	public void Level_Start_Turns_On_The_Selected_Track_And_Places_The_Ball ()
	{
		PlayerPrefs.SetInt("Selected_Ball", 3);
		UI_Manager UM = Level(2);
		GameObject Track = GameObject.Find("Track_2");
		Transform Ball = UM.GetComponent<Input_Control>().Ball.transform;

		// The selected track is lifted out of its Tracks parent and that parent is removed; the
		// track's Level_Details and spline are handed to the UI manager and the spline animator.
		Assert.Null(Track.transform.parent);
		Assert.False(GameObject.Find("Tracks"));
		Assert.Same(Track.GetComponent<Level_Details>(), UM.LD);
		Assert.Same(Track.GetComponent<Track_Data>().S, Object.FindObjectOfType<SplineAnimator>().spline);
		// Level 2 starts the ball at (40, 0, 0), using the mesh for the Selected_Ball choice.
		Assert.Equal(new Vector3(40, 0, 0), Ball.position);
		Assert.Equal("Ball_3", Ball.GetComponent<MeshFilter>().mesh.name);
		Assert.Equal("Shots Remaining : 3", UM.T_Shots_Left.text);
	}

	[Fact]
	public void Level_One_Opens_The_Game_And_Shows_The_Instructions_The_First_Time_Only ()
	{
		UI_Manager UM = Level(1);
		Assert.True(UM.Panel_In_Game_UI.activeSelf);
		Assert.True(GameObject.Find("Panel_Instructions"));
		Assert.Equal(1, PlayerPrefs.GetInt("Instruction_Shown"));

		// Host.Clear keeps PlayerPrefs, so Instruction_Shown being 1 hides the panel on the second
		// run.
		Host.Clear();
		Level(1);
		Assert.False(GameObject.Find("Panel_Instructions"));
	}

	[Fact]
	public void Walkthrough_Flies_The_Spline_Then_The_Camera_Comes_To_Play ()
	{
		UI_Manager UM = Level(2);
		Camera Cam = Camera.main;
		Assert.True(GameObject.Find("Canvas_Skip"));
		Assert.Equal("Cam_Path", Cam.transform.parent.name);
		Assert.False(UM.Panel_In_Game_UI.activeSelf);

		// After four seconds the walkthrough ends: the skip canvas and the spline are gone and the
		// camera is reparented to Ball_Follow. About 2.2 seconds later the play UI shows and the
		// camera settles at (0, 2, −4) with a field of view of 48. Blocking prevention switches on
		// 1.6 seconds after that.
		Host.Run(4);
		Assert.False(GameObject.Find("Canvas_Skip"));
		Assert.False(GameObject.Find("Spline"));
		Assert.Equal("Ball_Follow", Cam.transform.parent.name);

		Host.Run(2.2f);
		Assert.True(UM.Panel_In_Game_UI.activeSelf && UM.Panel_Gizmos.activeSelf && GameObject.Find("Arrow"));
		Assert.Equal(new Vector3(0, 2, -4), Cam.transform.localPosition);
		Assert.Equal(48, Cam.fieldOfView);
		Assert.False(Cam.GetComponent<Blocking_Prevention>().IsActive);
		Host.Run(1.6f);
		Assert.True(Cam.GetComponent<Blocking_Prevention>().IsActive);
	}

	[Fact]
	public void Skipping_The_Walkthrough_Ends_It_Early_And_Logs_The_Skip ()
	{
		UI_Manager UM = Level(2);
		Host.Run(0.4f);
		// Skipping takes two calls, one ending the path and one raising the skip event, and the
		// event logs a level-tagged analytics entry.
		Object.FindObjectOfType<Check_Cam_Path>().End_Walkthrough();
		UM.ET.OnSkipping_Walkthrough();
		Assert.False(GameObject.Find("Canvas_Skip"));
		Assert.Contains("Walkthrough: Level 2 Skip", UM.googleAnalytics.Events);

		Host.Run(2.2f);
		Assert.True(UM.Panel_In_Game_UI.activeSelf);
	}

	[Fact]
	public void Shot_Pushes_The_Ball_Along_The_Aim_With_The_Power ()
	{
		UI_Manager UM = Level(1);
		Input_Control IC = UM.GetComponent<Input_Control>();
		Transform Ball = IC.Ball.transform;
		IC.Power_Slider.value = 0.5f;
		Host.Run(Host.Frame);
		Assert.Equal(0.5f, IC.Power_Slider.GetComponent<Image>().fillAmount);

		// A zero-power release is not counted. A power of 0.5 gives a speed of 10 along the aim,
		// so speed is 20 per unit of power; afterwards the slider resets to 0 and Last_Position
		// holds where level 1's ball started, (20, 0, 0).
		Shoot(IC, 0);
		Assert.Equal(3, UM.Shots_Left);
		Shoot(IC, 0.5f);
		Assert.Equal(new Vector3(0, 0, 10), IC.Ball.velocity);
		Assert.Equal(0, IC.Power_Slider.value);
		Assert.Equal(2, UM.Shots_Left);
		Assert.Equal(new Vector3(20, 0, 0), IC.Last_Position);

		// The camera parent follows the ball to its new position each frame.
		Ball.position = new Vector3(20, 0, 6);
		Host.Run(Host.Frame);
		Assert.Equal(Ball.position, UM.Cam_Parent.position);

		// One second of the camera rotator turns the aim about 45 degrees, and the next shot adds
		// 10 along that new forward direction to the existing velocity.
		UM.CR.enabled = true;
		Host.Run(1);
		Assert.InRange(UM.Cam_Parent.eulerAngles.y, 44, 46);
		Vector3 Before = IC.Ball.velocity, Aim = UM.Cam_Parent.forward;
		Shoot(IC, 0.5f);
		Assert.True(Near(Aim * 10, IC.Ball.velocity - Before));

		// With input disabled, a release is ignored and the count stays at 1.
		IC.enabled = false;
		Shoot(IC, 0.5f);
		Assert.Equal(1, UM.Shots_Left);
	}

	[Fact]
	public void Falling_Sends_The_Ball_Back_To_Its_Last_Position ()
	{
		Input_Control IC = Level(2).GetComponent<Input_Control>();
		Transform Ball = IC.Ball.transform;
		Shoot(IC, 0.5f);
		Ball.position += new Vector3(0, -5, 3);
		// Touching an object that is not a fall detector leaves the ball where it is; only a hit
		// on an object tagged Fall_Detector resets it.
		Ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("End") });
		Host.Run(0.1f);
		Assert.NotEqual(IC.Last_Position, Ball.position);

		Ball.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindWithTag("Fall_Detector") });
		Host.Run(0.04f);
		// The reset puts the ball back at Last_Position, here level 2's start, stopped and
		// kinematic with its sound playing; by 0.16 seconds it is dynamic again.
		Assert.Equal(new Vector3(40, 0, 0), Ball.position);
		Assert.Equal(Vector3.zero, IC.Ball.velocity);
		Assert.True(IC.Ball.isKinematic);
		Assert.True(Ball.GetComponent<AudioSource>().isPlaying);
		Host.Run(0.12f);
		Assert.False(IC.Ball.isKinematic);
	}

	[Fact]
	public void Hole_Completes_The_Level_With_Full_Then_Half_Credits ()
	{
		UI_Manager UM = Level(2);
		Input_Control IC = UM.GetComponent<Input_Control>();
		GameObject End = GameObject.Find("End");
		// Holing out disables input, shows the completed panel, plays the hole sound, disables the
		// hole's collider, awards 100 credits and records Levels_Played as 2. The applause clone
		// plays its sound about a second later.
		Ball_Enters("End", IC);
		Assert.True(IC.IsCompleted);
		Assert.False(IC.enabled);
		Assert.True(UM.Panel_Level_Completed.activeSelf);
		Assert.Equal("Level 2 Completed", UM.T_Level_Completed.text);
		Assert.Equal("Level Credits +100", UM.T_Level_Credits.text);
		Assert.Equal(100, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(2, PlayerPrefs.GetInt("Levels_Played"));
		Assert.True(End.GetComponent<AudioSource>().isPlaying);
		Assert.False(End.GetComponent<Collider>().enabled);
		Host.Run(1.1f);
		Assert.Contains("Audio_Applause(Clone) played its sound", Output.ToString());

		// Finishing a level a second time pays half, 50, for a total of 150.
		Host.Clear();
		UM = Level(2);
		Ball_Enters("End", UM.GetComponent<Input_Control>());
		Assert.Equal("Level Credits +50", UM.T_Level_Credits.text);
		Assert.Equal("Total Credits : 150", UM.T_Total_Credits.text);

		Host.Clear();
		// Level 50 is treated as the last level: there is no Next button, and completing it shows
		// the all-levels message.
		UM = Level(50);
		Assert.False(UM.Button_Next.activeSelf);
		Ball_Enters("End", UM.GetComponent<Input_Control>());
		Assert.Equal("Congratulations!! \n You have completed all levels..", UM.T_Level_Completed.text);
	}

	[Fact]
	public void Out_Of_Shots_And_Not_In_The_Hole_Fails_The_Level ()
	{
		UI_Manager UM = Level(1);
		Input_Control IC = UM.GetComponent<Input_Control>();
		// Four shots bring Shots_Left to 0. The failed panel shows between 3.9 and 4.1 seconds
		// later and logs a fail event.
		for (int i = 0; i < 4; i++)
		{
			Shoot(IC, 0.5f);
		}
		Assert.Equal(0, UM.Shots_Left);
		Host.Run(3.9f);
		Assert.False(UM.Panel_Level_Failed.activeSelf);
		Host.Run(0.2f);
		Assert.True(UM.Panel_Level_Failed.activeSelf);
		Assert.Equal("Level 1 Failed", UM.T_Level_Failed.text);
		Assert.Contains("Level Result: Level 1 Fail", UM.googleAnalytics.Events);

		Host.Clear();
		UM = Level(1);
		IC = UM.GetComponent<Input_Control>();
		for (int i = 0; i < 3; i++)
		{
			Shoot(IC, 0.5f);
		}
		// Holing out on the last shot keeps the failure panel from showing.
		Ball_Enters("End", IC);
		Host.Run(4.2f);
		Assert.False(UM.Panel_Level_Failed.activeSelf);
	}

	[Fact]
	public void Replay_Records_From_Its_Trigger_And_Plays_The_Path_Back ()
	{
		UI_Manager UM = Level(2);
		Input_Control IC = UM.GetComponent<Input_Control>();
		Replay_System RS = Camera.main.GetComponent<Replay_System>();
		Transform Ball = IC.Ball.transform;
		Shoot(IC, 0.5f);
		// The replay trigger removes itself and starts recording; ten steps of 1 unit along z,
		// taken 0.1 seconds apart, make up the recorded path.
		Ball_Enters("Replay_Trigger", IC);
		Host.Run(Host.Frame);
		Assert.Equal(Replay_System.Replay_Status.Recording, RS.replayStatus);
		Assert.False(GameObject.Find("Replay_Trigger"));
		for (int i = 0; i < 10; i++)
		{
			Ball.position += new Vector3(0, 0, 1);
			Host.Run(0.1f);
		}

		Ball_Enters("End", IC);
		// About a second after holing out, recording stops. 1.2 seconds later the replay canvas
		// shows and playback starts, with the ball parented to the camera parent at level 2's
		// start (40, 0, 0). After 1.5 seconds the playback has reached a recorded z between 1 and
		// 9.
		Host.Run(1.1f);
		Assert.Equal(Replay_System.Replay_Status.RecordingStopped, RS.replayStatus);
		Host.Run(1.2f);
		Assert.True(RS.Canvas_Replay.activeSelf);
		Assert.Equal(Replay_System.Replay_Status.Playing, RS.replayStatus);
		Assert.Same(UM.Cam_Parent, Ball.parent);
		Assert.Equal(new Vector3(40, 0, 0), UM.Cam_Parent.position);
		Host.Run(1.5f);
		Assert.InRange(UM.Cam_Parent.position.z, 1, 9);
	}
}
