/*
 * Handles lobby button clicks by changing the local player's team and connection status on
 * CRMultiplayerManager. The start buttons also raise a start event through UIMenuDirector. Clicks
 * are ignored while this component is disabled.
 */
using UnityEngine;

public class CRLobbyButtonEvent : MonoBehaviour {

	public enum ButtonName
	{
		Nil,
		CopSelectButton,
		RobberSelectButton,
		StartButton,
		RefreshButton,
		WWStartButton,
		WWCopSelectButton,
		WWRobberSelectButton,
	}
	
	/// <summary>
	/// Set per button instance; selects which case runs on click.
	/// </summary>
	public ButtonName mButtonName;
	
	void OnClick()
	{
		if(enabled)
		{
			switch (mButtonName) {
			// Choosing a side is refused once the player is waiting for others; otherwise it also
			// marks the player Ready.
			case ButtonName.CopSelectButton:
				if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus != CRConnectStatus.WaitForOtherPlayers)
				{
					CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
					CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
				}
				break;
			case ButtonName.RobberSelectButton:
				if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus != CRConnectStatus.WaitForOtherPlayers)
				{
					CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
					CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
				}
				break;
			// Steps the status: ConnectedToServer goes to waiting after a team is set, Ready goes
			// to waiting, and waiting goes back to Ready. GenCRStartEvent runs even when the
			// status matched none of these.
			case ButtonName.StartButton:
				if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.ConnectedToServer)
				{
					// Random.Range with int arguments excludes the upper bound, so this yields 1
					// or 2.
					if(Random.Range(1,3) == 1)
					{
						CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
					}
					else
					{
						CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
					}
					
					CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.WaitForOtherPlayers;
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.Ready)
				{
					CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.WaitForOtherPlayers;
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
				{
					CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
				}
				
				UIMenuDirector.mInstance.GenCRStartEvent();
				
				break;
			case ButtonName.RefreshButton:
				CRMultiplayerManager.mInstance.Refresh();
				break;
			// Skips the status checks and always moves to waiting.
			case ButtonName.WWStartButton:
				CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.WaitForOtherPlayers;
				UIMenuDirector.mInstance.GenCRStartEvent();
				break;
			case ButtonName.WWCopSelectButton:
				CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
				break;
			case ButtonName.WWRobberSelectButton:
				CRMultiplayerManager.mInstance.myPlayerInfo.mTeam = CRTeamType.Robber;
				break;
			default:
				break;
			}
		}
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
