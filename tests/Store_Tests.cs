/*
 * Exercises the store scene: the ball carousel with credit purchases and selection, the purchase
 * and selection of the second track, billing-gated unlocks and the buttons that leave the store.
 * The Store helper sets the starting Credits and builds a Store_Script whose public GameObject and
 * Text fields are filled by reflection with children of the same names. It gives the script seven
 * balls priced 100 to 700 and runs one frame, so the first ball shows as selected.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Store_Tests : Fresh_Start
{
	// The store scene after the splash, its buttons, locks and texts named as its fields.
	static Store_Script Store (int Credits)
	{
		PlayerPrefs.SetInt("Credits", Credits);
		Game_Scene.Keep_Splash_Objects();
		GameObject G = Game_Scene.Make("Store");
		Store_Script S = G.AddComponent<Store_Script>();
		// Only GameObject and Text fields are filled here; the other instance fields are set by
		// hand below.
		foreach (FieldInfo F in typeof(Store_Script).GetFields().Where(F => !F.IsStatic))
		{
			if (F.FieldType == typeof(GameObject))
			{
				F.SetValue(S, Game_Scene.Make(F.Name, G));
			}
			else if (F.FieldType == typeof(Text))
			{
				F.SetValue(S, Game_Scene.Make(F.Name, G).AddComponent<Text>());
			}
		}
		// Popup starts hidden so that a failed purchase can be seen turning it on.
		S.Popup.SetActive(false);
		S.Balls = Enumerable.Range(1, 7).Select(i => Game_Scene.Make("Ball_" + i, G)).ToList();
		S.Prices = Enumerable.Range(1, 7).Select(i => 100 * i).ToList();
		S.GAV4 = Object.FindObjectOfType<GoogleAnalyticsV4>();
		S.Track_Obj = G.AddComponent<MeshRenderer>();
		S.Track_Obj.material = new Material();
		S.T1 = new Texture();
		S.T2 = new Texture();
		S.price_Track = 100;
		Host.Run(Host.Frame);
		return S;
	}

	[Fact]
	public void Ball_Shop_Walks_Buys_And_Selects_Balls ()
	{
		Store_Script S = Store(250);
		Assert.Equal("Selected", S.T_Current_Price.text);
		Assert.Equal("You have 250 Credits", S.T_You_Have.text);

		// Previous wraps from ball 1 to ball 7, which is locked at 700; Next wraps back to ball 1,
		// which is already selected.
		S.On_Click_Previous();
		Assert.True(S.Balls[6].activeSelf && S.Lock.activeSelf && S.Button_Purchase_ball.activeSelf);
		Assert.Equal("700 Credits to Unlock", S.T_Current_Price.text);
		S.On_Click_Next();
		Assert.True(S.Balls[0].activeSelf);
		Assert.Equal("Selected", S.T_Current_Price.text);

		S.On_Click_Next();
		// Selecting locked ball 2 buys it: 250 − 200 leaves 50, Ball_2_Status becomes 1 and an
		// analytics event is logged. A second Select makes it the Selected_Ball.
		S.On_Click_Select();
		Assert.Equal(50, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(1, PlayerPrefs.GetInt("Ball_2_Status"));
		Assert.Contains("Game Money Purchase: Ball 2 Purchase", S.GAV4.Events);
		Assert.True(S.Button_Select.activeSelf);
		Assert.False(S.Lock.activeSelf);
		S.On_Click_Select();
		Assert.Equal(2, PlayerPrefs.GetInt("Selected_Ball"));
		Assert.Equal("Selected", S.T_Current_Price.text);

		S.On_Click_Next();
		// Ball 3 costs 300, more than the 50 left, so only the popup shows and nothing is saved.
		S.On_Click_Select();
		Assert.True(S.Popup.activeSelf);
		Assert.Equal(50, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(0, PlayerPrefs.GetInt("Ball_3_Status"));
	}

	[Fact]
	public void Track_Shop_Swaps_Buys_And_Selects_The_Second_Track ()
	{
		Store_Script S = Store(50);
		// Swapping shows texture T2 with its lock; 50 is below the price of 100, so the purchase
		// opens the popup.
		S.Swap_Track();
		Assert.Same(S.T2, S.Track_Obj.material.mainTexture);
		Assert.True(S.Lock_Track.activeSelf);
		Assert.Equal("100 Credits to unlock.", S.T_Price_Track.text);
		S.Purchase_Track();
		Assert.True(S.Popup.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("IsPurchaseTrack_1"));

		// The purchase reads Total_Credits rather than PlayerPrefs: 150 − 100 saves 50 and marks
		// IsPurchaseTrack_1.
		S.Total_Credits = 150;
		S.Purchase_Track();
		Assert.Equal(50, PlayerPrefs.GetInt("Credits"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsPurchaseTrack_1"));
		Assert.True(S.Button_Track_Select.activeSelf);
		S.Select_Track();
		Assert.Equal(1, PlayerPrefs.GetInt("Selected_Track"));
		Assert.Equal("Selected", S.T_Price_Track.text);
		S.Swap_Track();
		Assert.Same(S.T1, S.Track_Obj.material.mainTexture);
		Assert.True(S.Button_Track_Select.activeSelf);
	}

	[Fact]
	public void Unlock_All_Remove_Ads_And_All_Levels_Grant_Only_When_Paid ()
	{
		Store_Script S = Store(0);
		Unity_IAP IAP = Object.FindObjectOfType<Unity_IAP>();
		// With billing unpaid, nothing is granted: all four keys stay 0 and Unlock All stays
		// visible. Once billing is paid, the five keys total 5 and the button hides.
		S.On_Click_Purchase_All_Balls();
		IAP.BuyNoAds();
		IAP.BuyAllLevels();
		Assert.Equal(0, new[] { "Purchase_All_Balls", "Purchase_No_Ads", "Purchase_All_Levels", "Ball_2_Status" }.Sum(K => PlayerPrefs.GetInt(K)));
		Assert.True(S.Button_Unlock_All.activeSelf);

		Billing.Paid = true;
		S.On_Click_Purchase_All_Balls();
		IAP.BuyNoAds();
		IAP.BuyAllLevels();
		Assert.Equal(5, new[] { "Purchase_All_Balls", "Purchase_No_Ads", "Purchase_All_Levels", "Ball_7_Status", "IsPurchaseTrack_1" }.Sum(K => PlayerPrefs.GetInt(K)));
		Assert.False(S.Button_Unlock_All.activeSelf);
	}

	[Fact]
	public void Store_Goes_To_Play_Or_The_Menu_And_To_More_Games ()
	{
		Store_Script S = Store(0);
		S.On_More_Games_Clicked();
		Assert.Contains("Open URL https://play.google.com/store/apps/developer?id=Example+Studio", Output.ToString());
		Assert.Contains("Button Hit: More Games", S.GAV4.Events);

		// Play sets Level_Request, hides the banner and loads scene 1 after 0.12 seconds; Main
		// Menu clears Level_Request and loads the same scene.
		S.On_Click_Play();
		Assert.True(Store_Script.Level_Request);
		Assert.Equal("Hide_Banner", Ad.Asked[^1]);
		Host.Run(0.12f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(S);

		Host.Clear();
		Store(0).On_Click_Main_Menu();
		Assert.False(Store_Script.Level_Request);
		Host.Run(0.12f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
