/*
 * Keeps the local player's record and a fixed table of remote players in step over one of two
 * transports, chosen by multiplayerMode: GameKit peer sessions for local WiFi, or Photon cloud
 * RPCs. Coroutines send the local player's info string on a timer, plus the game info string when
 * this player acts as server. Incoming strings are parsed into slots of otherPlayersInfoList,
 * which share their index with the avatar and timeout arrays. Each Update frame ages slots toward
 * timeout, picks a server player, syncs the round clock, spawns or removes remote avatars and
 * checks for game end. Gameplay events raised through CRSynEvent are forwarded by clients to the
 * server as '@'-joined strings and applied directly on the server.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CRMultiplayerManager : Photon.MonoBehaviour
{
    /// <summary>
    /// Number of Update calls without a player info message after which a WiFi slot is freed.
    /// TimeOutCheckLoop counts frames, not seconds.
    /// </summary>
    private const int CR_TIME_OUT_COUNT = 300;

    /// <summary>
    /// Set in Awake. OnDisable clears it, and OnDestroy clears it only while it still points at
    /// this instance.
    /// </summary>
    public static CRMultiplayerManager mInstance;

    /// <summary>
    /// Length of the three parallel per-slot arrays, and the bound of every loop over them, so it
    /// must match their allocated size.
    /// </summary>
    public static int CR_MAX_PLAYER_NUM = 20;

    /// <summary>
    /// Round length in seconds. Init overwrites it per mode: Photon uses the stored setting in
    /// minutes times 60, WiFi uses 1800, and any other mode keeps the prior static value.
    /// </summary>
    public static float CR_MAX_GAME_ROUND_TIME = 900.0f;

    /// <summary>
    /// Seconds left in the round, recomputed each frame by SynGameRoundTimeLocal and clamped at 0.
    /// </summary>
    public float mGameRoundTimeRest = 900.0f;

    public string mVersion = "1.0";

    /// <summary>
    /// Replaced in InitMyPlayerInfo by the CRPlayerInfo component on myPlayerObj, so later changes
    /// land on that component.
    /// </summary>
    public CRPlayerInfo myPlayerInfo = new CRPlayerInfo();

    /// <summary>
    /// One entry per remote player. A slot whose mId is the string "null" counts as free in every
    /// loop here.
    /// </summary>
    public CRPlayerInfo[] otherPlayersInfoList = new CRPlayerInfo[CR_MAX_PLAYER_NUM];

    public GameObject copPrefab;

    public GameObject robberPrefab;

    /// <summary>
    /// Avatar spawned for slot i, or null while none exists. Kept in step with the slot by
    /// UpdateOtherPlayersObject.
    /// </summary>
    private GameObject[] otherPlayerObject = new GameObject[CR_MAX_PLAYER_NUM];

    /// <summary>
    /// Frames since slot i last received a player info message. Reset to 0 on each message and
    /// after a timeout removal.
    /// </summary>
    private int[] otherPlayerTimeOutCount = new int[CR_MAX_PLAYER_NUM];

    /// <summary>
    /// Log lines for joins, leaves and broadcast messages. This class only ever appends to it.
    /// </summary>
    public List<string> mMessageList = new List<string>();

    /// <summary>
    /// Id of the player acting as server, or the string "null" while none is known. Clients drop
    /// gameplay events while it is "null".
    /// </summary>
    public string serverPeerId = "null";

    public List<long> mExistPlayerList = new List<long>();

    private Vector3 mInstructionRoomPosition = Vector3.zero;

    private Vector3 mInitCopPosition = Vector3.zero;

    /// <summary>
    /// Time.time at which the local round clock counts from. It is moved forward every frame until
    /// the door state is set and the player is in game.
    /// </summary>
    private float mGameRoundTimeStart;

    /// <summary>
    /// Scratch list shared by GetTmpPlayerList and ServerPlayerAutoSelect. Each call clears it, so
    /// a returned list is overwritten by the next call.
    /// </summary>
    private List<string> tmpPlayerList = new List<string>();

    /// <summary>
    /// Shared by GetTmpLivePlayerInfoList and GetTmpAllPlayerInfoList. Calling either one clears
    /// the result the other returned earlier.
    /// </summary>
    private List<CRPlayerInfo> tmpPlayerInfoList = new List<CRPlayerInfo>();

    private List<GameObject> tmpPlayerInfoGameObjectList = new List<GameObject>();

    /// <summary>
    /// True while a server player is still to be chosen. ServerPlayerAutoSelect sets it false, and
    /// Update sets it back to true when ServerSelectExceptionChk finds the server gone.
    /// </summary>
    public bool mAutoSelectServer = true;

    /// <summary>
    /// 255 means no result yet. The same sentinel is used for each player info's mWinOrLose.
    /// </summary>
    public int mWinOrLose = 255;

    /// <summary>
    /// 255 means undecided. Server selection sets 0 unless it is already 1, and the SetEntrance
    /// methods set 1. The round clock runs only while it is not 255.
    /// </summary>
    public int mEDoorOpenOrClose = 255;

    public bool isPhotonConnected = true;

    /// <summary>
    /// Set while the WiFi send coroutine should be running, so extra peer connects do not start a
    /// second one.
    /// </summary>
    private bool keepSendingFlag;

    public GameObject mLobbyPanel;

    public GameObject myPlayerObj;

    public CRGameInfo myGameInfo;

    public CRMultiMode multiplayerMode;

    /// <summary>
    /// When true, OnDisable leaves the WiFi session or Photon connection open.
    /// </summary>
    public bool isRestartNewRound;

    /// <summary>
    /// Latched true by GameCheckAllIsGameEnd. Nothing in this class resets it.
    /// </summary>
    public bool mAllIsGameEnd;

    public void Awake()
    {
        // Awake runs before any Start, so the slot table is filled before Start subscribes
        // handlers that may write into it.
        mInstance = this;
        Init();
    }

    /// <summary>
    /// Resets every slot, avatar reference and timeout counter, caches two spawn positions from the
    /// scene, and sets the round length for the current mode.
    /// </summary>
    private void Init()
    {
        serverPeerId = "null";
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            otherPlayersInfoList[i] = new CRPlayerInfo();
            otherPlayerObject[i] = null;
            otherPlayerTimeOutCount[i] = 0;
        }
        // GameObject.Find returns null when the path is missing, so the scene must contain these
        // objects or Awake throws here.
        mInstructionRoomPosition = GameObject.Find("SpawnPosition/InstructionRoomPosition").transform
            .position;
        mInitCopPosition = GameObject.Find("SpawnPosition/PositionCop").transform
            .position;
        mAutoSelectServer = true;
        mEDoorOpenOrClose = 255;
        mWinOrLose = 255;
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline)
        {
            // Example: a stored setting of 15 gives 15 * 60 = 900 seconds.
            CR_MAX_GAME_ROUND_TIME = UserDataController.GetRoundTimeSetting() * 60;
        }
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            CR_MAX_GAME_ROUND_TIME = 1800.0f;
        }
        // Starting the remaining time at the full length is what lets ServerDisconnet tell that no
        // round time has passed yet.
        mGameRoundTimeRest = CR_MAX_GAME_ROUND_TIME;
    }

    public void Start()
    {
        // GameKit handlers are subscribed before Refresh so that peer connects from the new
        // session reach onPeerConnected.
        GameKitManager.peerConnected += onPeerConnected;
        GameKitManager.peerDisconnected += onPeerDisconnect;
        GameKitManager.peerPickerCancelled += onPeerPickerCanceled;
        GameKitManager.peerBecameAvailable += peerBecameAvailable;
        GameKitManager.peerBecameUnavailable += peerBecameUnavailable;
        GameKitManager.receivedConnectionRequestFromPeer += receivedConnectionRequestFromPeer;
        GameKitManager.peerConnectedForVoiceChat += onPeerConnectedForVoiceChat;
        GameKitManager.peerDisconnectedFromVoiceChat += onPeerDisconnectedFromVoiceChat;
        // In WiFi mode Refresh opens the session. In Photon mode it starts the broadcast coroutine
        // at once.
        Refresh();
        CRSynEvent.OnValveEnable += OnValveEnableProcess;
        CRSynEvent.OnValveKnock += OnValveKnockProcess;
        CRSynEvent.OnLadderEnable += OnLadderEnableProcess;
        CRSynEvent.OnPropBoxOpen += OnPropBoxOpenProcess;
        CRSynEvent.OnPropCreate += OnPropCreateProcess;
        CRSynEvent.OnPropDestroy += OnPropDestroyRequest;
    }

    /// <summary>
    /// Undoes every subscription made in Start and, unless isRestartNewRound is set, closes the
    /// active transport.
    /// </summary>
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
        mInstance = null;
        if (multiplayerMode == CRMultiMode.LocalWiFi && GameKitManager.isConnected() && !isRestartNewRound)
        {
            GameKitBinding.invalidateSession();
        }
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline && PhotonNetwork.connected && !isRestartNewRound)
        {
            PhotonNetwork.Disconnect();
        }
        // Stops the send coroutines of either mode.
        StopAllCoroutines();
        CRSynEvent.OnValveEnable -= OnValveEnableProcess;
        CRSynEvent.OnValveKnock -= OnValveKnockProcess;
        CRSynEvent.OnLadderEnable -= OnLadderEnableProcess;
        CRSynEvent.OnPropBoxOpen -= OnPropBoxOpenProcess;
        CRSynEvent.OnPropCreate -= OnPropCreateProcess;
        CRSynEvent.OnPropDestroy -= OnPropDestroyRequest;
    }

    /// <summary>
    /// Reports the connection state of whichever transport multiplayerMode selects, and false for
    /// any other mode.
    /// </summary>
    public bool isConnectedAdapt()
    {
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            return GameKitManager.isConnected();
        }
        else if (multiplayerMode == CRMultiMode.PhotonCloudOnline)
        {
            return PhotonNetwork.connected;
        }
        return false;
    }

    /// <summary>
    /// A client only forwards the event to the server as "&lt;valveId&gt;@&lt;playerId&gt;" and
    /// does not change its own valve. The server marks the first dynamic valve with a matching id
    /// visible.
    /// </summary>
    private void OnValveEnableProcess(CRValveID vId)
    {
        if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client)
        {
            // With no server known yet, the event is dropped rather than queued.
            if (serverPeerId != "null")
            {
                sendMessageToPeersAdapt(new string[]
                    {
                        serverPeerId
                    }, gameObject.name, "OnValveEnableProcessStr", ((int)vId).ToString() + '@' + myPlayerInfo.mId,
                    false);
            }
        }
        else
        {
            foreach (CRValve aValve in myGameInfo.dynamicValves)
            {
                if (aValve.m_ValveID == vId)
                {
                    aValve.isVisible = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs through SendMessage on the receiving side. Only the first '@' field is read. Example:
    /// "3@12345" enables valve 3. On the server the call goes straight to the valve update branch.
    /// </summary>
    private void OnValveEnableProcessStr(string param)
    {
        string[] valveIdplayerId = param.Split('@');
        CRValveID vId = (CRValveID)(Int32.Parse(valveIdplayerId[0]));
        OnValveEnableProcess(vId);
    }

    /// <summary>
    /// On the server, static valves are searched before dynamic ones, and only the first match has
    /// SetDoorValveState called.
    /// </summary>
    private void OnValveKnockProcess(CRValveID vId)
    {
        if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client)
        {
            if (serverPeerId != "null")
            {
                sendMessageToPeersAdapt(new string[]
                    {
                        serverPeerId
                    }, gameObject.name, "OnValveKnockProcessStr", ((int)vId).ToString() + '@' + myPlayerInfo.mId,
                    false);
            }
        }
        else
        {
            foreach (CRValve aValve in myGameInfo.staticValves)
            {
                if (aValve.m_ValveID == vId)
                {
                    aValve.SetDoorValveState();
                    return;
                }
            }
            foreach (CRValve aValve in myGameInfo.dynamicValves)
            {
                if (aValve.m_ValveID == vId)
                {
                    aValve.SetDoorValveState();
                    return;
                }
            }
        }
    }

    private void OnValveKnockProcessStr(string param)
    {
        string[] valveIdplayerId = param.Split('@');
        CRValveID vId = (CRValveID)(Int32.Parse(valveIdplayerId[0]));
        OnValveKnockProcess(vId);
    }

    /// <summary>
    /// Same client-forward and server-apply pattern as the valve handlers, applied to the first
    /// dynamic ladder whose id matches.
    /// </summary>
    private void OnLadderEnableProcess(CRLadderID lId)
    {
        if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client)
        {
            if (serverPeerId != "null")
            {
                sendMessageToPeersAdapt(new string[]
                    {
                        serverPeerId
                    }, gameObject.name, "OnLadderEnableProcessStr", ((int)lId).ToString() + '@' + myPlayerInfo.mId,
                    false);
            }
        }
        else
        {
            foreach (CRLadder aLadder in myGameInfo.dynamicLadders)
            {
                if (aLadder.m_LadderID == lId)
                {
                    aLadder.isVisible = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Only the ladder id field is parsed; the sender id after '@' is ignored.
    /// </summary>
    private void OnLadderEnableProcessStr(string param)
    {
        string[] ladderIdplayerId = param.Split('@');
        CRLadderID lId = (CRLadderID)(Int32.Parse(ladderIdplayerId[0]));
        OnLadderEnableProcess(lId);
    }

    /// <summary>
    /// On the server, the first box with a matching id generates its prop and is then marked Died.
    /// </summary>
    private void OnPropBoxOpenProcess(CRPropBoxID pbId)
    {
        if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client)
        {
            if (serverPeerId != "null")
            {
                sendMessageToPeersAdapt(new string[]
                    {
                        serverPeerId
                    }, gameObject.name, "OnPropBoxOpenProcessStr", ((int)pbId).ToString() + '@' + myPlayerInfo.mId,
                    false);
            }
        }
        else
        {
            foreach (CRPropBox propbox in myGameInfo.probBoxs)
            {
                if (propbox.PropBoxID == pbId)
                {
                    propbox.GenProp();
                    propbox.PropBoxLifeState = CRLifeState.Died;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Parses the box id before the first '@' and runs the server branch of OnPropBoxOpenProcess.
    /// </summary>
    private void OnPropBoxOpenProcessStr(string param)
    {
        string[] propBoxIdPlayerId = param.Split('@');
        CRPropBoxID pId = (CRPropBoxID)(Int32.Parse(propBoxIdPlayerId[0]));
        OnPropBoxOpenProcess(pId);
    }

    /// <summary>
    /// A client sends "&lt;type&gt;@&lt;position&gt;@&lt;playerId&gt;" and destroys its local prop,
    /// so only the copy the server creates remains. The server gives the prop the next dynamic
    /// index and records it.
    /// </summary>
    private void OnPropCreateProcess(CRProp prop)
    {
        if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client)
        {
            if (serverPeerId != "null")
            {
                sendMessageToPeersAdapt(new string[]
                    {
                        serverPeerId
                    }, gameObject.name, "OnPropCreateProcessStr", ((int)(prop.m_Proptype)).ToString() + '@' +
                                                                  prop.transform.position.ToString("F6") + '@' +
                                                                  myPlayerInfo.mId, false);
            }
            Destroy(prop.gameObject);
        }
        else
        {
            // Post-increment: if PropDynamicIndexCount is 4, this prop gets 4 and the counter
            // becomes 5. That gives each prop created on the server its own index.
            prop.m_DynamicIndex = myGameInfo.PropDynamicIndexCount++;
            myGameInfo.props.Add(prop);
        }
    }

    /// <summary>
    /// Rebuilds the prop from the client's string. Vector3.ToString("F6") yields text such as
    /// "(1.000000, 0.500000, -3.000000)". Splitting on '(' and ')' leaves the inner list, and
    /// splitting on ',' gives three parts that float.Parse reads despite the leading spaces.
    /// </summary>
    private void OnPropCreateProcessStr(string param)
    {
        string[] propTypePositionPlayerId = param.Split('@');
        CRPropType propType = (CRPropType)(Int32.Parse(propTypePositionPlayerId[0]));
        string[] pos =
            propTypePositionPlayerId[1].Split(new char[] {
                '('
            })[1].Split(new char[] {
                ')'
            })[0].Split(new char[] {
                ','
            });
        Vector3 position = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
        // CreateAPropObj builds the object here. Because this runs on the server,
        // OnPropCreateProcess registers it in props instead of forwarding it again.
        OnPropCreateProcess(myGameInfo.CreateAPropObj(propType, position));
    }

    /// <summary>
    /// A client sends "&lt;dynamicIndex&gt;@&lt;playerId&gt;" and leaves the prop in place. The
    /// server removes the prop from props and destroys its object.
    /// </summary>
    private void OnPropDestroyRequest(CRProp prop)
    {
        if (myPlayerInfo.mServerOrClient == CRServerOrClient.Client)
        {
            if (serverPeerId != "null")
            {
                sendMessageToPeersAdapt(new string[]
                    {
                        serverPeerId
                    }, gameObject.name, "OnPropDestroyRequestStr",
                    prop.m_DynamicIndex.ToString() + '@' + myPlayerInfo.mId
                    , false);
            }
        }
        else
        {
            if (prop != null)
            {
                myGameInfo.props.Remove(prop);
                Destroy(prop.gameObject);
            }
        }
    }

    /// <summary>
    /// On the server, finds the prop by dynamic index, removes it, and then tells the requesting
    /// player which prop type it picked up. Nothing happens if no index matches.
    /// </summary>
    private void OnPropDestroyRequestStr(string param)
    {
        string[] propIdPlayerId = param.Split('@');
        foreach (CRProp prop in myGameInfo.props)
        {
            if (Int32.Parse(propIdPlayerId[0]) == prop.m_DynamicIndex)
            {
                // This removes the prop from myGameInfo.props while the foreach runs. The return
                // that follows stops enumeration before the changed list would be read again.
                OnPropDestroyRequest(prop);
                // The prop's type is still readable here because Unity's Destroy takes effect only
                // later in the frame. The message targets the object named like myPlayerObj on the
                // peer whose id came after '@'.
                sendMessageToPeersAdapt(new string[]
                    {
                        propIdPlayerId[1]
                    }, myPlayerObj.gameObject.name, "PickUpOneProp", ((int)(prop.m_Proptype)).ToString()
                    , false);
                return;
            }
        }
    }

    /// <summary>
    /// The Photon player ID in string form is the same id format that InitMyPlayerInfo gives
    /// players in online mode, so it matches slot ids.
    /// </summary>
    private void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        ServerDisconnet(otherPlayer.ID.ToString());
        RemovePlayer(otherPlayer.ID.ToString());
    }

    private void receivedConnectionRequestFromPeer(string peerId)
    {
        Debug.Log("receivedConnectionRequestFromPeer: " + peerId);
    }

    private void peerBecameAvailable(string peerId)
    {
        Debug.Log("peerBecameAvailable: " + peerId);
    }

    private void peerBecameUnavailable(string peerId)
    {
        Debug.Log("peerBecameUnavailable: " + peerId);
    }

    /// <summary>
    /// Takes a slot for the new WiFi peer and starts the send coroutine only if one is not already
    /// flagged as running.
    /// </summary>
    public void onPeerConnected(string peerId)
    {
        UnityEngine.Debug.Log("PeerConnected event fired with peerId: " + peerId);
        AddPlayer(peerId);
        if (!keepSendingFlag)
        {
            keepSendingFlag = true;
            StartCoroutine(SendMyPlayerInfoToPeer());
        }
    }

    /// <summary>
    /// Frees the peer's slot. Once no peers remain, the send loop is stopped and the flag cleared,
    /// so the next connect starts a new loop.
    /// </summary>
    public void onPeerDisconnect(string peerId)
    {
        UnityEngine.Debug.Log("PeerDisconnected event fired with peerId: " + peerId);
        ServerDisconnet(peerId);
        RemovePlayer(peerId);
        if (!GameKitManager.isConnected())
        {
            StopAllCoroutines();
            keepSendingFlag = false;
        }
    }

    public void ServerDisconnet(string peerId)
    {
        // Compares whole seconds. Example: 899.6 s left truncates to 899, which differs from 900,
        // so the method goes on. At exactly 900 it returns.
        if ((int)mGameRoundTimeRest == (int)CR_MAX_GAME_ROUND_TIME)
        {
            return;
        }
        if (serverPeerId == peerId && CRGame.mInstance.m_Gamestate == CRGameState.InGame)
        {
        }
    }

    public void onPeerPickerCanceled()
    {
        UnityEngine.Debug.Log("PeerPickerCancelled event fired ");
    }

    public void onPeerConnectedForVoiceChat(string peerId)
    {
        UnityEngine.Debug.Log("Peer connected for voice chat: " + peerId);
    }

    public void onPeerDisconnectedFromVoiceChat(string peerId)
    {
        UnityEngine.Debug.Log("Peer disconnected from voice chat: " + peerId);
    }

    /// <summary>
    /// Sends the local player string every 0.1 s while the WiFi session is connected, plus the game
    /// info string when this player is the server. The target object name is fixed, so the
    /// receiving scene's manager must carry that name. The loop ends by itself when the session
    /// drops.
    /// </summary>
    public IEnumerator SendMyPlayerInfoToPeer()
    {
        while (GameKitManager.isConnected())
        {
            GameKitBinding.sendData("CRMultiplayerManager", "OtherPlayersInfoToLocation",
                myPlayerInfo.ParsePlayerInfoToString(), false);
            if (myPlayerInfo.mServerOrClient == CRServerOrClient.Server)
            {
                GameKitBinding.sendData("CRMultiplayerManager", "ServerGameInfoToLocation",
                    myGameInfo.ParseGameInfoToString(), false);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Photon counterpart with a 0.2 s period. It never exits on its own; it only skips sending
    /// while disconnected, and StopAllCoroutines ends it.
    /// </summary>
    public IEnumerator sendMyPlayerInfoToPeerOnline()
    {
        while (true)
        {
            if (PhotonNetwork.connected)
            {
                photonView.RPC("OtherPlayersInfoToLocation", PhotonTargets.Others,
                    myPlayerInfo.ParsePlayerInfoToString());
                if (myPlayerInfo.mServerOrClient == CRServerOrClient.Server)
                {
                    photonView.RPC("ServerGameInfoToLocation", PhotonTargets.Others,
                        myGameInfo.ParseGameInfoToString());
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    private void OnDestroy()
    {
        // The check keeps a newer instance that has already taken over mInstance from being
        // cleared.
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// Matches the incoming string to a slot by its parsed id, copies the data in and resets that
    /// slot's timeout. Unknown ids get a slot only on Photon, and their data is stored on their
    /// next message. On WiFi, slots come only from onPeerConnected.
    /// </summary>
    [RPC]
    public void OtherPlayersInfoToLocation(string param)
    {
        string pId = CRPlayerInfo.ParsePlayerIdFromString(param);
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId == pId)
            {
                otherPlayersInfoList[i].ParseStringToPlayerInfo(param);
                otherPlayerTimeOutCount[i] = 0;
                return;
            }
        }
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline)
        {
            AddPlayer(pId);
        }
    }

    /// <summary>
    /// Overwrites the local game info with whatever string arrives. In this class only a server
    /// sends it.
    /// </summary>
    [RPC]
    public void ServerGameInfoToLocation(string param)
    {
        myGameInfo.ParseStringToGameInfo(param);
    }

    /// <summary>
    /// Takes the first free slot. When all slots are taken the player is not added. There is no
    /// check for an id already present, so a repeated call takes a second slot.
    /// </summary>
    public void AddPlayer(string peerId)
    {
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId == "null")
            {
                otherPlayersInfoList[i] = new CRPlayerInfo(peerId);
                mMessageList.Add("New Player(id-" + peerId + ") Connected!");
                return;
            }
        }
    }

    /// <summary>
    /// Frees the first slot with this id by replacing its info. The avatar is removed later by
    /// UpdateOtherPlayersObject, which deletes avatars of free slots.
    /// </summary>
    public void RemovePlayer(string peerId)
    {
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId == peerId)
            {
                mMessageList.Add(otherPlayersInfoList[i].mNickName + " Disconnected!");
                otherPlayersInfoList[i] = new CRPlayerInfo();
                return;
            }
        }
    }

    /// <summary>
    /// WiFi: closes any old session, opens a peer-mode session with auto-connect and a session id
    /// chosen by scene name, and then fills in the local info. Sending waits for the first peer
    /// connect. Photon: fills in the local info and starts sending at once.
    /// </summary>
    public void Refresh()
    {
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            GameKitBinding.invalidateSession();
            GameKitBinding.setSessionMode(GameKitSessionMode.Peer);
            GameKitBinding.setAutoConnectPeers(true);
            if (Application.loadedLevelName == "CRScene1")
            {
                GameKitBinding.initializeSessionForOnlineOnly("13140204001", GameKitBinding.getPeerId());
            }
            else if (Application.loadedLevelName == "CRScene2")
            {
                GameKitBinding.initializeSessionForOnlineOnly("13140204002", GameKitBinding.getPeerId());
            }
            else
            {
                GameKitBinding.initializeSessionForOnlineOnly("13140204099", GameKitBinding.getPeerId());
            }
            InitMyPlayerInfo();
            keepSendingFlag = false;
        }
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline)
        {
            InitMyPlayerInfo();
            StartCoroutine(sendMyPlayerInfoToPeerOnline());
            keepSendingFlag = true;
        }
    }

    /// <summary>
    /// Binds myPlayerInfo to the component on myPlayerObj, so myPlayerObj must be assigned first.
    /// The id is the GameKit peer id or the Photon player ID, and both are later parsed as numbers
    /// during server selection.
    /// </summary>
    public void InitMyPlayerInfo()
    {
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            myPlayerInfo = myPlayerObj.GetComponent<CRPlayerInfo>();
            myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
            myPlayerInfo.mNickName = UserDataController.GetMyNickName();
            myPlayerInfo.mId = GameKitBinding.getPeerId();
            myPlayerInfo.mSkinName = GrowthManagerKit.GetCurSettedSkinInfo().mName;
            myPlayerInfo.mThemeType = GrowthManagerKit.GetCurTheme();
        }
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline)
        {
            myPlayerInfo = myPlayerObj.GetComponent<CRPlayerInfo>();
            myPlayerInfo.mConnnectStatus = CRConnectStatus.Ready;
            myPlayerInfo.mNickName = UserDataController.GetMyNickName();
            myPlayerInfo.mId = PhotonNetwork.player.ID.ToString();
            myPlayerInfo.mSkinName = GrowthManagerKit.GetCurSettedSkinInfo().mName;
            myPlayerInfo.mThemeType = GrowthManagerKit.GetCurTheme();
        }
    }

    public void UpdateMyPlayerInfo()
    {
    }

    /// <summary>
    /// Derives this player's result from others, where 0 means win and 1 means lose, as in
    /// SetRobberWinOrLose. A teammate robber's result is copied and an opponent's is inverted. A
    /// cop reacts only to robbers. Later slots override earlier ones, and any EndGame status seen
    /// is copied.
    /// </summary>
    public void updateWinOrLoseState()
    {
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId != "null")
            {
                if (myPlayerInfo.mTeam == CRTeamType.Robber)
                {
                    if (otherPlayersInfoList[i].mTeam == CRTeamType.Robber)
                    {
                        if (otherPlayersInfoList[i].mWinOrLose == 0)
                        {
                            myPlayerInfo.mWinOrLose = 0;
                        }
                        else if (otherPlayersInfoList[i].mWinOrLose == 1)
                        {
                            myPlayerInfo.mWinOrLose = 1;
                        }
                        if (otherPlayersInfoList[i].mConnnectStatus == CRConnectStatus.EndGame)
                        {
                            myPlayerInfo.mConnnectStatus = CRConnectStatus.EndGame;
                        }
                    }
                    else if (otherPlayersInfoList[i].mTeam == CRTeamType.Cop)
                    {
                        if (otherPlayersInfoList[i].mWinOrLose == 0)
                        {
                            myPlayerInfo.mWinOrLose = 1;
                        }
                        else if (otherPlayersInfoList[i].mWinOrLose == 1)
                        {
                            myPlayerInfo.mWinOrLose = 0;
                        }
                        if (otherPlayersInfoList[i].mConnnectStatus == CRConnectStatus.EndGame)
                        {
                            myPlayerInfo.mConnnectStatus = CRConnectStatus.EndGame;
                        }
                    }
                }
                else if (myPlayerInfo.mTeam == CRTeamType.Cop)
                {
                    if (otherPlayersInfoList[i].mTeam == CRTeamType.Robber)
                    {
                        if (otherPlayersInfoList[i].mWinOrLose == 0)
                        {
                            myPlayerInfo.mWinOrLose = 1;
                        }
                        else if (otherPlayersInfoList[i].mWinOrLose == 1)
                        {
                            myPlayerInfo.mWinOrLose = 0;
                        }
                        if (otherPlayersInfoList[i].mConnnectStatus == CRConnectStatus.EndGame)
                        {
                            myPlayerInfo.mConnnectStatus = CRConnectStatus.EndGame;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs only while the local player is in game. For each slot it replaces an avatar whose team
    /// changed, refreshes a matching avatar, spawns one for an in-game player without one, and
    /// deletes avatars of freed slots.
    /// </summary>
    public void UpdateOtherPlayersObject()
    {
        if (myPlayerInfo.mConnnectStatus != CRConnectStatus.InGame)
        {
            return;
        }
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            // The team test relies on the spawned object's name, which Unity builds from the
            // prefab name, containing the team enum's name.
            if (otherPlayerObject[i] != null && otherPlayersInfoList[i].mId != "null" &&
                !(otherPlayerObject[i].name.Contains(otherPlayersInfoList[i].mTeam.ToString())))
            {
                Destroy(otherPlayerObject[i]);
                otherPlayerObject[i] = null;
                // The loop stops after one mismatched avatar is destroyed. Its replacement and any
                // later slots are handled on the next frame's call.
                break;
            }
            else if (otherPlayerObject[i] != null && otherPlayersInfoList[i].mId != "null")
            {
                otherPlayerObject[i].GetComponent<CRPlayerInfo>().UpdateMySelf(otherPlayersInfoList[i]);
            }
            if ((otherPlayersInfoList[i].mId != "null") &&
                (otherPlayerObject[i] == null) &&
                (otherPlayersInfoList[i].mConnnectStatus == CRConnectStatus.InGame))
            {
                if (otherPlayersInfoList[i].mTeam == CRTeamType.Cop)
                {
                    otherPlayerObject[i] =
                        (GameObject)Instantiate(copPrefab, otherPlayersInfoList[i].mPosition,
                            otherPlayersInfoList[i].mBodyRotation);
                }
                else if (otherPlayersInfoList[i].mTeam == CRTeamType.Robber)
                {
                    otherPlayerObject[i] =
                        (GameObject)Instantiate(robberPrefab, otherPlayersInfoList[i].mPosition,
                            otherPlayersInfoList[i].mBodyRotation);
                }
                otherPlayerObject[i].GetComponent<CRPlayerInfo>().UpdateMySelf(otherPlayersInfoList[i]);
            }
            if (otherPlayersInfoList[i].mId == "null"
                && otherPlayerObject[i] != null)
            {
                Destroy(otherPlayerObject[i]);
                otherPlayerObject[i] = null;
            }
        }
    }

    /// <summary>
    /// Called once per frame. Only occupied slots age. Photon allows 3 * 60 * 5 = 900 frames and
    /// WiFi 300, which is 15 s and 5 s at 60 fps, so the limits scale with frame rate.
    /// </summary>
    public void TimeOutCheckLoop()
    {
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId != "null")
            {
                otherPlayerTimeOutCount[i]++;
            }
            if (multiplayerMode == CRMultiMode.PhotonCloudOnline)
            {
                if (otherPlayerTimeOutCount[i] >= 3*60*5)
                {
                    RemovePlayer(otherPlayersInfoList[i].mId);
                    otherPlayerTimeOutCount[i] = 0;
                }
            }
            else
            {
                if (otherPlayerTimeOutCount[i] >= CR_TIME_OUT_COUNT)
                {
                    RemovePlayer(otherPlayersInfoList[i].mId);
                    otherPlayerTimeOutCount[i] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Receiver for broadcast text on both transports. The WiFi path reaches it by method name
    /// through GameKit.
    /// </summary>
    [RPC]
    public void AddMessageOnline(string msg)
    {
        mMessageList.Add(msg);
    }

    /// <summary>
    /// Records the message locally and sends it to the others. WiFi targets the object with this
    /// object's name. Every other mode sends a Photon RPC, and only while connected.
    /// </summary>
    public void BroadcastMessageOnline(string msg)
    {
        mMessageList.Add(msg);
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            GameKitBinding.sendData(gameObject.name, "AddMessageOnline", msg, false);
        }
        else if (PhotonNetwork.connected)
        {
            photonView.RPC("AddMessageOnline", PhotonTargets.Others, msg);
        }
    }

    /// <summary>
    /// Runs the round clock only once the door state has left 255. All clocks then move to the one
    /// furthest ahead. Example: length 900, own elapsed 100, a peer at 130, so the remaining time
    /// is 770 and own elapsed becomes 130. That value is sent out, so peers converge too.
    /// </summary>
    public void SynGameRoundTimeLocal()
    {
        if (mEDoorOpenOrClose != 255)
        {
            if (myPlayerInfo.mConnnectStatus != CRConnectStatus.InGame &&
                myPlayerInfo.mConnnectStatus != CRConnectStatus.EndGame)
            {
                // Before the local player enters the game, elapsed stays 0 and the start time
                // follows Time.time, so counting begins on the first in-game frame.
                myPlayerInfo.mGameRoundTime = 0;
                mGameRoundTimeStart = Time.time;
            }
            else
            {
                myPlayerInfo.mGameRoundTime = Time.time - mGameRoundTimeStart;
            }
            // Syn the round time with others
            float maxRoundTime = 0f;
            for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
            {
                // Free slots are read as well and count with whatever round time their info holds.
                maxRoundTime = Mathf.Max(maxRoundTime, otherPlayersInfoList[i].mGameRoundTime);
            }
            maxRoundTime = Mathf.Max(maxRoundTime, myPlayerInfo.mGameRoundTime);
            mGameRoundTimeRest = CR_MAX_GAME_ROUND_TIME - maxRoundTime;
            myPlayerInfo.mGameRoundTime = maxRoundTime;
            // Okay, the time is out
            if (mGameRoundTimeRest <= 0)
            {
                mGameRoundTimeRest = 0;
            }
        }
        else
        {
            mGameRoundTimeStart = Time.time;
        }
    }

    /// <summary>
    /// Stores the name on the current player info and under a PlayerPrefs key. GetMyNickName reads
    /// that key and returns "New Player" when it is missing.
    /// </summary>
    public void SetMyNickName(string name)
    {
        myPlayerInfo.mNickName = name;
        PlayerPrefs.SetString("LocalMultiplayerNickName", name);
    }

    public string GetMyNickName()
    {
        return PlayerPrefs.GetString("LocalMultiplayerNickName", "New Player");
    }

    /// <summary>
    /// Every player ends up on the robber team. Only the chosen id becomes Server, and everyone
    /// records that id as serverPeerId.
    /// </summary>
    [RPC]
    public void SetServerPlayer(string id)
    {
        if (id == myPlayerInfo.mId)
        {
            myPlayerInfo.mServerOrClient = CRServerOrClient.Server;
            myPlayerInfo.mTeam = CRTeamType.Robber;
        }
        else
        {
            myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
            myPlayerInfo.mTeam = CRTeamType.Robber;
        }
        serverPeerId = id;
    }

    /// <summary>
    /// Applies only when the local CRPlayer is a robber. "win" maps to 0 and "lose" to 1; any other
    /// string leaves the result unchanged, but the status still becomes EndGame.
    /// </summary>
    [RPC]
    public void SetRobberWinOrLose(string strwinorlose)
    {
        if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
        {
            if (strwinorlose == "win")
            {
                myPlayerInfo.mWinOrLose = 0;
            }
            else if (strwinorlose == "lose")
            {
                myPlayerInfo.mWinOrLose = 1;
            }
            myPlayerInfo.mConnnectStatus = CRConnectStatus.EndGame;
        }
    }

    /// <summary>
    /// Cop version of SetRobberWinOrLose, applied only when the local CRPlayer is a cop.
    /// </summary>
    [RPC]
    public void SetCopWinOrLose(string strwinorlose)
    {
        if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
        {
            if (strwinorlose == "win")
            {
                myPlayerInfo.mWinOrLose = 0;
            }
            else if (strwinorlose == "lose")
            {
                myPlayerInfo.mWinOrLose = 1;
            }
            myPlayerInfo.mConnnectStatus = CRConnectStatus.EndGame;
        }
    }

    /// <summary>
    /// The argument is not read. Any call sets state 1, which starts the round clock and lets
    /// server selection proceed with fewer than two other players.
    /// </summary>
    [RPC]
    public void SetEntranceDoorOpenOrClose(string strdoorstate)
    {
        mEDoorOpenOrClose = 1;
    }

    /// <summary>
    /// bopenorclose is not read. The list includes this player's own id, but sends go to peers, so
    /// the local state is also set directly below.
    /// </summary>
    public void SetEntranceDoorState(bool bopenorclose)
    {
        List<string> plList = GetTmpPlayerList();
        string[] peerIds = new string[plList.Count];
        plList.CopyTo(peerIds);
        sendMessageToPeersAdapt(peerIds, gameObject.name, "SetEntranceDoorOpenOrClose",
            "null", false);
        mEDoorOpenOrClose = 1;
    }

    /// <summary>
    /// Sends the result to all known ids, then applies it locally, because the send does not
    /// deliver to this player.
    /// </summary>
    public void SetRobberWinOrLoseState(bool bwinorlose)
    {
        List<string> plList = GetTmpPlayerList();
        string[] peerIds = new string[plList.Count];
        plList.CopyTo(peerIds);
        sendMessageToPeersAdapt(peerIds, gameObject.name, "SetRobberWinOrLose", bwinorlose ? "win" : "lose", false);
        SetRobberWinOrLose(bwinorlose ? "win" : "lose");
    }

    public void SetCopWinOrLoseState(bool bwinorlose)
    {
        List<string> plList = GetTmpPlayerList();
        string[] peerIds = new string[plList.Count];
        plList.CopyTo(peerIds);
        sendMessageToPeersAdapt(peerIds, gameObject.name, "SetCopWinOrLose", bwinorlose ? "win" : "lose", false);
        SetCopWinOrLose(bwinorlose ? "win" : "lose");
    }

    /// <summary>
    /// Ids of all occupied slots, followed by this player's own id when it is not an empty string.
    /// The shared list is returned, not a copy.
    /// </summary>
    public List<string> GetTmpPlayerList()
    {
        tmpPlayerList.Clear();
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId != "null")
            {
                tmpPlayerList.Add(otherPlayersInfoList[i].mId);
            }
        }
        if (myPlayerInfo.mId != string.Empty)
        {
            tmpPlayerList.Add(myPlayerInfo.mId);
        }
        return tmpPlayerList;
    }

    /// <summary>
    /// Uses each avatar's own CRPlayerInfo, refreshed through UpdateMySelf, to keep only living
    /// players with an id. Returns the shared list.
    /// </summary>
    public List<GameObject> GetTmpPlayerInfoGameObjectList()
    {
        CRPlayerInfo playerInfo;
        tmpPlayerInfoGameObjectList.Clear();
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayerObject[i] != null)
            {
                playerInfo = otherPlayerObject[i].GetComponent<CRPlayerInfo>();
                if ((playerInfo.mId != "null") &&
                    (playerInfo.mStatus == CRSurvivalStatus.Alive))
                {
                    tmpPlayerInfoGameObjectList.Add(otherPlayerObject[i]);
                }
            }
        }
        return tmpPlayerInfoGameObjectList;
    }

    /// <summary>
    /// Remote players with an id whose survival status is Alive.
    /// </summary>
    public List<CRPlayerInfo> GetTmpLivePlayerInfoList()
    {
        tmpPlayerInfoList.Clear();
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if ((otherPlayersInfoList[i].mId != "null") &&
                (otherPlayersInfoList[i].mStatus == CRSurvivalStatus.Alive))
            {
                tmpPlayerInfoList.Add(otherPlayersInfoList[i]);
            }
        }
        return tmpPlayerInfoList;
    }

    public List<CRPlayerInfo> GetTmpAllPlayerInfoList()
    {
        tmpPlayerInfoList.Clear();
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId != "null")
            {
                tmpPlayerInfoList.Add(otherPlayersInfoList[i]);
            }
        }
        return tmpPlayerInfoList;
    }

    /// <summary>
    /// True only when selection is closed, this player is a client, and no occupied slot reports
    /// Server, meaning the server is gone. Update checks this every 16th frame and reopens
    /// selection.
    /// </summary>
    public bool ServerSelectExceptionChk()
    {
        if (!mAutoSelectServer)
        {
            if (myPlayerInfo.mServerOrClient == CRServerOrClient.Server)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
                {
                    if (otherPlayersInfoList[i].mId != "null" &&
                        otherPlayersInfoList[i].mServerOrClient == CRServerOrClient.Server)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Picks a server while selection is open and the local player is in game. Ids must parse as
    /// long. A server already reported by a peer is adopted. Otherwise the player with the smallest
    /// id draws one id at random, itself included, sends SetServerPlayer reliably to all, and
    /// everyone plays robber.
    /// </summary>
    public void ServerPlayerAutoSelect()
    {
        if (!mAutoSelectServer)
        {
            return;
        }
        if (myPlayerInfo.mConnnectStatus != CRConnectStatus.InGame)
        {
            return;
        }
        long theTime = long.MaxValue;
        if ((myPlayerInfo.mId != "null") && (myPlayerInfo.mId != string.Empty))
        {
            theTime = long.Parse(myPlayerInfo.mId);
        }
        else
        {
            return;
        }

        tmpPlayerList.Clear();
        string aServerId;
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId != "null")
            {
                // theTime ends as the smallest id among this player and all occupied slots.
                // Example: ids 5, 9 and 12 leave 5, so only player 5 makes the draw.
                theTime = Math.Min(theTime, long.Parse(otherPlayersInfoList[i].mId));
                tmpPlayerList.Add(otherPlayersInfoList[i].mId);
                // while exist a currrent server, it also select this player to server
                if (otherPlayersInfoList[i].mServerOrClient == CRServerOrClient.Server)
                {
                    // me also turn into client (robber)
                    myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
                    myPlayerInfo.mTeam = CRTeamType.Robber;
                    CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
                    if (mEDoorOpenOrClose != 1)
                    {
                        mEDoorOpenOrClose = 0;
                    }
                    mAutoSelectServer = false;
                    serverPeerId = otherPlayersInfoList[i].mId;
                    return;
                }
            }
        }
        // At this point the list holds only other players, so a draw needs at least two others,
        // three players in total, unless the door state is already 1.
        if (((tmpPlayerList.Count < (2))) && (mEDoorOpenOrClose != 1))
        {
            return;
        }
        // choose a server for a new game
        if (myPlayerInfo.mId != string.Empty)
        {
            tmpPlayerList.Add(myPlayerInfo.mId);
            if (theTime == long.Parse(myPlayerInfo.mId))
            {
                // random select a server from online robber
                int randomSerN = UnityEngine.Random.Range(0, tmpPlayerList.Count);
                aServerId = tmpPlayerList[randomSerN];
                // sync my choice to others for a click response
                if (aServerId == myPlayerInfo.mId)
                {
                    myPlayerInfo.mServerOrClient = CRServerOrClient.Server;
                    string[] peerIds = new string[tmpPlayerList.Count];
                    tmpPlayerList.CopyTo(peerIds);
                    sendMessageToPeersAdapt(peerIds, gameObject.name, "SetServerPlayer", aServerId,
                        true);
                    myPlayerInfo.mTeam = CRTeamType.Robber;
                    CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
                    if (mEDoorOpenOrClose != 1)
                    {
                        mEDoorOpenOrClose = 0;
                    }
                }
                else
                {
                    myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
                    string[] peerIds = new string[tmpPlayerList.Count];
                    tmpPlayerList.CopyTo(peerIds);
                    sendMessageToPeersAdapt(peerIds, gameObject.name, "SetServerPlayer", aServerId,
                        true);
                    myPlayerInfo.mTeam = CRTeamType.Robber;
                    CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
                    if (mEDoorOpenOrClose != 1)
                    {
                        mEDoorOpenOrClose = 0;
                    }
                }
                serverPeerId = aServerId;
                mAutoSelectServer = false;
            }
            else
            {
                // Players without the smallest id wait for a peer to report Server. They then
                // become clients and close selection. serverPeerId is set when SetServerPlayer
                // arrives.
                for (int i = 0;
                    i < CR_MAX_PLAYER_NUM;
                    i++)
                {
                    if (otherPlayersInfoList[i].mId != "null" &&
                        otherPlayersInfoList[i].mServerOrClient == CRServerOrClient.Server)
                    {
                        mAutoSelectServer = false;
                        myPlayerInfo.mServerOrClient = CRServerOrClient.Client;
                        CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
                        if (mEDoorOpenOrClose != 1)
                        {
                            mEDoorOpenOrClose = 0;
                        }
                        break;
                    }
                }
                // Covers the case where SetServerPlayer has already made this player the server.
                // Selection closes and serverPeerId is set to its own id.
                if (myPlayerInfo.mServerOrClient == CRServerOrClient.Server)
                {
                    myPlayerInfo.mTeam = CRTeamType.Robber;
                    CRPlayer.mInstance.m_Playertype = CRPlayerType.PlayerRobber;
                    mAutoSelectServer = false;
                    if (mEDoorOpenOrClose != 1)
                    {
                        mEDoorOpenOrClose = 0;
                    }
                    serverPeerId = myPlayerInfo.mId;
                }
            }
        }
    }

    /// <summary>
    /// WiFi sends directly to the listed peers. Any other mode sends one Photon RPC to all other
    /// players that carries the id list, and each receiver checks whether its own id is listed.
    /// </summary>
    public void sendMessageToPeersAdapt(string[] peerIds, string gameObjectStr, string method, string param,
        bool reliably)
    {
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            GameKitBinding.sendMessageToPeers(peerIds, gameObjectStr, method, param, reliably);
        }
        else
        {
            photonView.RPC("TransOnlineMessageToObject", PhotonTargets.Others, peerIds, gameObjectStr,
                method, param, reliably);
        }
    }

    /// <summary>
    /// Runs the named method on the named object only when this player's id is in the list.
    /// DontRequireReceiver makes a missing method a silent no-op.
    /// </summary>
    [RPC]
    public void TransOnlineMessageToObject(string[] peerIds, string gameObjectStr, string method, string param,
        bool reliably)
    {
        if (Array.IndexOf(peerIds, myPlayerInfo.mId) >= 0)
        {
            GameObject.Find(gameObjectStr).SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Stops both send loops and, on WiFi, ends an open session.
    /// </summary>
    public void StopSynAction()
    {
        StopAllCoroutines();
        if (multiplayerMode == CRMultiMode.LocalWiFi)
        {
            if (GameKitManager.isConnected())
            {
                GameKitBinding.invalidateSession();
            }
        }
    }

    public void SetRoomJoinableStatus(bool isOpen)
    {
        // Has an effect only online, where it opens or closes the Photon room to new joiners.
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline) PhotonNetwork.room.open = isOpen;
    }

    /// <summary>
    /// Latches mAllIsGameEnd once this player and every occupied slot have a result other than 255.
    /// Example: 3 occupied slots, 3 with results, and an own result of 0 latches it. With no other
    /// players, the own result alone is enough.
    /// </summary>
    public void GameCheckAllIsGameEnd()
    {
        if (mAllIsGameEnd)
        {
            return;
        }

        int N = 0;
        int M = 0;
        for (int i = 0; i < CR_MAX_PLAYER_NUM; i++)
        {
            if (otherPlayersInfoList[i].mId != "null")
            {
                N++;
                if (otherPlayersInfoList[i].mWinOrLose != 255)
                {
                    M++;
                }
            }
        }
        if (N == M && myPlayerInfo.mWinOrLose != 255)
        {
            mAllIsGameEnd = true;
        }
    }

    private void Update()
    {
        // Timeouts run first, so a slot freed this frame is already empty for server selection,
        // avatar sync and the end check below.
        TimeOutCheckLoop();
        if (multiplayerMode == CRMultiMode.PhotonCloudOnline) isPhotonConnected = PhotonNetwork.connected;

        // A player waiting in the lobby moves straight to InGame on the next frame, and the lobby
        // panel is hidden.
        if (myPlayerInfo.mConnnectStatus == CRConnectStatus.WaitForOtherPlayers)
        {
            myPlayerInfo.mConnnectStatus = CRConnectStatus.InGame;
            mLobbyPanel.SetActive(false);
        }
        ServerPlayerAutoSelect();
        // The check runs every 16th frame. Reopening selection lets ServerPlayerAutoSelect choose
        // a new server on the next frame.
        if ((Time.frameCount % 16 == 0) && ServerSelectExceptionChk())
        {
            mAutoSelectServer = true;
        }

        SynGameRoundTimeLocal();
        UpdateOtherPlayersObject();
        GameCheckAllIsGameEnd();
    }
}
