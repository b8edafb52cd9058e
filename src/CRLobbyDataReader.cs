/*
 * Refreshes one UI widget every frame from multiplayer state, with the kind of widget chosen by
 * mData. The list modes cache twenty child labels in Start, and Update rewrites their text. Other
 * modes update a single label or button sprite from CRMultiplayerManager, the GameKitManager peer
 * list or the current Photon room. The in-game and WW lists use labels 0 to 9 and 10 to 19 as two
 * columns.
 */
using UnityEngine;

public class CRLobbyDataReader : Photon.MonoBehaviour {

	public enum DataName
	{
		Nil,
		ServerConnectedNum,
		CopSelectButton,
		RobberSelectButton,
		StartButton,
		MyStatusLabel,
		PlayerList,
		GameRoundTimeRest,
		PlayerListInGame,
		WWServerConnectedNum,
		WWStartButton,
		WWPlayerList,
		IsServer
	}
	
	public DataName mData;

	/// <summary>
	/// Filled only in the list modes; in every other mode the entries stay null.
	/// </summary>
	UILabel[] mPlayersStatus = new UILabel[20];
	void Start () 
	{
		if(mData == DataName.PlayerList 
		   || mData == DataName.PlayerListInGame 
		   || mData == DataName.WWPlayerList)
		{
			for (int i = 0; i < mPlayersStatus.Length; i++) 
			{
				// Needs children named exactly "PlayerStatusLabel_1" through
				// "PlayerStatusLabel_20".
				mPlayersStatus[i] = transform.FindChild("PlayerStatusLabel_" + (i + 1).ToString()).
									GetComponent<UILabel>();
			}
		}
	}

	void Update () 
	{
		switch (mData) {
			case DataName.ServerConnectedNum:
				// Counts the connected peers plus one for this device, against a fixed 16; three
				// peers show "(4/16)".
				gameObject.GetComponent<UILabel>().text = "Local Server - WiFi (" + 
						(GameKitManager.connectedPeers.Count + 1).ToString() + "/16)";
				break;
			case DataName.CopSelectButton:
				if(CRMultiplayerManager.mInstance.myPlayerInfo.mTeam == CRTeamType.Cop)
				{
					// The "S" sprite marks the selected side; MarkAsChanged below makes the sprite
					// redraw with its new name.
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
			case DataName.RobberSelectButton:
				if(CRMultiplayerManager.mInstance.myPlayerInfo.mTeam == CRTeamType.Robber)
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
			// Any other status leaves the label text as it was.
			case DataName.StartButton:
				if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.ConnectedToServer)
				{
					gameObject.GetComponentInChildren<UILabel>().text = "Quick Start";
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.Ready)
				{
					gameObject.GetComponentInChildren<UILabel>().text = "Start";
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
				{
					gameObject.GetComponentInChildren<UILabel>().text = "Cancel";
				}
				break;
			case DataName.MyStatusLabel:
				 if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.ConnectedToServer)
				{
					gameObject.GetComponent<UILabel>().text = "Status: In Role Select...";
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.Ready)
				{
					gameObject.GetComponent<UILabel>().text = "Status: Ready...";
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
				{
					gameObject.GetComponent<UILabel>().text = "Status: Wait For Other Players...";
				}
				else
				{
					gameObject.GetComponent<UILabel>().text = string.Empty;
				}

				break;
			case DataName.PlayerList:
				// Label i shows other player i, so the list must have no more than 20 entries; a
				// status outside these cases leaves the label unchanged.
				for (int i = 0; i < CRMultiplayerManager.mInstance.otherPlayersInfoList.Length; i++) 
				{
					CRConnectStatus status = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mConnnectStatus;
					string role = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mTeam.ToString();
					if(status == CRConnectStatus.Nil)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": NA";
					}
					else if(status == CRConnectStatus.ConnectedToServer)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": Connected";
					}
					else if(status == CRConnectStatus.Ready)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": Select-" + role;
					}
					else if(status == CRConnectStatus.WaitForOtherPlayers)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": Ready-" + role;
					}
					else if(status == CRConnectStatus.InGame)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": InGame-" + role;
					}
					else if(status == CRConnectStatus.EndGame)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": EndGame"; 
					}
					else if(status == CRConnectStatus.DisconnectedToServer)
					{
						mPlayersStatus[i].enabled = true;
						mPlayersStatus[i].text = "Player_" + (i + 1).ToString() + ": Disconnected"; 
					}
				}

				break;
			case DataName.GameRoundTimeRest:
				// Truncates the remaining seconds, then splits them into minutes and seconds
				// without zero padding: 125.7 shows "Time - 2 : 5".
				gameObject.GetComponent<UILabel>().text = "Time - " + ((int)CRMultiplayerManager.mInstance.mGameRoundTimeRest / 60).ToString()
					+ " : " + ((int)CRMultiplayerManager.mInstance.mGameRoundTimeRest % 60).ToString();
				break;
			case DataName.PlayerListInGame:

				// Dead players fill from label 0 and alive players from label 10. All labels are
				// cleared first on each frame, so players who have left disappear.
				int iForIndexDe = 0;
				int iForIndexTe = 10;

				for (int j = 0; j < mPlayersStatus.Length; j++) 
				{
					mPlayersStatus[j].text = string.Empty;
				}

				if(CRMultiplayerManager.mInstance.myPlayerInfo.mStatus == CRSurvivalStatus.Dead)
				{
					mPlayersStatus[iForIndexDe].text = CRMultiplayerManager.mInstance.myPlayerInfo.mNickName;
					iForIndexDe++;
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mStatus == CRSurvivalStatus.Alive)
				{
					mPlayersStatus[iForIndexTe].text = CRMultiplayerManager.mInstance.myPlayerInfo.mNickName;
					iForIndexTe++;
				}

				for (int i = 0; i < CRMultiplayerManager.mInstance.otherPlayersInfoList.Length; i++) 
				{
					CRConnectStatus status = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mConnnectStatus;
					CRSurvivalStatus live =	CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mStatus;

					// Empty slots are skipped, and players whose status is neither Dead nor Alive
					// are not shown.
					if(status == CRConnectStatus.Nil)
					{
						continue;
					}

					if(live == CRSurvivalStatus.Dead)
					{
						mPlayersStatus [iForIndexDe].text = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName;
						iForIndexDe++;
					}
					else if(live == CRSurvivalStatus.Alive)
					{
						mPlayersStatus [iForIndexTe].text = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName;
						iForIndexTe++;
					}
				}

				break;
			case DataName.WWServerConnectedNum:
				
				// Shows "name (count/max)"; outside a room the previous text stays.
				if(PhotonNetwork.room != null)
				{
					gameObject.GetComponent<UILabel>().text = PhotonNetwork.room.name +	
						" ("+ PhotonNetwork.room.playerCount.ToString() + 
							"/" + PhotonNetwork.room.maxPlayers + ")";
				}

				break;
			case DataName.WWStartButton:
				gameObject.GetComponentInChildren<UILabel>().text = "Go";
				break;
			case DataName.WWPlayerList:

				// Cops fill from label 0 and robbers from label 10. The local player is always
				// listed by team, but other players are listed only while InGame.
				int iForIndexD = 0;
				int iForIndexT = 10;
				
				for (int j = 0; j < mPlayersStatus.Length; j++) 
				{
					mPlayersStatus[j].text = string.Empty;
				}

				if(CRMultiplayerManager.mInstance.myPlayerInfo.mTeam == CRTeamType.Cop)
				{
					mPlayersStatus[iForIndexD].text = CRMultiplayerManager.mInstance.myPlayerInfo.mNickName;
					iForIndexD++;
				}
				else if(CRMultiplayerManager.mInstance.myPlayerInfo.mTeam == CRTeamType.Robber)
				{
					mPlayersStatus[iForIndexT].text = CRMultiplayerManager.mInstance.myPlayerInfo.mNickName;
					iForIndexT++;
				}

				for (int i = 0; i < CRMultiplayerManager.mInstance.otherPlayersInfoList.Length; i++) 
				{
					CRConnectStatus status = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mConnnectStatus;
					CRTeamType team =	CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mTeam;

					if(status == CRConnectStatus.Nil)
					{
						continue;
					}

					if(status == CRConnectStatus.InGame)
					{
						if(team == CRTeamType.Cop)
						{
							mPlayersStatus [iForIndexD].text = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName;
							iForIndexD++;
						}
						else if(team == CRTeamType.Robber)
						{
							mPlayersStatus [iForIndexT].text = CRMultiplayerManager.mInstance.otherPlayersInfoList[i].mNickName;
							iForIndexT++;
						}
					}
				}

				break;
			case DataName.IsServer:
				// Shows the enum value's name.
				gameObject.GetComponent<UILabel>().text = CRMultiplayerManager.mInstance.myPlayerInfo.mServerOrClient.ToString();
				break;
			default:
				break;
		}
	}
}
