/*
 * Checks the menu buttons, ad calls, scene loading and the small visual effects: pausing, the
 * next-level, main menu and store loads, editor-only shortcuts, billing-gated purchases, banner
 * and interstitial order, analytics on completion, see-through blocks, camera follow and angle,
 * text blinking, button pulsing and the splash. Ad calls are read from Ad.Asked, analytics from
 * the manager's Events list and loads from Application.loadedLevel, all reset by Fresh_Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Menu_Ads_And_Effects_Tests : Fresh_Start
{
	[Fact]
	public void Pause_Stops_Time_And_Resume_Undoes_It ()
	{
		UI_Manager UM = Level(1);
		// Pausing freezes time, swaps the in-game panel for the pause panel, asks for a banner and
		// logs the button press; resuming restores each of these and hides the banner.
		UM.On_Click_Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(UM.Panel_Pause.activeSelf);
		Assert.False(UM.Panel_In_Game_UI.activeSelf);
		Assert.Equal("Show_Banner", Ad.Asked[^1]);
		Assert.Contains("Button Hit: Pause", UM.googleAnalytics.Events);

		UM.On_Click_Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(UM.Panel_Pause.activeSelf);
		Assert.True(UM.Panel_In_Game_UI.activeSelf);
		Assert.Equal("Hide_Banner", Ad.Asked[^1]);
	}

	[Fact]
	public void Next_Level_Main_Menu_And_Store_Load_Through_The_Loading_Manager ()
	{
		UI_Manager UM = Level(4);
		GameObject Loading = Object.FindObjectOfType<Loading_Manager>().Loading_Screen;
		// Next Level stores 5 as the selected level and shows the loading screen; 0.12 seconds
		// later it reloads the current scene index, 3, which brings back the splash objects.
		Application.loadedLevel = 3;
		UM.On_Click_Next_Level();
		Assert.Equal(5, PlayerPrefs.GetInt("Selected_Level"));
		Assert.True(Loading.activeSelf);
		Host.Run(0.12f);
		Assert.False(UM);
		Assert.False(Loading.activeSelf);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(GameObject.Find("Splash"));

		UM = Game_Scene.Build();
		Host.Run(0.6f);
		// Main Menu loads scene 1 after the same 0.12-second delay.
		UM.On_Click_Main_Menu();
		Host.Run(0.12f);
		Assert.Equal(1, Application.loadedLevel);

		UM = Game_Scene.Build();
		Host.Run(0.6f);
		// Store's load of scene 2 lands between 0.9 and 1.1 seconds after the click.
		UM.On_Click_Store();
		Host.Run(0.9f);
		Assert.Equal(1, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Space_Key_Completes_Only_In_The_Editor_More_Games_And_Unpaid_Purchases ()
	{
		UI_Manager UM = Level(1);
		// Space completes the level only while Application.isEditor is true.
		Input.Release(KeyCode.Space);
		Host.Run(Host.Frame);
		Assert.False(UM.Panel_Level_Completed.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Credits"));
		Application.isEditor = true;
		Input.Release(KeyCode.Space);
		Host.Run(Host.Frame);
		Assert.True(UM.Panel_Level_Completed.activeSelf);

		// More Games opens the store page, which shows up as a console line, and logs the button
		// press.
		UM.On_Click_More_Games();
		Assert.Contains("Open URL https://play.google.com/store/apps/developer?id=Example+Studio", Output.ToString());
		Assert.Contains("Button Hit: More Games", UM.googleAnalytics.Events);

		// With Billing.Paid false, neither purchase sets its PlayerPrefs key.
		UM.On_Click_Remove_Ads();
		UM.On_Click_Purchase_All_Levels();
		Assert.Equal(0, PlayerPrefs.GetInt("Purchase_No_Ads") + PlayerPrefs.GetInt("Purchase_All_Levels"));
	}

	[Fact]
	public void Banner_On_Start_And_Interstitial_Behind_Its_Black_Panel ()
	{
		Game_Scene.Make("Banner").AddComponent<BannerOnStart>();
		GameObject Panel = Game_Scene.Make("Black_Panel", Active: false);
		Game_Scene.Make("Ad").AddComponent<Show_Ad>().black_panel = Panel;
		// With timeScale at 0.5, both components act on their first frame: the interstitial comes
		// first, then a banner request and show, and the black panel is raised. The panel drops
		// between 0.9 and 1.1 seconds later, and the time scale returns to 1.
		Time.timeScale = 0.5f;
		Host.Run(Host.Frame);
		Assert.Equal(new[] { "ShowInterstitial", "RequestBanner", "Show_Banner" }, Ad.Asked);
		Assert.True(Panel.activeSelf);

		Host.Run(0.9f);
		Assert.True(Panel.activeSelf);
		Host.Run(0.2f);
		Assert.False(Panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Watched_Videos_Go_Out_With_The_Level_On_Completion ()
	{
		UI_Manager UM = Level(3);
		UM.ET.Video_Count_Increase();
		UM.ET.Video_Count_Increase();
		// Completion logs the level result and then that level's video count, 2 here, within 0.6
		// seconds.
		UM.Open_Panel_Level_Completed();
		Host.Run(0.6f);
		Assert.Equal(new[] { "Level Result: Level 3 Complete", "Video Counts: Level 3 - 2" }, UM.googleAnalytics.Events);
	}

	[Fact]
	public void Blocking_Prevention_Sees_Through_Blocks_Once_Active ()
	{
		Blocking_Prevention BP = Game_Scene.Make("Camera").AddComponent<Blocking_Prevention>();
		BP.MatSolid = new Material { shader = new Shader { name = "Standard" } };
		BP.MatTrans = new Material { shader = new Shader { name = "Transparent" } };
		BP.ColTrans = new Color(1, 1, 1, 0.3f);
		GameObject Block = Game_Scene.Make("Block");
		Material Mat = Block.AddComponent<MeshRenderer>().material = new Material { shader = BP.MatSolid.shader, color = new Color(1, 0, 0) };
		Collider C = Block.AddComponent<BoxCollider>();
		Block.AddComponent<Block_Data>();

		// An inactive BP ignores the block. Once active, it swaps the block's shader to MatTrans's
		// and its colour to ColTrans, and on exit it restores the shader and the block's own red.
		BP.gameObject.SendMessage("OnTriggerEnter", C);
		Assert.Equal("Standard", Mat.shader.name);
		BP.IsActive = true;
		BP.gameObject.SendMessage("OnTriggerEnter", C);
		Assert.Equal("Transparent", Mat.shader.name);
		Assert.Equal(BP.ColTrans, Mat.color);
		BP.gameObject.SendMessage("OnTriggerExit", C);
		Assert.Equal("Standard", Mat.shader.name);
		Assert.Equal(new Color(1, 0, 0), Mat.color);
	}

	[Fact]
	public void Camera_Keeps_Behind_Its_Target_And_Takes_The_Start_Points_Angle ()
	{
		Transform Target = Game_Scene.Make("Target").transform;
		Target.position = new Vector3(3, 1, 0);
		Target.eulerAngles = new Vector3(0, 90, 0);
		Smooth_Animation SA = Game_Scene.Make("Camera").AddComponent<Smooth_Animation>();
		SA.target = Target;
		// The target at (3, 1, 0) faces +x, so after five seconds the camera sits 10 behind and 5
		// above it, at (−7, 6, 0), looking at it.
		Host.Run(5);
		Assert.True(Near(new Vector3(-7, 6, 0), SA.transform.position));
		Vector3 Look = Target.position - SA.transform.position;
		Assert.True(Near(Look * (1 / Look.magnitude), SA.transform.forward));

		Set_Cam_Angle SCA = Game_Scene.Make("Cam_Angle").AddComponent<Set_Cam_Angle>();
		SCA.Set_Default_Angle();
		// The default tilt is 25 degrees of pitch.
		Assert.Equal(25, SCA.transform.localEulerAngles.x, 3);
		// Of the two Points triggers, the camera keeps the 90-degree yaw of 0000 and ignores the
		// 180 of 0001.
		foreach (string Name in new[] { "0000", "0001" })
		{
			GameObject Point = Game_Scene.Make(Name, Tag: "Points");
			Point.transform.eulerAngles = new Vector3(0, Name == "0000" ? 90 : 180, 0);
			SCA.gameObject.SendMessage("OnTriggerEnter", Point.AddComponent<BoxCollider>());
		}
		Assert.True(Near(new Vector3(0, 90, 0), SCA.transform.eulerAngles));
	}

	[Fact]
	public void Text_Blinks_Until_Stopped_And_Button_Pulses ()
	{
		GameObject G = Game_Scene.Make("Blink");
		Text T = G.AddComponent<Text>();
		Blink_Text B = G.AddComponent<Blink_Text>();
		B.Max_Col = new Color(1, 1, 1, 1);
		B.Min_Col = B.Col_Blank = new Color(1, 1, 1, 0);
		B.Speed = 5;
		B.Start_On_Start = true;
		// At Speed 5, Dir reads 1 at 0.7 seconds and 0 at 1.3 seconds; Stop_Blink then sets
		// Col_Blank and disables the blinker.
		Host.Run(0.7f);
		Assert.Equal(1, B.Dir);
		Host.Run(0.6f);
		Assert.Equal(0, B.Dir);
		B.Stop_Blink();
		Assert.Equal(B.Col_Blank, T.color);
		Assert.False(B.enabled);

		Button_Blink BB = G.AddComponent<Button_Blink>();
		BB.Max_Scale = 2;
		BB.Interval = 1;
		BB.Speed = 10;
		// With a 1-second Interval, the pulse reaches Max_Scale 2 within 0.9 seconds and is back
		// at 1 by 1.9 seconds.
		Host.Run(0.9f);
		Assert.True(Near(Vector3.one * 2, G.transform.localScale));
		Host.Run(1);
		Assert.True(Near(Vector3.one, G.transform.localScale));
	}

	[Fact]
	public void Splash_Loads_The_Main_Menu_And_Keeps_Its_Objects ()
	{
		Game_Scene.Make("Splash").AddComponent<GoToMainMenu>().Loading_Time = 2;
		GameObject Kept = Game_Scene.Make("Kept");
		Kept.AddComponent<DontDestroy_OnLOad>();
		// With Loading_Time 2, the splash is still present at 1.9 seconds and scene 1 is loaded by
		// 2.1 seconds, while the object with DontDestroy_OnLOad survives the load.
		Host.Run(1.9f);
		Assert.True(GameObject.Find("Splash"));
		Host.Run(0.2f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(GameObject.Find("Splash"));
		Assert.True(Kept);
	}
}
