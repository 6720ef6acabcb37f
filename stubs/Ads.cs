// Stand-in for the ad network's plug-in (Ad: banners and interstitials). It shows nothing:
// it keeps and prints what it was asked.
using System;
using System.Collections.Generic;

public static class Ad
{
	public static List<string> Asked = new List<string>();

	public static void RequestBanner () => Ask("RequestBanner");
	public static void Show_Banner () => Ask("Show_Banner");
	public static void Hide_Banner () => Ask("Hide_Banner");
	public static void ShowInterstitial () => Ask("ShowInterstitial");

	static void Ask (string what)
	{
		Asked.Add(what);
		Console.WriteLine("Ad: " + what);
	}
}
