/*
 * Runs one cops-and-robbers round on this client. It is exposed as a static singleton and keeps
 * the game state that the UI events switch between. Awake finds the doors and spawn points and
 * subscribes to the UI menu events, and OnDisable removes the same handlers. Each frame, Update
 * places the entrance door, moves the local player to a start position once the entrance opens,
 * and watches the multiplayer manager for the end of the game. At the end, a delayed check decides
 * win or lose, shows the result, and reopens the room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CRGame : MonoBehaviour {

	/// <summary>
	/// Assigned in Init, so it is only usable after this object's Awake has run.
	/// </summary>
	public static CRGame mInstance = null;

	public CRGameState m_Gamestate = CRGameState.InGame;
	
	public GameObject[] goDoors;
	public GameObject goEntranceDoor;

	private Vector3 entranceDoorPosition;
	bool bDisplayEdoor = false;
	bool bColliderDoor = false;
	Vector3 m_InitCopPosition;

	public AudioClip m_WinAudio;
	public AudioClip m_LoseAudio;

	private bool bStartButton;
	private int m_viewID = 0;
	void Init(){
		mInstance = this;
		m_Gamestate = CRGameState.InGame;
		
		// Collects every object tagged Door at load time, so doors added later are not included.
		goDoors = GameObject.FindGameObjectsWithTag("Door");
		goEntranceDoor = GameObject.Find("startroom/Entrance");
		entranceDoorPosition = GameObject.Find("SpawnPosition/EntrancePosition").transform.position;
		m_InitCopPosition = GameObject.Find("SpawnPosition/PositionCop").transform.position;

		bDisplayEdoor = false;
		bColliderDoor = false;

		bStartButton = true;
		m_viewID = 0;
		InitUIEvent ();
	}
	
	void Awake(){
		Init ();
	} 
	
		
	void Start () {
	}

	/// <summary>
	/// 在线模式中点击开始按钮时调用
	/// </summary>
	void OnCRStart(){
		bStartButton = false;
	}

	void InitUIEvent(){
		// Subscribes to static events, which keep this instance alive as a target until OnDisable
		// removes the handlers.
		UIMenuDirector.OnGameOver += new UIMenuDirector.GameOverEventHandler(OnGameOver);
		UIMenuDirector.OnGamePaused += new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
		UIMenuDirector.OnGamePlay += new UIMenuDirector.GamePlayEventHandler(OnGamePlay);
		UIMenuDirector.OnGameRestart += new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
		UIMenuDirector.OnGameResume += new UIMenuDirector.GameResumeEventHandler(OnGameResume);
		UIMenuDirector.OnCRRestart += new UIMenuDirector.CRRestartEventHandler(OnCRRestart);
		UIMenuDirector.OnRespawn +=new UIMenuDirector.RespawnEventHandler(OnRespawn);
		UIMenuDirector.OnSendMsg +=new UIMenuDirector.SendMsgEventHandler(OnSendMsg);
		UIMenuDirector.OnCRStart += new UIMenuDirector.CRStartEventHandler(OnCRStart);
		UICRSceneDirector.OnChangeView +=new UICRSceneDirector.ChangeViewEventHandler (OnChangeView);

	}

	void OnDisable(){
		// Removing a freshly built delegate works because delegates compare equal by target and
		// method.
		UIMenuDirector.OnGameOver -= new UIMenuDirector.GameOverEventHandler(OnGameOver);
        UIMenuDirector.OnGamePaused -= new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
        UIMenuDirector.OnGamePlay -= new UIMenuDirector.GamePlayEventHandler(OnGamePlay);
        UIMenuDirector.OnGameRestart -= new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
        UIMenuDirector.OnGameResume -= new UIMenuDirector.GameResumeEventHandler(OnGameResume);
        UIMenuDirector.OnCRRestart -= new UIMenuDirector.CRRestartEventHandler(OnCRRestart);
        UIMenuDirector.OnRespawn -= new UIMenuDirector.RespawnEventHandler(OnRespawn);
        UIMenuDirector.OnSendMsg -= new UIMenuDirector.SendMsgEventHandler(OnSendMsg);
        UIMenuDirector.OnCRStart -= new UIMenuDirector.CRStartEventHandler(OnCRStart);
		UICRSceneDirector.OnChangeView -= new UICRSceneDirector.ChangeViewEventHandler(OnChangeView);
	}

	void OnChangeView(){
		// Passes a counter that only grows, and resets only when Init runs again after a level
		// reload.
		m_viewID++;
		CRPlayer.mInstance.ChangeObserverIndexAndCamera (m_viewID);
	}

	void OnGameOver(){
		m_Gamestate =CRGameState.GameOver;
	}

	void OnGamePaused(){
		m_Gamestate = CRGameState.GamePause;
	}

	void OnGamePlay(){
		m_Gamestate = CRGameState.InGame;
	}

	void OnGameRestart(){
		m_Gamestate = CRGameState.InGame;
	}

	void OnGameResume(){
		m_Gamestate = CRGameState.InGame;
	}

	void OnCRRestart(){
		StartCoroutine(reStart());
	}

	void stopSynData(){
		CRMultiplayerManager.mInstance.StopSynAction();
	}
	
	/// <summary>
	/// Sets the new-round flag before reloading, so the manager sees it while the reloaded scene
	/// starts up.
	/// </summary>
	IEnumerator reStart(){
		yield return new WaitForSeconds(5f);
		CRMultiplayerManager.mInstance.isRestartNewRound = true;
        Application.LoadLevel(Application.loadedLevel);
	}

	void RestartWithNoWaitation(){
		CRMultiplayerManager.mInstance.isRestartNewRound = true;
        Application.LoadLevel(Application.loadedLevel);
	}

	void OnRespawn(){
		CRPlayer.mInstance.ChangeObserverCamera();
	}

	void OnSendMsg(string sendmsg){
		// Puts the sender's nickname in front of the filtered text, e.g. "Ann : hello".
		CRMultiplayerManager.mInstance.BroadcastMessageOnline(CRMultiplayerManager.mInstance.GetMyNickName() + " : " + WordFilter.mInstance.FilterString(sendmsg));

	}

	//Play audio
	void playWinAudio(){
		audio.PlayOneShot(m_WinAudio);
	}

	void playLoseAudio(){
		audio.PlayOneShot(m_LoseAudio);
	}

	//Display win or lose
	void displayWinOrLose(bool winorlose){
		// show or hide pbPanels when game over
		UIMenuDirectorExt.mInstance.CRDiePanelPushEvent();
		
		// A win adds one to the saved victory count. Both branches stop data sync, send the
		// game-over event (0 for a win, 1 for a loss), set GameOver and play the matching sound.
		if (winorlose == true) {
			UserDataController.AddOneVictoryRoundNum();

			stopSynData();
			UIMenuDirectorExt.mInstance.CRGameOverEvent(0);
			m_Gamestate = CRGameState.GameOver;
			playWinAudio();
		}else {
						
			stopSynData();
			UIMenuDirectorExt.mInstance.CRGameOverEvent(1);
			m_Gamestate = CRGameState.GameOver;
				playLoseAudio();

		}
	}
	
	/// <summary>
	/// Waits 4.5 seconds so the final player states can arrive, then decides the result only while
	/// still connected. If the local player is alive and the live list is empty, they win only if
	/// the entrance flag is 1; otherwise nothing is shown. A non-empty live list means a loss,
	/// whether the local player is alive or dead.
	/// </summary>
	IEnumerator WaiftForDisplayWinOrLose(){
		yield return new WaitForSeconds(4.5f);

		if ( CRMultiplayerManager.mInstance.isConnectedAdapt () ){
			if (CRPlayer.mInstance.getLifeState () == CRLifeState.Live ) {
				if (CRMultiplayerManager.mInstance.GetTmpLivePlayerInfoList ().Count == 0){
						if (CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1){
				if (CRMultiplayerManager.mInstance.multiplayerMode == CRMultiMode.PhotonCloudOnline) {
					// Awards 20 coins only in the Photon cloud online mode.
					GrowthManagerKit.AddCoins (20);
				}
							displayWinOrLose (true);
							
							CRMultiplayerManager.mInstance.SetRoomJoinableStatus (true);				
					

					}
					}else{
						displayWinOrLose(false);
					
						
						CRMultiplayerManager.mInstance.SetRoomJoinableStatus (true);
					}
					
				} else{
					if( CRMultiplayerManager.mInstance.GetTmpLivePlayerInfoList().Count > 0){
						displayWinOrLose(false);
					

							CRMultiplayerManager.mInstance.SetRoomJoinableStatus(true);
			
					}
				}
		
			}
	}
	
	// Update is called once per frame
	void Update () {

		// Moves the entrance door into place once, the first time the manager reports the flag as
		// 0.
		if (bDisplayEdoor == false && CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 0) {
						goEntranceDoor.transform.position = entranceDoorPosition;
						bDisplayEdoor = true;
				} 
		
		// Runs once when the flag becomes 1. It resets the player's props and teleports them to
		// the cop start or a robber spawn, and marks the step done only for those two player
		// types.
		if (bColliderDoor == false && CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1) {
						if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop) {
								CRPlayer.mInstance.InitProp();
								CRMultiplayerManager.mInstance.myPlayerObj.transform.position = m_InitCopPosition;
					bColliderDoor = true;
						} else if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber) {
								CRPlayer.mInstance.InitProp();
								CRMultiplayerManager.mInstance.myPlayerObj.transform.position = CRSpwan.mInstance.GetSpawnRobberPosition();
					bColliderDoor = true;
						}
				} 

		
		if (m_Gamestate == CRGameState.InGame) {//CRGameState.InGame
						if (CRMultiplayerManager.mInstance.mAllIsGameEnd) {
				
								StartCoroutine (WaiftForDisplayWinOrLose ());
								// Switching away from InGame here makes sure the coroutine starts
								// only once.
								m_Gamestate = CRGameState.GameOver;// stop my game
						}else if (CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1 && CRMultiplayerManager.mInstance.isConnectedAdapt () && CRPlayer.mInstance.getLifeState () == CRLifeState.Live && CRMultiplayerManager.mInstance.GetTmpLivePlayerInfoList ().Count == 0) {
								// Sets the local result code while the game is still running, if
								// the entrance is open, the local player is alive and the live
								// list is empty.
								CRMultiplayerManager.mInstance.myPlayerInfo.mWinOrLose = 0;
			
						}
				}
	}
}
