/*
 * Keeps one lobby or in-game UI element in step with the multiplayer state, with the DataName
 * chosen in the editor picking what it writes each frame. Update polls
 * CNRMultiplayerManager.mInstance, GameKitManager or PhotonNetwork.room and rewrites label text or
 * button sprites. The display therefore follows state that LobbyButtonEvent and the network code
 * change, without any events. The three list modes need Start to have found their twenty child
 * labels first, and the other modes use only components on this object or its children.
 */
using UnityEngine;

public class LobbyDataReader : Photon.MonoBehaviour {
	
	public enum DataName
	{
		Nil = 0,
		ServerConnectedNum,
		CopSelectButton,
		RobberSelectButton,
		StartButton,
		MyStatusLabel,
		PlayerList,
		GameRoundTimeRest,
		PlayerListInGame,
		//新内容
		WWServerConnectedNum, 		//网上对战房间名标签
		WWStartButton, //网上对战开始按钮标签
		WWPlayerList, 				//网上对战玩家队伍显示列表
	}
	
	/// <summary>
	/// Set in the editor and never changed at run time, so each instance does one job.
	/// </summary>
	public DataName mData = DataName.Nil;
	
	/// <summary>
	/// Twenty label slots: in the in-game and online lists, slots 0 to 9 hold cops and 10 to 19
	/// robbers. They are filled only in Start, and only for the list modes.
	/// </summary>
	private UILabel[] mPlayersStatus = new UILabel[20];
	
	// Use this for initialization
	void Start () {
		if (mData == DataName.PlayerList || mData == DataName.PlayerListInGame || mData == DataName.WWPlayerList)
		{
			for (int i=0; i<mPlayersStatus.Length; i++) 
			{
			    // Children must be named PlayerStatusLabel_1 to PlayerStatusLabel_20; slot i takes
			    // the child numbered i+1.
			    mPlayersStatus[i] = transform.FindChild ("PlayerStatusLabel_" + (i+1).ToString()).GetComponent<UILabel>();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch(mData)
		{
		case DataName.ServerConnectedNum:
			// Adds one to the peer count and shows a fixed 16 as the limit. Example: 3 peers show
			// (4/16).
			gameObject.GetComponent<UILabel>().text = "Local Server - WiFi (" + (GameKitManager.connectedPeers.Count + 1).ToString() + "/16)";
			break;
		case DataName.CopSelectButton:
			if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
			{
				// The selected team's button gets ButtonNullS_2 and the other gets ButtonNull_2.
				// Both the UIImageButton's normalSprite and the child UISprite are set, so the
				// image changes now and stays when the button next restores its normal sprite.
				gameObject.GetComponent<UIImageButton>().normalSprite = "ButtonNullS_2";
				gameObject.GetComponentInChildren<UISprite>().spriteName = "ButtonNullS_2";
			}
			else 
			{
				gameObject.GetComponent<UIImageButton>().normalSprite = "ButtonNull_2";
				gameObject.GetComponentInChildren<UISprite>().spriteName = "ButtonNull_2";
			}
			// MarkAsChanged flags the NGUI sprite for a rebuild so the new sprite name is drawn.
			gameObject.GetComponentInChildren<UISprite>().MarkAsChanged();
			break;
		case DataName.RobberSelectButton:
			if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
			{
				gameObject.GetComponent<UIImageButton>().normalSprite = "ButtonNullS_2";
				gameObject.GetComponentInChildren<UISprite>().spriteName = "ButtonNullS_2";
			}
			else 
			{
				gameObject.GetComponent<UIImageButton>().normalSprite = "ButtonNull_2";
				gameObject.GetComponentInChildren<UISprite>().spriteName = "ButtonNull_2";
			}
			gameObject.GetComponentInChildren<UISprite>().MarkAsChanged();
			break;
		case DataName.StartButton:
			// The text follows the cycle of LobbyButtonEvent's StartButton: Quick Start, then
			// Start, then Cancel. Any other status keeps the last text.
			if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.ConnectedToServer)
			{
				gameObject.GetComponentInChildren<UILabel>().text = "Quick Start";
			}
			else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.Ready)
			{
				gameObject.GetComponentInChildren<UILabel>().text = "Start";
			}
			else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.WaitForOtherPlayers)
			{
				gameObject.GetComponentInChildren<UILabel>().text = "Cancel";
			}
			break;
		case DataName.MyStatusLabel:
			if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.ConnectedToServer)
			{
				gameObject.GetComponent<UILabel>().text = "Status: In Role Select...";
			}
			else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.Ready)
			{
				gameObject.GetComponent<UILabel>().text = "Status: Ready...";
			}
			else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == ConnectStatus.WaitForOtherPlayers)
			{
				gameObject.GetComponent<UILabel>().text = "Status: Wait For Other Players...";
			}
			else
			{
				// Any status outside the three lobby steps clears the label.
				gameObject.GetComponent<UILabel>().text = string.Empty;
			}
			break;
		case DataName.PlayerList:
			// Other player i goes to label i, so the list cannot be longer than the twenty labels.
			// A status with no branch here leaves that label's text as it was.
			for (int i=0; i<CNRMultiplayerManager.mInstance.otherPlayersInfoList.Length; i++)
			{
				ConnectStatus status = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mConnnectStatus;
				string team = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mTeam.ToString();
				
				if (status  == ConnectStatus.Nil)
				{
				    mPlayersStatus[i].enabled = true;
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": NA";
				}
				else if (status  == ConnectStatus.ConnectedToServer)
				{
					mPlayersStatus[i].enabled = true;
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": Connected";
				}
				else if (status  == ConnectStatus.Ready)
				{
					mPlayersStatus[i].enabled = true;
				    // In Ready the team is shown as the selection, and in WaitForOtherPlayers as
				    // ready; the team text is the enum member name.
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": Select-" + team;
				}
				else if (status  == ConnectStatus.WaitForOtherPlayers)
				{
					mPlayersStatus[i].enabled = true;
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": Ready-" + team;
				}
				else if (status  == ConnectStatus.InGame)
				{
					mPlayersStatus[i].enabled = true;
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": InGame-" + team;
				}
				else if (status  == ConnectStatus.EndGame)
				{
					mPlayersStatus[i].enabled = true;
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": EndGame";
				}
				else if (status  == ConnectStatus.DisconnectedToServer)
				{
					mPlayersStatus[i].enabled = true;
				    mPlayersStatus[i].text = "Player_" + (i+1).ToString() + ": Disconnected";
				}
			}
			break;
		case DataName.GameRoundTimeRest:
			// Splits the remaining seconds into whole minutes and seconds, each truncated and not
			// zero-padded. Example: 125.7 gives 2 and 5, so the label reads Time - 2 : 5.
			gameObject.GetComponent<UILabel>().text = "Time - " + ((int)(CNRMultiplayerManager.mInstance.mGameRoundTimeRest/60)).ToString() + " : " + 
				((int)(CNRMultiplayerManager.mInstance.mGameRoundTimeRest%60)).ToString();
			break;
		case DataName.PlayerListInGame:
			 // Write cursors into the two halves of mPlayersStatus.
			 int copNum = 0; //从第0个开始存警察
			 int robberNum = 10; //从第10个开始存土匪
			//清空数据
			for (int i=0; i<mPlayersStatus.Length; i++) 
			{
				// Every label is cleared first, so players who left or stopped playing disappear.
				mPlayersStatus[i].text = string.Empty;
			}
			//存自己
			if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
			{
				mPlayersStatus[copNum].text = CNRMultiplayerManager.mInstance.myPlayerInfo.mNickName 
				+ " : Kill-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mDeadNum;
				copNum++;
			}
			else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
			{
				mPlayersStatus[robberNum].text = CNRMultiplayerManager.mInstance.myPlayerInfo.mNickName 
				+ " : Kill-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mDeadNum;
				robberNum++;
			}
			//存其他玩家
			for (int i=0; i<CNRMultiplayerManager.mInstance.otherPlayersInfoList.Length; i++)
			{
				ConnectStatus status = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mConnnectStatus;
				TeamType team = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mTeam;
				
				// Other players appear only when InGame; Nil and every other status are skipped.
				if (status  == ConnectStatus.Nil)
				{
				    continue;
				}
				else if (status  == ConnectStatus.InGame)
				{
					if (team == TeamType.Cop)
					{
						mPlayersStatus[copNum].text = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName
						+ " : Kill-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mDeadNum;
						copNum++;
						// The clamp keeps the cursor inside the cop half. After the tenth cop it
						// stays at 9, so each further cop overwrites label 9 and never spills into
						// the robber half. Example: with 12 cops, label 9 ends up showing the last
						// one.
						if (copNum > 9)
						{
							copNum = 9;
						}
					}
					else if (team == TeamType.Robber)
					{
						mPlayersStatus[robberNum].text = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName 
						+ " : Kill-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mDeadNum;
						robberNum++;
						// The same clamp for robbers at slot 19, which also keeps the index inside
						// the array.
						if (robberNum > 19)
						{
							robberNum = 19;
						}
					}
				}
			}
			break;
		//新内容
		case DataName.WWServerConnectedNum: //网上对战房间名
			// Shows room name (players/max); outside a room the label keeps its previous text.
			if (PhotonNetwork.room != null)
			{
				gameObject.GetComponent<UILabel>().text = PhotonNetwork.room.name + " (" + PhotonNetwork.room.playerCount.ToString() + "/" + PhotonNetwork.room.maxPlayers + ")";
			}
			break;
		case DataName.WWStartButton: //网上对战开始按钮标签
			// The online start button's label is fixed.
			gameObject.GetComponentInChildren<UILabel>().text = "Go";
			break;
		case DataName.WWPlayerList: //网上对战玩家队伍显示列表
			 // Same layout and rules as PlayerListInGame: cops in slots 0 to 9, robbers in 10 to
			 // 19, the local player first, then only InGame players.
			 int ConnectedcopNum = 0; //从第0个开始存警察
			 int ConnectedrobberNum = 10; //从第10个开始存土匪
			//清空数据
			for (int i=0; i<mPlayersStatus.Length; i++) 
			{
				mPlayersStatus[i].text = string.Empty;
			}
			//存自己
			if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
			{
				mPlayersStatus[ConnectedcopNum].text = CNRMultiplayerManager.mInstance.myPlayerInfo.mNickName 
				+ " : Kill-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mDeadNum;
				ConnectedcopNum++;
			}
			else if (CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
			{
				mPlayersStatus[ConnectedrobberNum].text = CNRMultiplayerManager.mInstance.myPlayerInfo.mNickName 
				+ " : Kill-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mDeadNum;
				ConnectedrobberNum++;
			}
			//存其他玩家
			for (int i=0; i<CNRMultiplayerManager.mInstance.otherPlayersInfoList.Length; i++)
			{
				ConnectStatus status = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mConnnectStatus;
				TeamType team = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mTeam;
				
				if (status  == ConnectStatus.Nil)
				{
				    continue;
				}
				else if (status  == ConnectStatus.InGame)
				{
					if (team == TeamType.Cop)
					{
						mPlayersStatus[ConnectedcopNum].text = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName
						+ " : Kill-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mDeadNum;
						ConnectedcopNum++;
						if (ConnectedcopNum > 9)
						{
							ConnectedcopNum = 9;
						}
					}
					else if (team == TeamType.Robber)
					{
						mPlayersStatus[ConnectedrobberNum].text = CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName 
						+ " : Kill-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mKillNum + " | Dead-" + CNRMultiplayerManager.mInstance.otherPlayersInfoList[i].mDeadNum;
						ConnectedrobberNum++;
						if (ConnectedrobberNum > 19)
						{
							ConnectedrobberNum = 19;
						}
					}
				}
			}
			break;
		default:
			break;
		}
	}
}
