/*
 * Sets the UISlider on this object from the saved Sensitivity preference in Awake, Start and every
 * Update, mapping 1 to 7 onto 0 to 1. For example, the 3.2 default gives (3.2 - 1) / 6 ≈ 0.37.
 */
using UnityEngine;
using MiniJSON;
using P31RestKit;

public class SensitivitySliderInit : MonoBehaviour {

    private UISlider mSlider;

    void Awake()
    {
        mSlider = this.gameObject.GetComponent<UISlider>();

        // Initial settings //
        float Sensitivity = PlayerPrefs.GetFloat("Sensitivity", (4.0f-0.8f));
        mSlider.sliderValue = (Sensitivity - 1.0f)/6.0f;
    }

	void Start () 
    {
		// Initial settings //
        float Sensitivity = PlayerPrefs.GetFloat("Sensitivity", (4.0f-0.8f));
        mSlider.sliderValue = (Sensitivity - 1.0f)/6.0f;
	}
	
	void Update () 
    {
        float Sensitivity = PlayerPrefs.GetFloat("Sensitivity", 3.2f);
        mSlider.sliderValue = (Sensitivity - 1.0f)/6.0f;
	}
}
