/*
 * On start, calls Ad.RequestBanner and then Ad.Show_Banner.
 */
using UnityEngine;

public class BannerOnStart : MonoBehaviour {

	void Start()
	{
		Ad.RequestBanner();
		Ad.Show_Banner();
	}


}
