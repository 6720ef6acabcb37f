/*
 * On load, shows a black panel and calls Ad.ShowInterstitial, then half a second later restores
 * time scale 1 and hides the panel.
 */
using UnityEngine;

public class Show_Ad : MonoBehaviour {

    public GameObject black_panel;

    void Awake () {
        black_panel.SetActive(true);
        Ad.ShowInterstitial();
        Invoke("Disable_Now", 0.5f);
    }

    void Disable_Now()
    {
        Time.timeScale = 1;
        black_panel.SetActive(false);
    }
}
