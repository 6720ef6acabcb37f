/*
 * Runs the in-level interface: the pause, resume, restart, next-level, store and main-menu
 * buttons, the shot counter, and the failed and completed panels. Start reads Selected_Level and
 * hides every panel, and 0.2 seconds later Load_Level_Details pulls the credit reward and the shot
 * limit from LD. Completing a level saves progress and credits to PlayerPrefs. Both result panels
 * ask the Replay_System on the main camera to stop recording one second later, which leads into
 * its playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour {

    public GoogleAnalyticsV4 googleAnalytics;

    //panels
    public GameObject Panel_Pause,Panel_In_Game_UI, Panel_Level_Failed,Panel_Level_Completed,Panel_Gizmos;
	public GameObject Loading_Screen;

	public Text T_Level_Failed, T_Level_Completed;

    //Shot Credits
    int Full_Credits, Half_Credits, Level_Credits;
    public Text T_Total_Credits,T_Level_Credits;

    /// <summary>
    /// In-memory copy of the Credits preference, loaded in Start and increased when a level is
    /// completed.
    /// </summary>
    int Total_Credits;

    public Camera_Rotation CR;


    // Shot count
    public Transform Cam_Parent;

    int Max_Shots;
    public Text T_Shots_Left;

    /// <summary>
    /// Set to Max_Shots by Load_Level_Details at runtime, and Update shows it every frame.
    /// </summary>
    [HideInInspector]
    public int Shots_Left;
    public Level_Details LD;
    public int Selected_Level;

    public Extra_Tracking ET;

	public GameObject Button_Next;
    void Start()
    {
        //Analystics
        ET = GetComponent<Extra_Tracking>();

        Selected_Level = PlayerPrefs.GetInt("Selected_Level", 1);
        // Until this delayed call runs, Level_Credits, Max_Shots and Shots_Left stay at 0.
        Invoke("Load_Level_Details", 0.2f);
        Panel_In_Game_UI.SetActive(false);
        Panel_Level_Failed.SetActive(false);
        Panel_Level_Completed.SetActive( false);
        Panel_Pause.SetActive(false);
		Loading_Screen.SetActive(false);
        Panel_Gizmos.SetActive(false);
        // Clears any pause carried over, since On_Click_Pause sets the global timeScale to 0.
        Time.timeScale = 1;

        Total_Credits = PlayerPrefs.GetInt("Credits", 0);

		// Level 50 is the last level, so there is no next level to offer.
		if (Selected_Level == 50) {

			Button_Next.SetActive (false);
		}
    }

    void Load_Level_Details()
    {

        Full_Credits = LD.Full_Credits;
        Half_Credits = LD.Half_Credits;

        // The full reward is paid only on the first clear: with Levels_Played 4, level 5 pays
        // Full_Credits, but replaying level 3 pays Half_Credits.
        if (PlayerPrefs.GetInt("Levels_Played", 0) < Selected_Level)
        {
            print("First Attempt");
            Level_Credits = Full_Credits;
        }
        else
        { 
            print("Not First Attempt");
            Level_Credits = Half_Credits;
        }

        // One shot more than LD.Max_Hits; for example, Max_Hits 3 gives 4 shots.
        Max_Shots = LD.Max_Hits + 1;
        Shots_Left = Max_Shots;
    }

    void Enable_Gizmos()
    {
        Panel_Gizmos.SetActive(true);
    }

    void Update()
    {
		//for level setting

        if (Application.isEditor && Input.GetKeyUp(KeyCode.Space))
        { 
            // Editor-only Space-key shortcut that completes the level at once.
            Open_Panel_Level_Completed();
        }

        T_Shots_Left.text = "Shots Remaining : "+ Shots_Left.ToString();
 
	}

    public void On_Click_Pause()
    {
        Ad.Show_Banner();
        Panel_Gizmos.SetActive(false);
        // timeScale 0 halts physics and scaled-time Invoke calls, including the replay system's
        // timers, until Resume sets it back to 1.
        Time.timeScale = 0;
        Panel_Pause.SetActive(true);
        Panel_In_Game_UI.SetActive(false);

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Button Hit").SetEventAction("Pause"));
    }

    public void On_Click_Resume()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(true);
        Time.timeScale = 1;
        Panel_Pause.SetActive(false);
        Panel_In_Game_UI.SetActive(true);
    }

    public void On_Click_Restart()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(false);
        Time.timeScale = 1;
        FindObjectOfType<Loading_Manager>().Load_Level(Application.loadedLevel, 0.1f,true);
    }

    public void On_Click_Main_Menu()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(false);
        Time.timeScale = 1;
        Loading_Screen.SetActive(true);
        FindObjectOfType<Loading_Manager>().Load_Level(1, 0.1f,false);
    }

    public void On_Click_Next_Level()
    {
        // Stores the next level before the reload, and Start in the reloaded scene reads it back.
        PlayerPrefs.SetInt("Selected_Level", Selected_Level+1);
        PlayerPrefs.Save();
        On_Click_Restart();
    }

    public void On_Click_More_Games()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Button Hit").SetEventAction("More Games"));
    }

    public void On_Click_Store()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(false);
        Time.timeScale = 1;
		FindObjectOfType<Loading_Manager> ().Load_Level (2, 1f,false);
    }

    public void On_Click_Remove_Ads()
    {
        FindObjectOfType<Unity_IAP>().BuyNoAds();
    }

    public void On_Click_Purchase_All_Levels()
    {
        FindObjectOfType<Unity_IAP>().BuyAllLevels();
    }

    public void Open_Panel_Level_Failed()
    {

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Level Result").SetEventAction("Level "+Selected_Level+" Fail"));
        Ad.Show_Banner();
        
        Panel_Gizmos.SetActive(false);
        Panel_Level_Failed.SetActive(true);
        Panel_In_Game_UI.SetActive(false);
        T_Level_Failed.text = "Level " + Selected_Level.ToString()  + " Failed";
        Invoke("Stop_Replay", 1);
    }

    public void Open_Panel_Level_Completed()
    {
        ET.OnCompleting();
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Level Result").SetEventAction("Level " + Selected_Level + " Complete"));
        Ad.Show_Banner();

        Panel_Gizmos.SetActive(false);

        // Levels_Played only ever rises, so replaying an earlier level keeps the highest cleared
        // level.
        if (PlayerPrefs.GetInt("Levels_Played", 0) < Selected_Level)
        {
            PlayerPrefs.SetInt("Levels_Played", Selected_Level);
            PlayerPrefs.Save();
        }

        // Adds the reward fixed in Load_Level_Details, then saves the new total straight away.
        Total_Credits += Level_Credits;

        PlayerPrefs.SetInt("Credits", Total_Credits);
        PlayerPrefs.Save();

        if (Selected_Level == 50)
        {
            T_Level_Completed.text = "Congratulations!! \n You have completed all levels..";
        }
        else
        {
            T_Level_Completed.text = "Level " + Selected_Level + " Completed";
		}
        T_Level_Credits.text ="Level Credits +" +Level_Credits.ToString();
        T_Total_Credits.text = "Total Credits : " + Total_Credits.ToString();

        Panel_Level_Completed.SetActive(true);
        Panel_In_Game_UI.SetActive(false);
        Invoke("Stop_Replay", 1);
    }

    void Stop_Replay()
    {

        // Needs a Replay_System on the camera tagged MainCamera, which Camera.main returns.
        Camera.main.GetComponent<Replay_System>().Stop_Recording_Replay();
    }

	void Enable_Camera_Rotation()
	{
		GameObject.FindWithTag ("Ball_Follow").GetComponent<Camera_Rotation> ().enabled = true;
	}


}
