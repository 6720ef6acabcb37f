/*
 * Each purchase asks Billing for the product id at its index and saves its flag only on success.
 * Buying all balls then also unlocks them in the store.
 */
using UnityEngine;

public class Unity_IAP : MonoBehaviour {

	public void BuyNoAds()
	{
		Buy(0, "Purchase_No_Ads");
	}

	public void BuyAllLevels()
	{
		Buy(1, "Purchase_All_Levels");
	}

	public void BuyUnlockAll()
	{
		if (Buy(2, "Purchase_All_Balls"))
		{
			FindObjectOfType<Store_Script>().Unlock_All_Balls();
		}
	}

	bool Buy(int Product, string Key)
	{
		if (!Billing.Purchase(Billing.Product_Ids[Product]))
		{
			return false;
		}
		PlayerPrefs.SetInt(Key, 1);
		PlayerPrefs.Save();
		return true;
	}
}
