/*
 * Holds the actions for the extra-games screen: one returns to the MainMenu scene, and the rest
 * open a store page or a prefilled feedback email through Application.OpenURL. Buttons reach it
 * via the static mInstance.
 */
using UnityEngine;

public class UIMoreGameDirector : MonoBehaviour {
	
	// Singleton instance
	public static UIMoreGameDirector mInstance = null;
	
	// Use this for initialization
	void Awake() {
      mInstance = this;
    }

    void OnDestroy() {
      // The shared reference is cleared only if it still points here, so a newer director that set
      // itself in Awake is not wiped out.
      if(mInstance == this){
        mInstance = null;
	  }
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void MainMenuBtnPressed(){
		Application.LoadLevel("MainMenu");
	}
	
	public void DownloadCNRFpsBtnPressed(){
		string URL = "https://itunes.apple.com/app/id100000003?mt=8";
		Application.OpenURL(URL);
	}
	
	public void DownloadJailBreakBtnPressed(){
		string URL = "https://itunes.apple.com/app/id100000004?mt=8";
		Application.OpenURL(URL);
	}
	
	public void DownloadSkyHuntingBtnPressed(){
		string URL = "https://itunes.apple.com/app/id100000005?mt=8";
		Application.OpenURL(URL);
	}
	
	public void SendEmailBtnPressed(){
		string URL = "mailto:feedback@studio.example?subject=FromSurvivalGames&body=";
		Application.OpenURL(URL);
	}
	
	public void DownloadBlockForceBtnPressed(){
		string URL = "https://itunes.apple.com/app/id100000002?mt=8";
		Application.OpenURL(URL);
	}
	
	public void DownloadCNRFPS2BtnPressed(){
		string URL = "https://itunes.apple.com/app/id100000006?mt=8";
		Application.OpenURL(URL);
	}
}
