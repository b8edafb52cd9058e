/*
 * Handles clicks on lobby buttons. Each instance is set to one ButtonName in the editor, and
 * OnClick acts on that choice. It changes the local player's team and connection status in
 * CNRMultiplayerManager.mInstance.myPlayerInfo, asks the manager to refresh, or, for the online
 * team buttons, switches team only while the teams stay balanced. LobbyDataReader reads the same
 * state every frame to redraw labels and sprites, so these clicks show on screen with no further
 * calls.
 */
using UnityEngine;

public class LobbyButtonEvent : MonoBehaviour {
	/// <summary>
	/// Picks which branch of OnClick runs; Nil, and any value without a case, does nothing.
	/// </summary>
	public enum ButtonName
	{
		Nil = 0,
		CopSelectButton,
		RobberSelectButton,
		StartButton,
		RefreshButton,
		//新的button
		WWStartButton, //网上对战开始按钮
		WWCopSelectButton, //网上对战警察阵营选择按钮
		WWRobberSelectButton, //网上对战土匪阵营选择按钮
	}
	
	public ButtonName mButtonName = ButtonName.Nil;
	public UILabel mTeamChangeTipsLabel = null; //网上对战变换阵营限制提示标签
	
	/// <summary>
	/// Mouse click event.
	/// </summary>
	void OnClick()
	{
		// A disabled component ignores clicks even if the click message still reaches it.
		if (enabled)
		{
			switch(mButtonName)
			{
			case ButtonName.CopSelectButton:
				// The team choice is locked while waiting for other players, and picking a team
				// also marks the player Ready.
				if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.WaitForOtherPlayers)
				{
					return;
				}
			
				CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam = TeamType.Cop;
				CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = ConnectStatus.Ready;
				break;
			case ButtonName.RobberSelectButton:
				if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.WaitForOtherPlayers)
				{
					return;
				}
				
				CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam = TeamType.Robber;
				CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = ConnectStatus.Ready;
				break;
			case ButtonName.StartButton:
				// Start cycles the status. From ConnectedToServer it picks a random team and
				// waits, and Ready and WaitForOtherPlayers swap back and forth, so the same button
				// also cancels. Any other status is left alone.
				if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.ConnectedToServer)
				{
					// Random.Range with int arguments excludes the upper bound, so it returns 1 or
					// 2, giving an even chance of Cop or Robber.
					if (Random.Range(1, 3) == 1)
					{	
						CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam = TeamType.Cop;
					}
					else
					{
						CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam = TeamType.Robber;
					}
					
					CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = ConnectStatus.WaitForOtherPlayers;
				}
				else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.Ready)
				{
					CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = ConnectStatus.WaitForOtherPlayers;
				}
				else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.WaitForOtherPlayers)
				{
					CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = ConnectStatus.Ready;
				}
				break;
			case ButtonName.RefreshButton:
				CNRMultiplayerManager.mInstance.Refresh ();
				break;
			//网上对战开始按钮
			case ButtonName.WWStartButton:
				// The online start only moves the status on; no team is chosen here.
				CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = ConnectStatus.WaitForOtherPlayers;
				break;
			//网上对战警察阵营选择按钮
			case ButtonName.WWCopSelectButton:
				if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
				{
					//不能交换阵营
				}
				else if ((CNRMultiplayerManager.mInstance.mCopTeamPlayers - CNRMultiplayerManager.mInstance.mRobberTeamPlayers) <= 0)
				{
					CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam = TeamType.Cop;
					//随机一个出生点
					CNRMultiplayerManager.mInstance.myPlayerLogic.RandomPosition();
					// Runs after the team and spawn position are set, so it sees the new team.
					CNRMultiplayerManager.mInstance.SynTeamNumber();
				}
				else
				{
					mTeamChangeTipsLabel.text = "Change team error: too many cops!";
				}
				break;
			//网上对战土匪阵营选择按钮
			case ButtonName.WWRobberSelectButton:
				if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
				{
					//不能交换阵营
				}
				else if ((CNRMultiplayerManager.mInstance.mRobberTeamPlayers - CNRMultiplayerManager.mInstance.mCopTeamPlayers) <= 0)
				{
					CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam = TeamType.Robber;
					//随机一个出生点
					CNRMultiplayerManager.mInstance.myPlayerLogic.RandomPosition();
					CNRMultiplayerManager.mInstance.SynTeamNumber();
				}
				else
				{
					mTeamChangeTipsLabel.text = "Change team error: too many robbers!";
				}
				break;
			default:
				break;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
