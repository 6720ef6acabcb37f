/*
 * At start, passes a key string and three product identifiers to Billing.Init.
 */
using UnityEngine;


public class InitializeIAP : MonoBehaviour {

	public InitializeIAP()
	{

	}

	void Start () {
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		 
		string[] androidSkus = new string[] {
			"noadsminigolfcartoonforest",
			"alllevelsminigolfcartoonforest",
			"unlockallminigolfcartoonforest"
		};
		Billing.Init(key, androidSkus);
	}
}
