/*
 * Forwards each click on the extra-games screen to the matching UIMoreGameDirector method, chosen
 * by the ButtonName set on the button in the inspector. The director singleton must be alive when
 * a click arrives, and Nil or unlisted values do nothing.
 */
using UnityEngine;

public class UIMoreGameBtnEvent : MonoBehaviour 
{
	/// <summary>
	/// Serialized buttons store these values by number, so renumbering changes which action
	/// existing buttons trigger.
	/// </summary>
	public enum ButtonName{
		Nil = 0,
		MainMenu = 1,
		DownloadCNRFps = 2,
		SendEmail = 3,
		DownloadJailBreak = 4,
		DownloadSkyHunting = 5,
		DownloadBlockForce = 6,
		DownloadCNRFPS2 = 7,
	};

	public ButtonName buttonName;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
        switch (buttonName) {
        case ButtonName.MainMenu:
      		UIMoreGameDirector.mInstance.MainMenuBtnPressed();
            break;
        case ButtonName.DownloadCNRFps:
			UIMoreGameDirector.mInstance.DownloadCNRFpsBtnPressed();
            break;
        case ButtonName.SendEmail:
			UIMoreGameDirector.mInstance.SendEmailBtnPressed();
            break;
        case ButtonName.DownloadJailBreak:
			UIMoreGameDirector.mInstance.DownloadJailBreakBtnPressed();
            break;
        case ButtonName.DownloadSkyHunting:
			UIMoreGameDirector.mInstance.DownloadSkyHuntingBtnPressed();
			break;
		case ButtonName.DownloadBlockForce:
			UIMoreGameDirector.mInstance.DownloadBlockForceBtnPressed();
			break;
		case ButtonName.DownloadCNRFPS2:
			UIMoreGameDirector.mInstance.DownloadCNRFPS2BtnPressed();
            break;
		default:
			break;
        }
    }
}
