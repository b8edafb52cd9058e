using UnityEngine;

public class MainMenuDirector : MonoBehaviour {
	
	public static MainMenuDirector mInstance;
	
	// The main menu panel game object
	public GameObject MainMenuPanel; 
	
	// The rating pop panel game object
	public GameObject RatingPopPanel;
	
	// The recommend pop panel game object
	public GameObject RecommendPopPanel;
	
	// The terms pop panel game object
	public GameObject TermsPopPanel;
	
	// The accept label game object
	public GameObject AcceptLabel;
	
	
	
	
	// Use this for initialization
	void Awake() {
      mInstance = this;
    }
	
	
	void Start () {
		if (UserDataController.IsFirstUseApp())
		{
			mInstance.MainMenuPanel.SetActive(false);
			mInstance.TermsPopPanel.SetActive(true);
		}
		else if (!UserDataController.HasRatedInAppstore() || !UserDataController.HasDownloadedRecommend())
		{
			mInstance.MainMenuPanel.SetActive(false);
			if (!UserDataController.HasRatedInAppstore()) mInstance.RatingPopPanel.SetActive(true);
			else mInstance.RecommendPopPanel.SetActive(true);
		}
			
		
	}
	
	void OnDisable(){
		mInstance = null;	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
