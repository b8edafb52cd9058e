using UnityEngine;

public class RecommendPopButtonEvent : MonoBehaviour {
	
	public enum ButtonName{
		Nil = 0,
		Download = 1,
		Close = 2,
		
	};

	public ButtonName buttonName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// OnClick method to defsertion the click to do
	void OnClick () {
		
		if (!enabled) return;
		
		// Find which button is click and do the operation
		switch (buttonName) {
		case ButtonName.Download:
			
			// Back to the main menu
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
			MainMenuDirector.mInstance.RecommendPopPanel.SetActive(false);
			
			
			UserDataController.VerifyDownloadRecommend();
			Application.OpenURL("https://itunes.apple.com/app/id100000002?mt=8");
			
			break;
			
		case ButtonName.Close:
			// Back to the main menu
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
			MainMenuDirector.mInstance.RecommendPopPanel.SetActive(false);
			break;
			
		}
		
	}
}
