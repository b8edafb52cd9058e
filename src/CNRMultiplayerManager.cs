/*
 * Keeps a fixed table of up to 20 remote players for a cops-and-robbers match and syncs it over
 * either GameKit local WiFi or Photon Cloud, as chosen by multiplayerMode. Each frame, Update
 * copies the local character's state into myPlayerInfo. A coroutine repeatedly serialises that
 * info with PlayerInfo.PlayerInfoToString and sends it. Receivers parse each packet into the
 * matching slot and reset that slot's timeout counter. Per-frame timeout checks free slots that
 * stop reporting, and UpdateOtherPlayersObject spawns, updates or destroys a cop or robber prefab
 * for each slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// RPCs go out through photonView, so this component needs a PhotonView on the same object; the
/// last instance to run Awake becomes mInstance.
/// </summary>
public class CNRMultiplayerManager : Photon.MonoBehaviour 
{
	/// <summary>
	/// Size of every per-slot array: index i of otherPlayersInfoList, otherPlayerObject and
	/// otherPlayerTimeOutCount describes the same remote player.
	/// </summary>
	public const int MAX_PLAYER_NUM = 20;
	/// <summary>
	/// Counted in frames, not seconds, because the checks run once per Update: at 60 fps, 300
	/// frames is about 5 seconds for WiFi, and the online check triples it to 900 frames, about 15
	/// seconds.
	/// </summary>
	public const int TIME_OUT_COUNT = 300;
	/// <summary>
	/// Round length in seconds; SynGameRoundTimeLocal subtracts from it the longest elapsed time
	/// any player reports.
	/// </summary>
	public const float MAX_GAME_ROUND_TIME = 600.0f;
	
	public static CNRMultiplayerManager mInstance;
	
	public PlayerInfo myPlayerInfo = new PlayerInfo();
	/// <summary>
	/// A slot counts as free when its mId is the string "null"; AddPlayer fills the first free
	/// slot, and RemovePlayer replaces a matched slot with a default PlayerInfo.
	/// </summary>
	public PlayerInfo[] otherPlayersInfoList = new PlayerInfo[MAX_PLAYER_NUM];
	private GameObject[] otherPlayerObject = new GameObject[MAX_PLAYER_NUM];
	/// <summary>
	/// Incremented each frame for occupied slots and reset to zero whenever an info packet for that
	/// slot arrives.
	/// </summary>
	private int[] otherPlayerTimeOutCount = new int[MAX_PLAYER_NUM];
	
	public GameObject copPrefab;
	public GameObject robberPrefab;
	
	public Transform myPlayerCharacterBody;
	public Transform myPlayerCharacterGun;
	public PlayerLogic myPlayerLogic;
	
	/// <summary>
	/// True while a send coroutine is running, so that connection events and Update start at most
	/// one.
	/// </summary>
	public bool keepSendingFlag = false;
	
	public GameObject mLobbyPanel;
	
	public int ttttCount = 0;
	
	public float mGameRoundTimeStart = 0.0f;
	public float mGameRoundTimeRest = MAX_GAME_ROUND_TIME;
	
	public List<string> mMessageList = new List<string>();
	
	public MultiMode multiplayerMode;
	
	public bool isPhotonConnected  = true;
	
	//GameRoundInfo info
	public int mCopTeamPlayers = 0;
	public int mRobberTeamPlayers = 0;
	
	public void Awake()
	{
		mInstance = this;
		// Requires a scene object named ExampleCharacter carrying a PlayerLogic; without one this
		// line throws.
		myPlayerLogic = GameObject.Find("ExampleCharacter").GetComponent<PlayerLogic>();
		
		for (int i = 0; i < MAX_PLAYER_NUM; ++i)
		{
			// Every slot gets an object up front because the loops below read
			// otherPlayersInfoList[i].mId without null checks.
			otherPlayersInfoList[i] = new PlayerInfo();
			otherPlayerObject[i] = null;
			otherPlayerTimeOutCount[i] = 0;
		}
	}
	
	public void Start()
	{
		GameKitManager.peerConnected += onPeerConnected;
		GameKitManager.peerDisconnected += onPeerDisconnect;
		GameKitManager.peerPickerCancelled += onPeerPickerCanceled;
		GameKitManager.peerBecameAvailable += peerBecameAvailable;
		GameKitManager.peerBecameUnavailable += peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer += receivedConnectionRequestFromPeer;
		GameKitManager.peerConnectedForVoiceChat += onPeerConnectedForVoiceChat;
		GameKitManager.peerDisconnectedFromVoiceChat += onPeerDisconnectedFromVoiceChat;
		
		// Online mode builds the local info without a GameKit session; any other mode opens one in
		// Refresh.
		if (multiplayerMode == MultiMode.PhotonCloudOnline)
			OnlineRefresh();
		else
			Refresh();
	}
	
	public void OnDisable()
	{
		GameKitManager.peerConnected -= onPeerConnected;
		GameKitManager.peerDisconnected -= onPeerDisconnect;
		GameKitManager.peerPickerCancelled -= onPeerPickerCanceled;
		GameKitManager.peerBecameAvailable -= peerBecameAvailable;
		GameKitManager.peerBecameUnavailable -= peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer -= receivedConnectionRequestFromPeer;
		GameKitManager.peerConnectedForVoiceChat -= onPeerConnectedForVoiceChat;
		GameKitManager.peerDisconnectedFromVoiceChat -= onPeerDisconnectedFromVoiceChat;
		
		// Handlers are removed first so no GameKit callback reaches this component after it drops
		// its connection; the disconnect then follows the active mode.
		if (multiplayerMode == MultiMode.PhotonCloudOnline)
			PhotonNetwork.Disconnect();
		else if (multiplayerMode == MultiMode.LocalWiFi)
		{	
			if(GameKitManager.isConnected())
				GameKitBinding.invalidateSession();
		}	
		
		StopAllCoroutines();
	}
	
	public void OnDestroy()
	{
		// Clears the singleton only when it still points here, so a newer manager is not unset.
		if (mInstance == this)
			mInstance = null;
	}
	
	#region GameKit Delegate
	private void receivedConnectionRequestFromPeer( string peerId )
	{
		Debug.Log( "receivedConnectionRequestFromPeer: " + peerId );
	}
	
	
	private void peerBecameAvailable( string peerId )
	{
		Debug.Log( "peerBecameAvailable: " + peerId );
	}
	
	private void peerBecameUnavailable( string peerId )
	{
		Debug.Log( "peerBecameUnavailable: " + peerId );
	}
	
	public void onPeerConnected(string peerId)
	{
		Debug.Log( "PeerConnected event fired with peerId: " + peerId );
		AddPlayer(peerId);
		// Only the first connected peer starts the send loop; later peers receive the same
		// broadcast.
		if (!keepSendingFlag)
		{
			keepSendingFlag = true;
			StartCoroutine(sendMyPlayerInfoToPeer());
		}
	}

	public void onPeerDisconnect( string peerId )
	{
		Debug.Log( "PeerDisconnected event fired with peerId: " + peerId );
		RemovePlayer(peerId);
		// The loop stops only once no peers remain, and clearing the flag lets the next
		// onPeerConnected restart it.
		if (!GameKitManager.isConnected())
		{
			StopAllCoroutines();
			keepSendingFlag = false;
		}
	}
	
	/// <summary>
	/// On WiFi the message goes straight to the listed peers; over Photon it is broadcast to every
	/// other client, and TransMessageToObject on each receiver acts only if the first id in peerIds
	/// is its own.
	/// </summary>
	public void sendMessageToPeersAdapt( string[] peerIds, string gameObjectStr, string method, string param, bool reliably  )
	{
		if (multiplayerMode == MultiMode.LocalWiFi)
			GameKitBinding.sendMessageToPeers( peerIds, gameObjectStr, method, param, reliably );
		else
			photonView.RPC("TransMessageToObject", PhotonTargets.Others, peerIds, gameObjectStr, method, param, reliably );
	}
	#endregion
	
	#region Photon Cloud Online Delegate
	public void InitMyPlayerInfoOnline()
	{
		// The id stays "null" until UpdateMyPlayerInfoOnline sees a joined room and replaces it
		// with the Photon player ID.
		myPlayerInfo = new PlayerInfo("null", GetMyNickName());
		
		myPlayerInfo.mHp = myPlayerLogic.blood;
		myPlayerInfo.mPosition = myPlayerCharacterBody.position;
		myPlayerInfo.mBodyRotation = myPlayerCharacterBody.rotation;
		myPlayerInfo.mGunRotation = myPlayerCharacterGun.rotation;
		myPlayerInfo.mTeam = TeamType.Nil;

		myPlayerInfo.mConnnectStatus = ConnectStatus.ConnectedToServer;
		
		myPlayerInfo.mGunLv_MP5KA4 = PlayerPrefs.GetInt("AK", 1);
		myPlayerInfo.mGunLv_STW25 = PlayerPrefs.GetInt("M4", 1);
		myPlayerInfo.mGunLv_Deagle = PlayerPrefs.GetInt("Deagle", 1);
		myPlayerInfo.mGunLv_M87T = PlayerPrefs.GetInt("Rifle", 1);
		
        keepSendingFlag = false;
		if (myPlayerInfo.mTeam == TeamType.Nil)
		{
			// Random.Range with int bounds excludes the upper bound, so it yields 1 or 2 and each
			// team is picked with equal odds.
			if (Random.Range(1, 3) == 1)
				myPlayerInfo.mTeam = TeamType.Cop;
			else
				myPlayerInfo.mTeam = TeamType.Robber;
		}
		// Online players skip WaitForOtherPlayers and enter the game at once.
		myPlayerInfo.mConnnectStatus = ConnectStatus.InGame;
		// Stopping coroutines with keepSendingFlag cleared lets the next UpdateMyPlayerInfoOnline
		// start a fresh send loop.
		StopAllCoroutines();
	}
	
	public void UpdateMyPlayerInfoOnline()
	{
		myPlayerInfo.mHp = myPlayerLogic.blood;
		myPlayerInfo.mWeaponType = myPlayerLogic.mWeaponType;
		myPlayerInfo.mPosition = myPlayerCharacterBody.position;
		myPlayerInfo.mBodyRotation = myPlayerCharacterBody.rotation;
		myPlayerInfo.mGunRotation = myPlayerCharacterGun.rotation;
		myPlayerInfo.mStatus = myPlayerLogic.mStatus;
		myPlayerInfo.mFirePointPos = myPlayerLogic.mFirePointPos;
		myPlayerInfo.mKillNum = myPlayerLogic.killedNum;
		myPlayerInfo.mDeadNum = myPlayerLogic.deadNum;
		// Sending starts only once the client is connected and in a room; the flag keeps later
		// frames from starting another loop.
		if (!keepSendingFlag && PhotonNetwork.room !=null && PhotonNetwork.connected)
		{
			myPlayerInfo.mId = PhotonNetwork.player.ID.ToString();
			StartCoroutine(sendMyPlayerInfoToPeerOnline());
			keepSendingFlag = true;
		}
	}
	
	[RPC]
	public void TransMessageToObject( string[] peerIds, string gameObjectStr, string method, string param, bool reliably  )
	{
		// The target object is found by name, and SendMessage with DontRequireReceiver raises no
		// error if it has no such method.
		if (peerIds[0] == myPlayerInfo.mId)
		{
			GameObject.Find(gameObjectStr).SendMessage(method, param,SendMessageOptions.DontRequireReceiver );
		}
	}
	
	void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
	{
	}
	
	void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
	{
		// Photon IDs are stored as strings, so the slot is matched by the ID's text form.
		RemovePlayer(otherPlayer.ID.ToString());
	}
	
	public IEnumerator sendMyPlayerInfoToPeerOnline()
	{
		while(true)
		{
			 // Sends five times a second; while disconnected the loop keeps waiting instead of
			 // ending, so it resumes after reconnection.
			 if (PhotonNetwork.connected)
				photonView.RPC("OtherPlayersInfoToLocationOnline", PhotonTargets.Others, PlayerInfo.PlayerInfoToString(myPlayerInfo));
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	public void OnlineRefresh()
	{
		InitMyPlayerInfoOnline();
		keepSendingFlag = false;
	}
	
	public void TimeOutCheckLoopOnline()
	{
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId != "null")
				++otherPlayerTimeOutCount[i];
			// Online uses three times the WiFi limit, 900 frames.
			if (otherPlayerTimeOutCount[i] >= 3 * TIME_OUT_COUNT)
			{
				RemovePlayer(otherPlayersInfoList[i].mId);
				otherPlayerTimeOutCount[i] = 0;
			}
		}
	}
	
	public void BroadcastMessageOnline(string msg)
	{
		// PhotonTargets.Others excludes the sender, so the message is added to the local list
		// first.
		mMessageList.Add(msg);
		if (multiplayerMode == MultiMode.LocalWiFi)
		{
			GameKitBinding.sendData( "CNRMultiplayerManager", "AddMessageOnline", msg, false );
		}
		else
		{
			if (PhotonNetwork.connected)
				photonView.RPC("AddMessageOnline", PhotonTargets.Others, msg );
		}
	}
	
	[RPC]
	public void OtherPlayersInfoToLocationOnline( string param )
	{
		try 
		{
			// A null parse result is dropped, and any exception in parsing or lookup is logged
			// rather than thrown out of the RPC.
			PlayerInfo tempInfo = PlayerInfo.StringToPlayerInfo(param);
			if (tempInfo == null)
				return;
			for (int i=0; i<MAX_PLAYER_NUM; ++i)
			{
				if (otherPlayersInfoList[i].mId == tempInfo.mId)
				{
					otherPlayersInfoList[i] = tempInfo;
					otherPlayerTimeOutCount[i] = 0;
					return;
				}
			}
			// An unknown id takes the first free slot, holding only its id until the next packet,
			// about 0.2 s later, fills it in; if every slot is taken, the player is not added.
			AddPlayer(tempInfo.mId);
		} 
		catch ( System.Exception exception ) 
		{
			Debug.Log("Exception: " + exception);
		}
	}
	#endregion
	
	#region GameKit Bonjour Delegate
	public void onPeerPickerCanceled()
	{
		Debug.Log( "PeerPickerCancelled event fired " );
	}
	
	public void onPeerConnectedForVoiceChat( string peerId )
	{
		Debug.Log( "Peer connected for voice chat: " + peerId );
	}


	public void onPeerDisconnectedFromVoiceChat( string peerId )
	{
		Debug.Log( "Peer disconnected from voice chat: " + peerId );
	}
	
	public IEnumerator sendMyPlayerInfoToPeer()
	{
		// Sends every 0.01 s, unreliably, until GameKit reports no connection, then ends on its
		// own.
		while(GameKitManager.isConnected())
		{
			GameKitBinding.sendData( "CNRMultiplayerManager", "OtherPlayersInfoToLocation", PlayerInfo.PlayerInfoToString(myPlayerInfo), false );
			yield return new WaitForSeconds(0.01f);
		}
	}

	public void OtherPlayersInfoToLocation( string param )
	{
		try 
		{
			// Unlike the online handler, this one ignores unknown ids; WiFi slots are created by
			// onPeerConnected.
			PlayerInfo tempInfo = PlayerInfo.StringToPlayerInfo(param);
			if (tempInfo == null)
				return;
			for (int i=0; i<MAX_PLAYER_NUM; ++i)
			{
				if (otherPlayersInfoList[i].mId == tempInfo.mId)
				{
					otherPlayersInfoList[i] = tempInfo;
					otherPlayerTimeOutCount[i] = 0;
					return;
				}
			}
		} 
		catch ( System.Exception exception ) 
		{
			Debug.Log("Exception: " + exception);
		}
	}
	#endregion

	public void AddPlayer(string peerId)
	{
		// There is no duplicate check: adding an id that is already present takes another free
		// slot.
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId == "null")
			{
				otherPlayersInfoList[i] = new PlayerInfo(peerId);
				mMessageList.Add("New Player(id-" + peerId + ") Connected!");
				return;
			}
		}
	}
	
	public void RemovePlayer(string peerId)
	{
		// Only the first slot with the id is cleared; its spawned object is destroyed later by
		// UpdateOtherPlayersObject when it sees the freed slot.
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId == peerId)
			{
				mMessageList.Add(otherPlayersInfoList[i].mNickName + " Disconnected!");
				otherPlayersInfoList[i] = new PlayerInfo();
				return;
			}
		}
	}
	
	public bool CheckIfGameCanStart()
	{
		// True only when the local player is in WaitForOtherPlayers, at least one other slot is
		// occupied, and no occupied slot is still Nil, Ready or ConnectedToServer; one remote
		// player in InGame and me waiting gives true, while none gives false.
		int otherPlayers = 0;
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId != "null")
			{
				++otherPlayers;
				if (otherPlayersInfoList[i].mConnnectStatus == ConnectStatus.Nil 
				    || otherPlayersInfoList[i].mConnnectStatus == ConnectStatus.Ready 
					|| otherPlayersInfoList[i].mConnnectStatus == ConnectStatus.ConnectedToServer)
					return false;
			}
		}
		if (myPlayerInfo.mConnnectStatus != ConnectStatus.WaitForOtherPlayers)
			return false;
		if (otherPlayers == 0)
			return false;
		
		return true;
	}
	
	public void InitGameScene()
	{
	}
	
	public void Refresh()
	{
		// Any previous session is closed before peer mode and auto-connect are set for the new
		// one.
		GameKitBinding.invalidateSession();
		GameKitBinding.setSessionMode( GameKitSessionMode.Peer );
		GameKitBinding.setAutoConnectPeers( true );
		
		// The session identifier is picked by the loaded level name, with a fallback for other
		// levels, so clients on different levels use different identifiers.
		if (Application.loadedLevelName == "FreeRun3") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001003", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun4") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001004", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun5") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001005", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun6") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001006", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun7") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001007", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun8") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001008", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun9") 
			GameKitBinding.initializeSessionForOnlineOnly("13141001009", GameKitBinding.getPeerId());
		else if (Application.loadedLevelName == "FreeRun10") 
			GameKitBinding.initializeSessionForOnlineOnly("131410010010", GameKitBinding.getPeerId());
		else
			GameKitBinding.initializeSessionForOnlineOnly("13141001099", GameKitBinding.getPeerId());
		
		InitMyPlayerInfo();
        // Clearing the flag lets the next onPeerConnected start the send loop.
        keepSendingFlag = false;
	}

	public void InitMyPlayerInfo()
	{
		// Unlike the online version, the id comes from GameKit and the status stays
		// ConnectedToServer until something sets WaitForOtherPlayers, which Update then turns into
		// InGame.
		myPlayerInfo = new PlayerInfo(GameKitBinding.getPeerId(), GetMyNickName());
		
		myPlayerInfo.mHp = myPlayerLogic.blood;
		myPlayerInfo.mPosition = myPlayerCharacterBody.position;
		myPlayerInfo.mBodyRotation = myPlayerCharacterBody.rotation;
		myPlayerInfo.mGunRotation = myPlayerCharacterGun.rotation;
		myPlayerInfo.mTeam = TeamType.Nil;

		myPlayerInfo.mConnnectStatus = ConnectStatus.ConnectedToServer;
		
		myPlayerInfo.mGunLv_MP5KA4 = PlayerPrefs.GetInt("AK", 1);
		myPlayerInfo.mGunLv_STW25 = PlayerPrefs.GetInt("M4", 1);
		myPlayerInfo.mGunLv_Deagle = PlayerPrefs.GetInt("Deagle", 1);
		myPlayerInfo.mGunLv_M87T = PlayerPrefs.GetInt("Rifle", 1);
	}
	
	public void UpdateMyPlayerInfo()
	{
		// The peer id is reread every frame, so the next packet carries the current GameKit id.
		myPlayerInfo.mId = GameKitBinding.getPeerId();
		myPlayerInfo.mHp = myPlayerLogic.blood;
		myPlayerInfo.mWeaponType = myPlayerLogic.mWeaponType;
		myPlayerInfo.mPosition = myPlayerCharacterBody.position;
		myPlayerInfo.mBodyRotation = myPlayerCharacterBody.rotation;
		myPlayerInfo.mGunRotation = myPlayerCharacterGun.rotation;
		myPlayerInfo.mStatus = myPlayerLogic.mStatus;
		myPlayerInfo.mFirePointPos = myPlayerLogic.mFirePointPos;
		myPlayerInfo.mKillNum = myPlayerLogic.killedNum;
		myPlayerInfo.mDeadNum = myPlayerLogic.deadNum;
	}
	
	public void UpdateOtherPlayersObject()
	{
		// Remote characters are spawned or updated only while the local player is InGame.
		if (myPlayerInfo.mConnnectStatus != ConnectStatus.InGame)
			return;
		
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{//Destroy
			// A spawned object's name must contain its player's team name; a mismatch means the
			// team changed, so the object is destroyed. The break skips the remaining slots this
			// frame, and the next frame respawns it with the right prefab.
			if (otherPlayerObject[i]!=null && otherPlayersInfoList[i].mId != "null" && !otherPlayerObject[i].name.Contains(otherPlayersInfoList[i].mTeam.ToString()))
			{
				Destroy(otherPlayerObject[i]);
				otherPlayerObject[i] = null;
				break;
			}
			
			if (otherPlayerObject[i]!=null && otherPlayersInfoList[i].mId != "null")//Update
				otherPlayerObject[i].GetComponent<NetPlayerController>().SetMyInfo(otherPlayersInfoList[i]);
				
			// A slot gets an object only once that player reports InGame, placed at its last
			// reported position and body rotation.
			if (otherPlayersInfoList[i].mId != "null" && otherPlayerObject[i] == null && otherPlayersInfoList[i].mConnnectStatus == ConnectStatus.InGame)//Make
			{
				if (otherPlayersInfoList[i].mTeam == TeamType.Cop)
					otherPlayerObject[i] = Instantiate(copPrefab, otherPlayersInfoList[i].mPosition, otherPlayersInfoList[i].mBodyRotation) as GameObject;
				else if (otherPlayersInfoList[i].mTeam == TeamType.Robber)
					otherPlayerObject[i] = Instantiate(robberPrefab, otherPlayersInfoList[i].mPosition, otherPlayersInfoList[i].mBodyRotation) as GameObject;
				otherPlayerObject[i].GetComponent<NetPlayerController>().SetMyInfo(otherPlayersInfoList[i]);
			}
			// Removes objects left behind after RemovePlayer freed their slot.
			if (otherPlayersInfoList[i].mId == "null" && otherPlayerObject[i] != null)
			{
				Destroy(otherPlayerObject[i]);
				otherPlayerObject[i] = null;
			}
		}
	}
	
	public void sendRawBytes()
	{
		string strToSend = "im a string that will be encoded to a byte array and sent across the wire using GameKit";
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes( strToSend );
		// Sends the fixed text as UTF-8 bytes, reliably, to every peer, addressed to
		// receivedRawBytes on GameKitTestObject.
		GameKitBinding.sendRawMessageToAllPeers( "GameKitTestObject", "receivedRawBytes", bytes, true );
	}
	
	// The corresponding receivedRawBytes receiver for the above
	public static void receivedRawBytes( byte[] bytes )
	{
		// Decodes with UTF-8, the same encoding sendRawBytes uses.
		var str = System.Text.Encoding.UTF8.GetString( bytes );
		Debug.Log( "receivedRawBytes: " + str );
	}
	
	public void TimeOutCheckLoop()
	{
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId != "null")
				++otherPlayerTimeOutCount[i];
			// 300 frames without a packet frees the slot, and the counter is reset so the freed
			// slot starts over.
			if (otherPlayerTimeOutCount[i] >= TIME_OUT_COUNT)
			{
				RemovePlayer(otherPlayersInfoList[i].mId);
				otherPlayerTimeOutCount[i] = 0;
			}
		}
	}
	
	[RPC]
	public void AddMessageOnline(string msg)
	{
		mMessageList.Add(msg);
	}
	
	public void BroadcastKillEventMessageOnlineAdapt(string killTargetId)
	{		
		// If no slot has the id, the name stays empty; if several match, the last one wins.
		string killTargetNickName = string.Empty;
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId == killTargetId)
				killTargetNickName = otherPlayersInfoList[i].mNickName;
		}
		string msg = myPlayerInfo.mNickName + " Kill " + killTargetNickName;
		// Random.Range with int bounds gives 1 to 99, so about 5 in 99 kill messages get the
		// Headshot prefix.
		if (Random.Range(1, 100) <= 5)
			msg = "Headshot:   " + msg;
		
		mMessageList.Add(msg);
		
		if (multiplayerMode == MultiMode.LocalWiFi)
		{
			// On WiFi the text reaches each peer's AddMessageOnline through GameKit, mirroring the
			// Photon RPC below.
			GameKitBinding.sendData( "CNRMultiplayerManager", "AddMessageOnline", msg, false );
		}
		else
		{
			if (PhotonNetwork.connected)
				photonView.RPC("AddMessageOnline", PhotonTargets.Others, msg );
		}
	}
	
	public bool CheckIfInOneTeam(string targetId)
	{
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			// An unknown id returns false, so only known teammates count.
			if (otherPlayersInfoList[i].mId == targetId 
				&& otherPlayersInfoList[i].mTeam == myPlayerInfo.mTeam)
				return true;
		}
		return false;
	}
	
	public void SynGameRoundTimeLocal()
	{
		// Before the game, the start time is moved to now each frame, holding the clock at zero;
		// once InGame, elapsed time counts from the last such frame.
		if (myPlayerInfo.mConnnectStatus != ConnectStatus.InGame)
		{
			myPlayerInfo.mGameRoundTime = 0.0f;
			mGameRoundTimeStart = Time.time;
		}
		else
			myPlayerInfo.mGameRoundTime = Time.time - mGameRoundTimeStart;
		float timeMax = 0.0f;
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			timeMax = Mathf.Max(timeMax, otherPlayersInfoList[i].mGameRoundTime);
		}
		timeMax = Mathf.Max(timeMax, myPlayerInfo.mGameRoundTime);
		mGameRoundTimeRest = MAX_GAME_ROUND_TIME - timeMax;
		
		// Storing the maximum back into my info means the next packet carries it, so clients
		// converge on the furthest clock.
		myPlayerInfo.mGameRoundTime = timeMax;
		if (mGameRoundTimeRest <= 0.0f)
			mGameRoundTimeRest = 0.0f;
	}
	
	public void WorldwideMultiplayerKillDataAdd(int addNum)
	{
		int data = PlayerPrefs.GetInt("WorldwideMultiplayerKill", 0);
		// Read-add-write on PlayerPrefs keeps a running total across sessions; a negative addNum
		// lowers it.
		PlayerPrefs.SetInt("WorldwideMultiplayerKill", data + addNum);
	}
	
	public int GetWorldwideMultiplayerKillData()
	{
		return PlayerPrefs.GetInt("WorldwideMultiplayerKill", 0);
	}
	
	public void LocalMultiplayerKillDataAdd(int addNum)
	{
		int data = PlayerPrefs.GetInt("LocalMultiplayerKill", 0);
		PlayerPrefs.SetInt("LocalMultiplayerKill", data + addNum);
	}
	
	public int GetLocalMultiplayerKillData()
	{
		return PlayerPrefs.GetInt("LocalMultiplayerKill", 0);
	}
	
	public void SetMyNickName(string name)
	{
		myPlayerInfo.mNickName = name;
		// Also saved, so GetMyNickName returns it when the info is rebuilt, for example in
		// Refresh.
		PlayerPrefs.SetString("LocalMultiplayerNickName", name);
	}
	
	public string GetMyNickName()
	{
		// Falls back to "New Player" when no name has been saved.
		return PlayerPrefs.GetString("LocalMultiplayerNickName", "New Player");
	}
	
	public void SynTeamNumber()
	{
		int copTeamNum = 0;
		int robberTeamNum = 0;
		for (int i=0; i<MAX_PLAYER_NUM; ++i)
		{
			if (otherPlayersInfoList[i].mId != "null")
			{
				if (otherPlayersInfoList[i].mTeam == TeamType.Cop)
					++copTeamNum;
				if (otherPlayersInfoList[i].mTeam == TeamType.Robber)
					++robberTeamNum;
			}
		}
		// The local player is counted too, so the totals cover the whole match.
		if (myPlayerInfo.mTeam == TeamType.Cop)
			++copTeamNum;
		if (myPlayerInfo.mTeam == TeamType.Robber)
			++robberTeamNum;
		mCopTeamPlayers = copTeamNum;
		mRobberTeamPlayers = robberTeamNum;
	}
	
	void Update()
	{
		if (multiplayerMode == MultiMode.PhotonCloudOnline)
		{
			TimeOutCheckLoopOnline();
			UpdateMyPlayerInfoOnline();
			if (Time.frameCount % 64 == 0)
			{
				if (PhotonNetwork.connected)
				{
					isPhotonConnected = true;
				}
				else
				{
					isPhotonConnected = false;
				}
			}
		}
		else
		{
			TimeOutCheckLoop();
			UpdateMyPlayerInfo();
		}
		
		// WaitForOtherPlayers lasts one frame here: the player is moved to a random spot, switched
		// to InGame, and the lobby is hidden.
		if (myPlayerInfo.mConnnectStatus == ConnectStatus.WaitForOtherPlayers)
		{
			myPlayerLogic.RandomPosition();
			myPlayerInfo.mConnnectStatus = ConnectStatus.InGame;
			mLobbyPanel.SetActive(false);
		}
		// Runs after this frame's info refresh, so the round clock and spawned objects use current
		// data.
		SynGameRoundTimeLocal();
		
		UpdateOtherPlayersObject();
		// Team counts refresh only every 32 frames.
		if (Time.frameCount % 32 == 0)
			SynTeamNumber();
	}
}
