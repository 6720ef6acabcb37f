/*
 * Drives the store scene, where the player browses balls and two tracks, buys them with credits
 * and picks one of each. Ownership, selection and credits live in PlayerPrefs under keys such as
 * Ball_N_Status (N from 1 to 7), Selected_Ball, IsPurchaseTrack_N, Selected_Track and Credits, and
 * Total_Credits mirrors Credits in memory. Next and Previous move a zero-based Current_Ball and
 * call Show_Ball, which reads ownership to choose between the lock with a price, the Select
 * button, or the "Selected" label. Set_Track does the same for Current_Track.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class Store_Script : MonoBehaviour {

	public List<GameObject> Balls;
	public GameObject Lock ;
	public List<int> Prices;
	public Text T_You_Have , T_Current_Price;

	/// <summary>
	/// Zero-based index into Balls and Prices, while Selected_Ball and the Ball_N_Status keys are
	/// one-based, hence the +1 and -1 conversions throughout.
	/// </summary>
	int Current_Ball;
	int Selected_Ball;

	public int Total_Credits;

	public GameObject Button_Unlock_All, Button_Select;

	public GameObject Loading_Screen;

	/// <summary>
	/// Static, so its value outlives this scene; On_Click_Play sets it true and On_Click_Main_Menu
	/// false before each loads the same scene index 1.
	/// </summary>
	public static bool Level_Request ;

    /// <summary>
    /// Only honoured in the Windows editor; Start clears it on every other platform, so Start never
    /// calls Reset_Data there.
    /// </summary>
    public bool Do_Rest;
    public GameObject Button_Purchase_ball;

    // Analytics
    public GoogleAnalyticsV4 GAV4;

    //Track Variables
	public Text T_Price_Track;
	public int price_Track;
	public GameObject Button_Track_Purchase,Button_Track_Select;
	public int Current_Track;
	public int Selected_Track;
	public GameObject Lock_Track;
    //track details
	public Renderer Track_Obj;
    public Texture T1, T2;

    public GameObject Popup;
    /// <summary>
    /// Restores the first-run state: only ball 1 owned and selected, zero credits, no purchases, no
    /// levels played, and track 0 selected.
    /// </summary>
    void Reset_Data()
    {
        //Ball Data
        PlayerPrefs.SetInt("Ball_1_Status", 1);
        for (int i = 2; i <= 7; i++)
        {
            PlayerPrefs.SetInt("Ball_" + i.ToString() + "_Status", 0);
        }
        //Ad, Credits, Purchase
        PlayerPrefs.SetInt("Purchase_No_Ads", 0);
        PlayerPrefs.SetInt("Selected_Ball", 1);
        PlayerPrefs.SetInt("Purchase_All_Balls", 0);

        PlayerPrefs.SetInt("Credits", 0);

        PlayerPrefs.SetInt("Levels_Played", 0);
        
        PlayerPrefs.SetInt("IsPurchaseTrack_1", 0);
        PlayerPrefs.SetInt("Selected_Track", 0);

        PlayerPrefs.Save();

    }

	void Start () {

        if(Application.platform != RuntimePlatform.WindowsEditor)
        {
            Do_Rest = false;
        }

        if (Do_Rest)
        {
            Reset_Data();
        }

        // Runs before Current_Track is read from PlayerPrefs, so it marks the track index set in
        // the inspector as owned; ball 1 is marked owned on every start.
        PlayerPrefs.SetInt("IsPurchaseTrack_" + Current_Track, 1);
        PlayerPrefs.SetInt("Ball_" + 1 + "_Status", 1);
        PlayerPrefs.Save();

        Loading_Screen.SetActive( false);

		Selected_Ball = PlayerPrefs.GetInt ("Selected_Ball", 1);
		Current_Ball =  Selected_Ball -1;

        //track data
        Current_Track = PlayerPrefs.GetInt("Selected_Track", 0);
		Selected_Track = Current_Track;

		Set_Track();

		if (PlayerPrefs.GetInt ("Purchase_All_Balls", 0) == 1) {
			Lock.SetActive (false);
			Button_Unlock_All.SetActive (false);
			T_Current_Price.text = string.Empty;
		}

		Total_Credits = PlayerPrefs.GetInt ("Credits", 0);
		Show_Ball (Current_Ball);

		Ad.Show_Banner ();
	}

	void Update () {
		// Rewritten every frame, so credit changes from purchases show without an explicit
		// refresh.
		T_You_Have.text = "You have " + Total_Credits + " Credits";
	}

	public void Unlock_All_Balls(){
		Lock.SetActive (false);
		Button_Unlock_All.SetActive (false);
		Button_Select.SetActive (true);
        Button_Purchase_ball.SetActive(false);
		T_Current_Price.text = string.Empty;
		// Marks keys Ball_1 to Ball_7 as owned, also unlocks track 1, and then refreshes the track
		// buttons.
		for (int i = 1; i < 8; i++) {
			PlayerPrefs.SetInt ("Ball_" + i.ToString () + "_Status", 1);
		}
        PlayerPrefs.SetInt("IsPurchaseTrack_1", 1);
        Set_Track();
        PlayerPrefs.Save ();
	}

	public void On_Click_Next(){
		Current_Ball++;
		// Wraps around: with 7 balls, index 6 goes to 0 here, and Previous takes 0 to 6.
		if(Current_Ball == Balls.Count){
			Current_Ball = 0;
		}
		Show_Ball (Current_Ball);
	}

	public void On_Click_Previous(){
		Current_Ball--;
		if(Current_Ball < 0 ){
			Current_Ball = Balls.Count-1;
		}
		Show_Ball (Current_Ball);
	}

	void Show_Ball(int Ball_Num){

		for (int i = 0; i < Balls.Count; i++) {
			if (i == Ball_Num) {
				Balls [i].SetActive (true);
			} else {
				Balls [i].SetActive (false);
			}
		}

		if (PlayerPrefs.GetInt ("Purchase_All_Balls", 0) == 1) {

			Lock.SetActive (false);
			// Compares the one-based selection with the zero-based index plus one; for example,
			// Selected_Ball 3 matches Current_Ball 2.
			if (Selected_Ball == Current_Ball + 1) {

                Button_Purchase_ball.SetActive(false);
                Button_Select.SetActive(false);
                T_Current_Price.text = "Selected";

			}else{

                Button_Purchase_ball.SetActive(false);
                Button_Select.SetActive (true);
				T_Current_Price.text = string.Empty;

			}

		}else if (PlayerPrefs.GetInt ("Ball_" + (Ball_Num + 1).ToString () + "_Status", 0) == 1) {

			Lock.SetActive (false);
			if (Selected_Ball == Current_Ball + 1) {

                Button_Purchase_ball.SetActive(false);
                Button_Select.SetActive(false);
                T_Current_Price.text = "Selected";

			}else{

                Button_Purchase_ball.SetActive(false);
                Button_Select.SetActive (true);
				T_Current_Price.text = string.Empty;

			}
		} else {

            
            Lock.SetActive (true);
			Button_Select.SetActive (false);

			// Prices needs one entry per ball in the same order as Balls, since it is indexed by
			// Current_Ball.
			T_Current_Price.text = Prices [Current_Ball].ToString () + " Credits to Unlock";
            Button_Purchase_ball.SetActive(true);
        }
	}

	public void On_Click_Select(){
        print("On Click Select");
		if (PlayerPrefs.GetInt ("Ball_" + (Current_Ball+1).ToString () + "_Status", 0) == 1) {
            print("Ball is purchased");
            Lock.SetActive (false); 
			Selected_Ball = Current_Ball + 1;
			T_Current_Price.text = "Selected";
			PlayerPrefs.SetInt ("Selected_Ball", Selected_Ball);
			PlayerPrefs.Save ();
			Button_Select.SetActive (false);
            

		}else if(Total_Credits >= Prices [Current_Ball]){

            // A ball the player does not own is bought when affordable; for example, 500 credits
            // and a price of 300 leave 200. The ball becomes owned but not selected, so a second
            // click on Select is needed.
            print("Price is purchasable");
            Total_Credits -= Prices [Current_Ball];
			PlayerPrefs.SetInt ("Credits", Total_Credits);
			PlayerPrefs.Save ();
            GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Game Money Purchase").SetEventAction("Ball "+ ( Current_Ball+ 1) + " Purchase"));

            PlayerPrefs.SetInt ("Ball_" + (Current_Ball+1).ToString () + "_Status", 1);
			PlayerPrefs.Save ();
			T_Current_Price.text = string.Empty;

            Lock.SetActive(false);
			Button_Purchase_ball.SetActive (false);
			Button_Select.SetActive (true);

		}else{
			
            //Popup
				Popup.SetActive(true);
		}
	}

	public void On_Click_Purchase_All_Balls(){

		FindObjectOfType<Unity_IAP> ().BuyUnlockAll ();

	}

	public void On_Click_Main_Menu(){

		Ad.Hide_Banner ();
		Level_Request = false;
		FindObjectOfType<Loading_Manager> ().Load_Level (1,0.1f,false);
	}

	public void On_Click_Play(){
		Ad.Hide_Banner ();

		Level_Request = true;
		FindObjectOfType<Loading_Manager> ().Load_Level (1, 0.1f,false);
	}

	public void On_More_Games_Clicked(){

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

        GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Button Hit").SetEventAction("More Games"));
    }

    //track
    public void Swap_Track()
    {
        // The index toggles only between 0 and 1, and the track renderer's texture swaps between
        // T1 and T2 to preview the choice.
        if(Current_Track == 0)
        {
            Current_Track = 1;
			Track_Obj.material.mainTexture = T2;
        }
        else
        {
            Current_Track = 0;
			Track_Obj.material.mainTexture = T1;
        }
        Set_Track();
    }

    public void Set_Track()
    {
        
        // Three states, checked in order: the selected track shows "Selected", an owned one shows
        // the Select button, and any other shows the lock, the price and the Purchase button.
        if(Current_Track == Selected_Track)
        {

            Button_Track_Purchase.SetActive(false);
            Button_Track_Select.SetActive(false);
            Lock_Track.SetActive(false);
            T_Price_Track.text = "Selected";

        }else if(PlayerPrefs.GetInt("IsPurchaseTrack_" + Current_Track, 0) == 1)
        {

            Button_Track_Purchase.SetActive(false);
            Button_Track_Select.SetActive(true);
            Lock_Track.SetActive(false);
            T_Price_Track.text = string.Empty;

        }else{

            Button_Track_Purchase.SetActive(true);
            Button_Track_Select.SetActive(false);
            Lock_Track.SetActive(true);
            T_Price_Track.text = price_Track.ToString()+" Credits to unlock.";

        }

    }

    public void Purchase_Track()
    {

        if (Total_Credits >= price_Track)
        {
            Total_Credits -= price_Track;
            // Always writes the key for track 1, whatever Current_Track is, and Set_Track then
            // shows the Select button for it.
            PlayerPrefs.SetInt("IsPurchaseTrack_1", 1);
            PlayerPrefs.SetInt("Credits", Total_Credits);
            PlayerPrefs.Save();

            Set_Track();
            GAV4.LogEvent(new EventHitBuilder().SetEventCategory("Game Money Purchase").SetEventAction("Track 2 Purchase"));
        }
        else
        {
               //Popup
				Popup.SetActive(true);
        }
    }


	public void Select_Track()
	{

		// Persists the previewed track as the selection, so Set_Track then shows "Selected".
		Selected_Track = Current_Track;
		PlayerPrefs.SetInt("Selected_Track", Selected_Track);
		PlayerPrefs.Save();
		Set_Track();
	}
}
