/*
 * Routes NGUI button clicks in the map-select and multiplayer menus to their actions. Each button
 * object carries a ButtonName, and OnClick switches on it. The single-player entries load a level
 * directly, and the guide entries swap the guide and select panels or cycle the guide image. The
 * multiplayer entries forward to the MultiplayerSelectDirector singleton, so those buttons need
 * that director to be live in the scene.
 */
using UnityEngine;

public class MapSelectButtonEvent : MonoBehaviour {
	/// <summary>
	/// Each button's value is set in the inspector, and Unity stores enum fields by their number,
	/// so renumbering these members changes what existing buttons do.
	/// </summary>
	public enum ButtonName{
		Nil = 0,
		FreeRun3 = 1,
		FreeRun4 = 2,
		Guide = 3,
		GuideBack = 4,
		GuidePre=5,
		GuideNext=6,
		ChoiceBack=7,
		LocalChoice=8,
		WorldWideChoice=9,
		LocalBack=10,
		WorldWideBack=11,
		WWJoin = 12,
		WWCreate = 13,
		WWRoomListBack = 14,
		WWRoomCreateBack = 15,
		WWMapPre = 16,
		WWMapNext = 17,
		WWMaxNumAdd = 18,
		WWMaxNumSub = 19,
		WWStart = 20,
		LWFMapPre = 21,
		LWFMapNext = 22,
		LWFStart = 23,
		WWMaxTimeAdd = 24,
		WWMaxTimeSub = 25,

	}

	public ButtonName buttonName;
	/// <summary>
	/// Guide images are indexed from zero, and GuidePre and GuideNext read indices 0 and 1, so this
	/// array needs at least two entries.
	/// </summary>
	public Texture2D[] mGuideTexture;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// OnClick method to defsertion the click to do
	void OnClick () {
		// NGUI delivers OnClick as a message, which also reaches a disabled component, so this
		// check is what lets disabling the script silence the button.
		if (!enabled) return;

		// Find which button is click and do the operation
		switch (buttonName) {
		case ButtonName.FreeRun3:
			GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = "Loading...";
			Application.LoadLevel("FreeRun3");
			break;
		case ButtonName.FreeRun4:
			GameObject.Find("LoadingLabel").GetComponent<UILabel>().text = "Loading...";
			Application.LoadLevel("FreeRun4");
			break;
		case ButtonName.Guide:
			//guide page enable  select page disable
			GameObject.Find("Panel(Guide)").GetComponent<UIPanel>().enabled=true;
			GameObject.Find("Panel(Select)").GetComponent<UIPanel>().enabled=false;

			// Besides toggling the panels, the z positions are set to -1 and 1 so the guide and
			// select panels trade depth, while x and y are kept. GuideBack applies the reverse
			// order.
			GameObject.Find("Panel(Guide)").transform.position=new Vector3(GameObject.Find("Panel(Guide)").transform.position.x,
			                                                               GameObject.Find("Panel(Guide)").transform.position.y,
			                                                               -1);
			GameObject.Find("Panel(Select)").transform.position=new Vector3(GameObject.Find("Panel(Select)").transform.position.x,
			                                                                GameObject.Find("Panel(Select)").transform.position.y,
			                                                                1);
			break;
		case ButtonName.GuideBack:
			GameObject.Find("Panel(Guide)").GetComponent<UIPanel>().enabled=false;
			GameObject.Find("Panel(Select)").GetComponent<UIPanel>().enabled=true;

			GameObject.Find("Panel(Guide)").transform.position=new Vector3(GameObject.Find("Panel(Guide)").transform.position.x,
			                                                               GameObject.Find("Panel(Guide)").transform.position.y,
			                                                               1);
			GameObject.Find("Panel(Select)").transform.position=new Vector3(GameObject.Find("Panel(Select)").transform.position.x,
			                                                                GameObject.Find("Panel(Select)").transform.position.y,
			                                                                -1);
			break;
		case ButtonName.ChoiceBack:
			//go to main menu
			MultiplayerSelectDirector.mInstance.ChoiceBack();
			break;
		case ButtonName.GuidePre:
			//image change
			string preguideimgname= GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture.name;
			// The current texture's name is split on '_' and its second part is parsed as the page
			// number, so each guide texture needs a number after its first underscore or int.Parse
			// throws.
			int preguideimgindex = int.Parse(preguideimgname.Split('_')[1]);
			// With two pages this wraps: page 1 goes back to page 2, and any other page decreases
			// by one. The 1-based page then selects mGuideTexture[page - 1].
			if(preguideimgindex==1)
				preguideimgindex = 2;
			else
				preguideimgindex--;
			GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture = mGuideTexture[preguideimgindex-1];
			// MarkAsChanged makes NGUI rebuild the widget so the swapped texture is drawn.
			GameObject.Find("GuideTexture").GetComponent<UITexture>().MarkAsChanged();
			break;
		case ButtonName.GuideNext:
			//image change
			string nextguideimgname= GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture.name;
			int nextguideimgindex = int.Parse(nextguideimgname.Split('_')[1]);
			// This mirrors GuidePre: page 2 wraps to 1, and otherwise the page increases. For
			// example, a texture numbered 1 becomes page 2 and shows mGuideTexture[1].
			if(nextguideimgindex==2)
				nextguideimgindex = 1;
			else
				nextguideimgindex++;
			GameObject.Find("GuideTexture").GetComponent<UITexture>().mainTexture = mGuideTexture[nextguideimgindex-1];
			GameObject.Find("GuideTexture").GetComponent<UITexture>().MarkAsChanged();
			break;
		// The local and worldwide choices and their back buttons only forward to the director,
		// which owns switching between sub-scenes.
		case ButtonName.LocalChoice:
			//choice page to local page
			MultiplayerSelectDirector.mInstance.ToSubScene(MSD_SubScene.Local);
			break;
		case ButtonName.WorldWideChoice:
			//choice page to worldwide page
			MultiplayerSelectDirector.mInstance.ToSubScene(MSD_SubScene.WorldWide);
			break;
		case ButtonName.LocalBack:
			//local page to main menu
			MultiplayerSelectDirector.mInstance.LocalBack();
			break;
		case ButtonName.WorldWideBack:
			//worldwide page to main menu
			MultiplayerSelectDirector.mInstance.WorldwideBack();
			break;
		case  ButtonName.WWJoin:
			break;
		case ButtonName.WWRoomListBack:
			break;
		case ButtonName.WWRoomCreateBack:
			// Leaving room creation returns to the room-choice sub-scene inside worldwide play,
			// not to the choice page.
			MultiplayerSelectDirector.mInstance.ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomChoice);
			break;
		case ButtonName.WWMapPre:
			MultiplayerSelectDirector.mInstance.ToWWPreMap();
			break;
		case ButtonName.WWMapNext:
			MultiplayerSelectDirector.mInstance.ToWWNextMap();
			break;
		case ButtonName.WWMaxNumAdd:
			MultiplayerSelectDirector.mInstance.WWMaxPlayersAdd();
			break;
		case ButtonName.WWMaxNumSub:
			MultiplayerSelectDirector.mInstance.WWMaxPlayersSub();
			break;
		case ButtonName.WWMaxTimeAdd:
			MultiplayerSelectDirector.mInstance.WWMaxTimeAdd();
			break;
		case ButtonName.WWMaxTimeSub:
			MultiplayerSelectDirector.mInstance.WWMaxTimeSub();
			break;
		case ButtonName.WWStart:
			MultiplayerSelectDirector.mInstance.WWCreateRoomNStart();
			break;
		case ButtonName.WWCreate:
			MultiplayerSelectDirector.mInstance.ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomCreate);
			break;
		case ButtonName.LWFMapPre:
			MultiplayerSelectDirector.mInstance.ToLWFPreMap();
			break;
		case ButtonName.LWFMapNext:
			MultiplayerSelectDirector.mInstance.ToLWFNextMap();
			break;
		case ButtonName.LWFStart:
			MultiplayerSelectDirector.mInstance.LWFStart();
			break;
		}
	}
}
