using UnityEngine;

public class RatingPopButtonEvent : MonoBehaviour {
	
	public enum ButtonName{
		Nil = 0,
		RatingNow = 1,
		RemindLater = 2,
		NeverRemind = 3,
		AcceptTerms = 4,
		ShowAgreement = 5,
		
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
		case ButtonName.RatingNow:
			// Go to the Appstore to ratings
			if (!UserDataController.HasRatedInAppstore())
			{
				// This not already rate the game 
				// so verify the rating
				UserDataController.VerifyAppstoreRating();
			}
				
			// Back to the main menu
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
			MainMenuDirector.mInstance.RatingPopPanel.SetActive(false);
			
			Application.OpenURL("https://itunes.apple.com/app/id100000001?mt=8");	
			
			break;
			
		case ButtonName.RemindLater:
			// Back to the main menu
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
			MainMenuDirector.mInstance.RatingPopPanel.SetActive(false);
			
			break;
			
		case ButtonName.NeverRemind:
			// Back to the main menu
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
			MainMenuDirector.mInstance.RatingPopPanel.SetActive(false);
			UserDataController.VerifyAppstoreRating();
			
			break;
			
		case ButtonName.AcceptTerms:
			// Back to the main menu
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(true);
			MainMenuDirector.mInstance.TermsPopPanel.SetActive(false);
			
			// Set the non-first plays
			UserDataController.SetIsFirstUseApp();

			break;
			
		case ButtonName.ShowAgreement:
			// Show the terms panel
			MainMenuDirector.mInstance.MainMenuPanel.SetActive(false);
			MainMenuDirector.mInstance.TermsPopPanel.SetActive(true);
			
			MainMenuDirector.mInstance.AcceptLabel.GetComponent<UILabel>().text="OK";
			break;
		}
		
		
	}
}
