using UnityEngine;
using UnityEngine.UI;

public class FakeSliderFill : MonoBehaviour {

	public Slider powerSlider;
	public Image fakeFillImage;
		
	// Update is called once per frame
	void Update () {
		// fillAmount is clamped to 0–1, so the slider should use that range.
		fakeFillImage.fillAmount = powerSlider.value;
	}
}
