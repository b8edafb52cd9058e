/*
 * On click, stores this button's logo as the player's team logo, checks the matching one of four
 * logo checkboxes, unchecks the rest and tells the scene director.
 */
using UnityEngine;

public class TeamLogoSwitch : MonoBehaviour {

	//your logo;
	public CRTeamLogo myTag;

	UICheckbox[] mTeamLogoChk = new UICheckbox[4];
	// Use this for initialization
	void Start () 
	{
		// Checkboxes must be named Checkbox_TeamLogo_0 to _3, so each index matches a logo enum
		// value.
		for(int i=0;i< mTeamLogoChk.Length;++i)
			mTeamLogoChk[i] = GameObject.Find("Checkbox_TeamLogo_"+i.ToString()).GetComponent<UICheckbox>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		if(enabled)
		{
			for(int i=0;i<mTeamLogoChk.Length;++i)
			{
				if(i==(int)myTag)
				{
					CRMultiplayerManager.mInstance.myPlayerInfo.mTeamLogo = myTag;
					mTeamLogoChk[i].isChecked = true;
					UICRSceneDirector.mInstance.UpdateTeamLogo(myTag);
				}
				else
				{
					mTeamLogoChk[i].isChecked = false;
				}
			}
		}
	}
}
