/*
 * Acts as the in-game UI hub: it finds named NGUI panels in the scene at Awake, turns button
 * callbacks into static C# events, shows and hides panels by tag, slides menu bars with tweens,
 * and loads scenes. Its Gen* methods each raise one static event and do nothing when no handler is
 * attached, so other components react by subscribing. PopPanel shows a panel's whole hierarchy,
 * while PushPanel hides the children and keeps the root active. Update polls the coin balance, a
 * PlayerPrefs flag and the multiplayer connection every frame to pop tip and lost-connection
 * panels. Awake also publishes the instance through mInstance, which OnDestroy clears.
 */
using UnityEngine;
using System.Collections;

public class UIMenuDirector : MonoBehaviour {
	
	public delegate void GamePauseEventHandler();
	public delegate void GameRestartEventHandler();
	public delegate void GameMenuEventHandler();
	public delegate void GameOverEventHandler();
	public delegate void GameResumeEventHandler();
	public delegate void GamePlayEventHandler();
	public delegate void AddBulletEventHandler();
	public delegate void GameModSelectEventHandler(SceneModTag sTag);
	public delegate void RespawnEventHandler();
	
	public delegate void PropEventHandler(string str);
	public delegate void FacebookEventHandler();
	public delegate void TwitterEventHandler();
	public delegate void FireEventHandler();
	public delegate void AimEventHandler();
	public delegate void JumpEventHandler();
	public delegate void RightTapEventHandler();
	public delegate void UpgradeEventHandler(UserDataKit.Weapon_Type mtag);
	public delegate void CancelBtnEventHandler();
	public delegate void VerifyOKEventHandler();
	public delegate void TipsOKEventHandler();
	public delegate void CRRestartEventHandler();
	public delegate void SendMsgEventHandler(string str);
	public delegate void CRStartEventHandler();
	
	/// <summary>
	/// The events are static, so handlers stay attached across scene loads and instances of this
	/// component until they are removed.
	/// </summary>
	public static event GamePauseEventHandler OnGamePaused;
	public static event GameRestartEventHandler OnGameRestart;
	public static event GameMenuEventHandler OnGameMenu;
	public static event GameOverEventHandler OnGameOver;
	public static event GameResumeEventHandler OnGameResume;
	public static event GamePlayEventHandler OnGamePlay;
	public static event GameModSelectEventHandler OnModSelect;

	public static event PropEventHandler OnProp;
	public static event FacebookEventHandler OnFacebook;
	public static event TwitterEventHandler OnTwitter;
	public static event FireEventHandler OnFire;
	public static event AimEventHandler OnAim;
	public static event JumpEventHandler OnJump;
	public static event RightTapEventHandler OnRightTap;
	public static event UpgradeEventHandler OnUpgrade;
	public static event CancelBtnEventHandler OnCancel;
	public static event VerifyOKEventHandler OnVerifyOK;
	public static event TipsOKEventHandler OnTipsOK;
	public static event AddBulletEventHandler OnAddBullet;
	public static event RespawnEventHandler OnRespawn;
	public static event CRRestartEventHandler OnCRRestart;
	public static event SendMsgEventHandler OnSendMsg;
	public static event CRStartEventHandler OnCRStart;
	
	public void GenGamePauseEvent()
	{
		// The fade runs only when the panel was found at Awake; the event is raised either way.
		if(pausePanel != null)
		{
			// Fades the pause panel to full opacity over 0.5 s; this changes alpha only, not
			// whether its children are active.
			TweenAlpha.Begin(pausePanel, 0.5f, 1.0f);
		}
		
		if (OnGamePaused != null) {
			OnGamePaused();
		}
	}
	
	public void GenGameResartEvent()
	{
		if (OnGameRestart != null) {
			OnGameRestart();
		}
	}
	
	public void GenGameMenuEvent()
	{
		if (OnGameMenu != null) {
			OnGameMenu();
		}
	}
	
	public void GenGameOverEvent()
	{
		if (OnGameOver != null) {
			OnGameOver();
		}
	}
	
	public void GenGameResumeEvent()
	{
		if(pausePanel != null)
		{
			// Fades the pause panel back to transparent over 0.5 s, the reverse of
			// GenGamePauseEvent.
			TweenAlpha.Begin(pausePanel, 0.5f, 0.0f);
		}
		
		if (OnGameResume != null) {
			OnGameResume();
		}
	}
	
	public void GenGamePlayEvent()
	{
		if (OnGamePlay != null) {
			OnGamePlay();
		}
	}
	
	public void GenGameModSelectEvent(SceneModTag sTag)
	{
		if (OnModSelect != null) {
			OnModSelect(sTag);
		}
	}
	
	
	
	public void GenPropEvent(string str)
	{
		if (OnProp != null) {
			OnProp(str);
		}
	}
	
	public void GenFacebookEvent()
	{
		if (OnFacebook != null) {
			OnFacebook();
		}
	}
	
	public void GenTwitterEvent()
	{
		if (OnTwitter != null) {
			OnTwitter();
		}
	}
	
	public void GenFireEvent()
	{
		if (OnFire != null) {
			OnFire();
		}
	}
	
	public void GenAimEvent()
	{
		if (OnAim != null) {
			OnAim();
		}
	}
	
	public void GenJumpEvent()
	{
		if (OnJump != null) {
			OnJump();
		}
	}
	
	public void GenRightTapEvent()
	{
		if (OnRightTap != null) {
			OnRightTap();
		}
	}
	
	
	public void GenUpgradeEvent(UserDataKit.Weapon_Type mtag)
	{
		if (OnUpgrade != null) {
			OnUpgrade(mtag);
		}
	}
	
	/// <summary>
	/// Raises the stored level of the given weapon by one step, capped at 3: level 1 becomes 2,
	/// level 2 becomes 3, and any other level is left unchanged. No coins are read or spent here.
	/// </summary>
	public void UpgradeEvent(UserDataKit.Weapon_Type mtag)
	{
		if (UserDataKit.GetWeaponLevel(mtag) == 1) {
			UserDataKit.SetWeaponLevel(mtag, 2);
		}
		else if (UserDataKit.GetWeaponLevel(mtag) == 2) {
			UserDataKit.SetWeaponLevel(mtag, 3);
		}
	}
	
	public void GenCancelEvent()
	{
		if (OnCancel != null) {
			OnCancel();
		}
	}
	
	public void GenVerifyOKEvent()
	{
		if (OnVerifyOK != null) {
			OnVerifyOK();
		}
	}
	
	public void GenTipsOKEvent()
	{
		if (OnTipsOK != null) {
			OnTipsOK();
		}
	}
	
	public void GenAddBulletEvent()
	{
		if (OnAddBullet != null) {
			OnAddBullet();
		}
	}
	
	public void GenRespawnEvent()
	{
		// The second log line is written only when at least one respawn handler is attached, which
		// separates a button press from a delivered event in the log.
		Debug.Log("GenRespawnEvent");
		if (OnRespawn != null) {
			Debug.Log("GenRespawnEvent  aaa");
			OnRespawn();
		}
	}
	
	public void GenCRRestartEvent()
	{
		if (OnCRRestart != null) {
			OnCRRestart();
		}
	}
	
	public void GenSendMsgEvent(string str)
	{
		// Passing false fades the chat text panel to full opacity, so the chat history is shown
		// again after sending.
		PushChatTextEvent(false);
		isShowChatText = true;
		// Both the button's normal sprite and its child sprite are switched so the button keeps
		// that look after hover and press states.
		pushChatTextBtn.GetComponent<UIImageButton>().normalSprite = "PopChatText";
		pushChatTextBtn.GetComponentInChildren<UISprite>().spriteName = "PopChatText";
		
		// An empty message still resets the chat view above but raises no event.
		if (OnSendMsg != null && str != string.Empty) {
			OnSendMsg(str);
		}
	}
	
	public void BottomUpEvent()
	{
		// Slides the chat bar to local y 0 over 0.2 s and hides the bottom-up button at once so it
		// cannot be pressed while the bar is open.
		TweenPosition.Begin(chatBar, 0.2f, new Vector3(0, 0, 0)).method = UITweener.Method.EaseOut;
		
		if(bottomUpBtn != null)
		{
			bottomUpBtn.SetActive(false);
		}
	}
	
	public void BottomDownEvent()
	{
		// Slides the chat bar down to local y -240; the bottom-up button comes back after 0.2 s,
		// the same length as the tween, so it appears once the bar is away.
		TweenPosition.Begin(chatBar, 0.2f, new Vector3(0, -240, 0)).method = UITweener.Method.EaseOut;
		
		StartCoroutine(PoPBottomUpBtn(0.2f));
	}
	
	public void TopUpEvent()
	{
		// Moves the top panel up by 200 and the side panels out by 400 to each side over 0.4 s,
		// clearing the screen edges.
		TweenPosition.Begin(topPanel, 0.4f, new Vector3(0, 200, 0)).method = UITweener.Method.EaseOut;
		TweenPosition.Begin(leftPanel, 0.4f, new Vector3(-400, 0, 0)).method = UITweener.Method.EaseOut;
		TweenPosition.Begin(rightPanel, 0.4f, new Vector3(400, 0, 0)).method = UITweener.Method.EaseOut;
		
		// The top-down button is shown after 0.3 s, slightly before the 0.4 s slide finishes.
		StartCoroutine(PoPTopDownBtn(0.3f));
	}
	
	public void TopDownEvent()
	{
		// Returns the three panels to their local origin, undoing TopUpEvent, then hides the
		// top-down button until the next TopUpEvent.
		TweenPosition.Begin(topPanel, 0.4f, new Vector3(0, 0, 0)).method = UITweener.Method.EaseOut;
		TweenPosition.Begin(leftPanel, 0.4f, new Vector3(0, 0, 0)).method = UITweener.Method.EaseOut;
		TweenPosition.Begin(rightPanel, 0.4f, new Vector3(0, 0, 0)).method = UITweener.Method.EaseOut;
		
		if(topDownBtn != null)
		{
			topDownBtn.SetActive(false);
		}
	}
	
	public void PushChatTextEvent(bool bTemp)
	{
		// true fades the chat text panel to transparent and false fades it to opaque, each over
		// 0.05 s.
		if (bTemp) {
			TweenAlpha.Begin(chatTextPanel, 0.05f, 0.0f);
		}
		else {
			TweenAlpha.Begin(chatTextPanel, 0.05f, 1.0f);
		}
	}
	
	public void GenCRStartEvent()
	{
		if (OnCRStart != null) {
			OnCRStart();
		}
	}
	
	public void UpChatTextPosition()
	{
		Debug.Log("UpChatTextPosition");
		// Sets the world-space y of the chat text to 0.1 and keeps x and z; ResetChatTextPosition
		// puts it back at -0.55.
		chatText.transform.position = new Vector3(chatText.transform.position.x, 0.1f, chatText.transform.position.z);
	}
	
	public void ResetChatTextPosition()
	{
		Debug.Log("ResetChatTextPosition");
		chatText.transform.position = new Vector3(chatText.transform.position.x, -0.55f, chatText.transform.position.z);
	}
	
	
	
	
	//----->>>-----场景跳转控件统计开始-------------------------------------------------------------------------------
	
	//场景进入统计记录元素
	public enum SceneTag
	{
		//场景枚举控件统计
		Nil, 					//某场景处于非活跃度
		
		MainMenu, 				//主菜单场景
		FreeRun, 				//单机场景(模式1:莫塔1)
		FreeRun2, 				//单机场景(模式2:复活岛)
		MultiplayerLocal, 		//多人场模式切换场景
		SinglePlayer,			//单机场景模式切换场景
		CNR,					//L4D场景
		Store					//商店场景
	}
	
	public enum SceneModTag
	{
		Nil,
		SceneModTag_1,	//第一种游戏模式
		SceneModTag_2,	//第二种游戏模式
		SceneModTag_3,	//第三种游戏模式
		SceneModTag_4,	//多人场场景模式
		SceneModTag_5,	//单机场场景模式
		SceneModTag_6	//CNR场景模式
	}
	public enum MenuSubSceneTag
	{
		Nil,
		MenuSubSceneTag_2, 	//主菜单场景的商店子场景
	}
	
	
	/// <summary>
	/// Maps a scene tag to the scene name passed to Application.LoadLevel; some names differ from
	/// the tag, for example MultiplayerLocal loads "MultiplayerSelect" and CNR loads "CRScene1".
	/// Nil and any unlisted value give null.
	/// </summary>
	private string GetSceneNameByTag(SceneTag sTag)
	{
		switch (sTag)
		{
		case SceneTag.MainMenu:
			return "MainMenu";
		case SceneTag.FreeRun:
			return "FreeRun";
		case SceneTag.FreeRun2:
			return "FreeRun2";
		case SceneTag.MultiplayerLocal:
			return "MultiplayerSelect";
		case SceneTag.SinglePlayer:
			return "SingleplayerSelect";
		case SceneTag.CNR:
			return "CRScene1";
		case SceneTag.Store:
			return "StoreScene";
		case SceneTag.Nil:
			return null;
		default :
			return null;
		}
	}
	
	
	/// <summary>
	/// FreeRun and FreeRun2 first raise the mode-select event with modes 1 and 2, then load at
	/// once. CNR records the tag and loads after the loading-screen delay in StartSingleScene,
	/// returning early to skip the immediate load. Every other tag loads directly.
	/// </summary>
	public void ToScene(SceneTag sTag)
	{
		switch (sTag)
		{
		case SceneTag.FreeRun: 
			GenGameModSelectEvent(SceneModTag.SceneModTag_1);
			break;
		case SceneTag.FreeRun2: 
			GenGameModSelectEvent(SceneModTag.SceneModTag_2);
			break;
		case SceneTag.CNR: 
			curSceneTag = sTag;
			StartCoroutine(StartSingleScene());
			return ;
		default:
			break;
		}
		
		Application.LoadLevel(GetSceneNameByTag(sTag));
		// curSceneTag is set after LoadLevel is requested, which Unity performs at the end of the
		// frame, so this assignment still runs on this instance.
		curSceneTag = sTag;
	}
	
	/// <summary>
	/// Only modes 1 and 2 start a scene load; modes 4, 5 and 6 just record the target tag for a
	/// later ToScene or StartSingleScene, and mode 3 and Nil change nothing.
	/// </summary>
	public void ToSelectedModPic(SceneModTag sTag)
	{
		switch (sTag)
		{
		case SceneModTag.SceneModTag_1:
			curSceneTag = SceneTag.FreeRun;
			StartCoroutine(StartSingleScene());
			break;
		case SceneModTag.SceneModTag_2: 
			curSceneTag = SceneTag.FreeRun2;
			StartCoroutine(StartSingleScene());
			break;
		case SceneModTag.SceneModTag_4: 
			curSceneTag = SceneTag.MultiplayerLocal;
			break;
		case SceneModTag.SceneModTag_5: 
			curSceneTag = SceneTag.SinglePlayer;
			break;
		case SceneModTag.SceneModTag_6: 
			curSceneTag = SceneTag.CNR;
			break;
		default:
			break;
		}
	}
	
	private IEnumerator StartSingleScene()
	{
		// Hides the L4D loading root and shows the general loading root before waiting.
		PushPanel(PanelTag.LUIRootLoading);
		PopPanel(PanelTag.UIRootLoading);
		
		// The half-second wait lets the loading screen render before the blocking LoadLevel call.
		yield return new WaitForSeconds(0.5f);
		
		// curSceneTag is read after the wait, so a change made during those 0.5 s alters which
		// scene is loaded.
		Application.LoadLevel(GetSceneNameByTag(curSceneTag));
	}
	
	public void ToSubScene(MenuSubSceneTag mssTag)
	{
		switch (mssTag)
		{
		case MenuSubSceneTag.MenuSubSceneTag_2:
			break;
		case MenuSubSceneTag.Nil:
			break;
		default:
			break;
		}
	}
	//-----<<<-----结束场景跳转控件统计-------------------------------------------------------------------------------	
	
	
	
	//界面板块统计开始-------------------------------------------------
	public enum PanelTag
	{
		//场景枚举控件统计
		Nil,	//某板块处于非活跃状态
		
		PausePanel,				//暂停板块
		GameOverPanel,			//游戏返回菜单板块
		ToolBarPanel,			//工具板块
		CtrlPanel,				//控制板块
		VerifyPanel,			//确认板块
		TipsPanel,				//提示板块
		CoinsPanel,				//获得金币板块
		WeaponsPanel,			//武器升级板块,
		AddBulletTipsPanel,		//加子弹提示板块
		UIRootLoading,			//加载板块
		LUIRootLoading,			//L4D加载板块
		CoinTipsPanel,			//金币不足提示
		YouWinPanel,			//胜利提示面板
		YouLosePanel,			//失败提示面板
		YouDiePanel,			//观察面板
		LobbyPanel,
		ChatPanel,			//聊天
		LeftPanel,
		RightPanel,
		TopPanel,
		ChatBar,
		LostConnection,
		ChatTextPanel
	}
	
	/// <summary>
	/// Scene objects found by name in Awake; any that are absent from the scene stay null, and most
	/// uses check for that.
	/// </summary>
	private 
	GameObject pausePanel,gameOverPanel,toolBarPanel,ctrlPanel,backSprite,goBackground1,goBackground2;
	GameObject verifyPanel,tipsPanel,coinsPanel,weaponsPanel,addBulletTipsPanel, addBulletTipsLabel, coinTipsPanel;
	GameObject lostConnectionPanel;
	GameObject chatTextPanel;
	GameObject youwinPanel,youlosePanel,youdiePanel, lobbyPanel, leftPanel, rightPanel, topPanel, chatBar, bottomUpBtn, topDownBtn;
	GameObject verifyLabel;
	
	GameObject chatPanel;
	GameObject switchBtn;
	GameObject pushChatTextBtn;

    /// <summary>
    /// Loading screens that are toggled with SetActive directly rather than through the
    /// children-hiding pattern used for the other panels.
    /// </summary>
    public GameObject mUIRootLoading;
    public GameObject lUIRootLoading;
	
	
	
	/// <summary>
	/// Shows the panel for a tag by activating its whole hierarchy; missing panels and Nil are
	/// ignored. Some tags also change other state, as noted in their cases.
	/// </summary>
	public void PopPanel(PanelTag pTag)
	{
		switch(pTag)
		{
		case PanelTag.PausePanel:
			if(pausePanel != null)
			{
				pausePanel.SetActiveRecursively(true);
			}
			break;
		case  PanelTag.GameOverPanel:
			if(gameOverPanel != null)
			{
				gameOverPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.ToolBarPanel:
			if(toolBarPanel != null)
			{
				toolBarPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.CtrlPanel:
			if(ctrlPanel != null)
			{
				ctrlPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.VerifyPanel:
			if(verifyPanel != null)
			{
				Debug.Log("verifyPanel != null");
				verifyPanel.SetActiveRecursively(true);
				
				// The confirmation text depends on the weapon last stored by SetWeaponType and on
				// its current level; for example an M4 at level 1 shows the 2000-coin prompt.
				// Other weapons, or levels other than 1 and 2, leave the label's earlier text in
				// place.
				if (wTag == UserDataKit.Weapon_Type.Deagle) {
					if (UserDataKit.GetWeaponLevel(wTag) == 1) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 800 coins to upgrade?";
					}
					else if (UserDataKit.GetWeaponLevel(wTag) == 2) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 3000 coins to upgrade?";
					}
				}
				else if (wTag == UserDataKit.Weapon_Type.M4) {
					if (UserDataKit.GetWeaponLevel(wTag) == 1) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 2000 coins to upgrade?";
					}
					else if (UserDataKit.GetWeaponLevel(wTag) == 2) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 10000 coins to upgrade?";
					}
				}
				else if (wTag == UserDataKit.Weapon_Type.AK) {
					if (UserDataKit.GetWeaponLevel(wTag) == 1) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 4000 coins to upgrade?";
					}
					else if (UserDataKit.GetWeaponLevel(wTag) == 2) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 20000 coins to upgrade?";
					}
				}
				else if (wTag == UserDataKit.Weapon_Type.Rifle) {
					if (UserDataKit.GetWeaponLevel(wTag) == 1) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 1000 coins to upgrade?";
					}
					else if (UserDataKit.GetWeaponLevel(wTag) == 2) {
						verifyLabel.GetComponent<UILabel>().text = "Cost 5000 coins to upgrade?";
					}
				}
			}
			break;
		case PanelTag.TipsPanel:
			if(tipsPanel != null) {
				Debug.Log("tipsPanel != null");
				tipsPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.CoinsPanel:
			if(coinsPanel != null)
			{
				coinsPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.WeaponsPanel:
			if(weaponsPanel != null)
			{
				weaponsPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.AddBulletTipsPanel:
			if(addBulletTipsPanel != null)
			{
				addBulletTipsPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.UIRootLoading:
			if(mUIRootLoading != null)
			{
				mUIRootLoading.SetActive(true);
			}
			break;
		case PanelTag.CoinTipsPanel:
			if(coinTipsPanel != null)
			{
				coinTipsPanel.SetActiveRecursively(true);
			}
			break;
		// Showing a win or lose result also collapses the death and pause panels so only the
		// result remains visible.
		case PanelTag.YouWinPanel:
			if(youwinPanel != null)
			{
				youwinPanel.SetActiveRecursively(true);
			}
			if(youdiePanel != null)
			{
				youdiePanel.SetActiveRecursively(false);
				youdiePanel.SetActive(true);
			}
			if(pausePanel != null)
			{
				pausePanel.SetActiveRecursively(false);
				pausePanel.SetActive(true);
			}
			break;
		case PanelTag.YouLosePanel:
			if(youlosePanel != null)
			{
				youlosePanel.SetActiveRecursively(true);
			}
			if(youdiePanel != null)
			{
				youdiePanel.SetActiveRecursively(false);
				youdiePanel.SetActive(true);
			}
			if(pausePanel != null)
			{
				pausePanel.SetActiveRecursively(false);
				pausePanel.SetActive(true);
			}
			break;
		case PanelTag.YouDiePanel:
			if(youdiePanel != null)
			{
				youdiePanel.SetActiveRecursively(true);
			}
			if(pausePanel != null)
			{
				pausePanel.SetActiveRecursively(false);
				pausePanel.SetActive(true);
			}
			break;
		case PanelTag.LobbyPanel:
			if(lobbyPanel != null)
			{
				lobbyPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.ChatPanel:
			if(chatPanel != null)
			{
				// isChat is true while the chat panel is shown; PushPanel(ChatPanel) sets it back
				// to false.
				isChat = true;
				chatPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.LostConnection:
			if(lostConnectionPanel != null)
			{
				lostConnectionPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.ChatTextPanel:
			if(chatTextPanel != null)
			{
				chatTextPanel.SetActiveRecursively(true);
			}
			break;
		case PanelTag.LUIRootLoading:
			if(lUIRootLoading != null)
			{
				lUIRootLoading.SetActive(true);
			}
			break;

		case PanelTag.Nil:
			break;
		default:
			break;
		}
	}
	
	
	/// <summary>
	/// Hides the panel for a tag by deactivating its hierarchy and then reactivating only the root,
	/// so the root object stays active while its children are hidden. The two loading roots are
	/// instead switched off completely.
	/// </summary>
	public void PushPanel(PanelTag pTag)
	{
		switch(pTag)
		{
		case PanelTag.PausePanel:
			if(pausePanel != null)
			{
				pausePanel.SetActiveRecursively(false);
				pausePanel.SetActive(true);
			}
			break;
		case  PanelTag.GameOverPanel:
			if(gameOverPanel != null)
			{
				gameOverPanel.SetActiveRecursively(false);
				gameOverPanel.SetActive(true);
			}
			break;
		case PanelTag.ToolBarPanel:
			if(toolBarPanel != null)
			{	
				toolBarPanel.SetActiveRecursively(false);
				toolBarPanel.SetActive(true);
			}
			break;
		case PanelTag.CtrlPanel:
			if(ctrlPanel != null)
			{
				ctrlPanel.SetActiveRecursively(false);
				ctrlPanel.SetActive(true);
			}
			break;
		case PanelTag.VerifyPanel:
			if(verifyPanel != null)
			{	
				verifyPanel.SetActiveRecursively(false);
				verifyPanel.SetActive(true);
			}
			break;
		case PanelTag.TipsPanel:
			if(tipsPanel != null) {
				tipsPanel.SetActiveRecursively(false);
				tipsPanel.SetActive(true);
			}
			break;
		case PanelTag.CoinsPanel:
			if(coinsPanel != null)
			{
				coinsPanel.SetActiveRecursively(false);
				coinsPanel.SetActive(true);
			}
			break;
		case PanelTag.WeaponsPanel:
			if(weaponsPanel != null)
			{
				weaponsPanel.SetActiveRecursively(false);
				weaponsPanel.SetActive(true);
			}
			break;
		case PanelTag.AddBulletTipsPanel:
			if(addBulletTipsPanel != null)
			{
				addBulletTipsPanel.SetActiveRecursively(false);
				addBulletTipsPanel.SetActive(true);
			}
			break;
		case PanelTag.UIRootLoading:
			if(mUIRootLoading != null)
			{
				mUIRootLoading.SetActive(false);
			}
			break;
		case PanelTag.LUIRootLoading:
			if(lUIRootLoading != null)
			{
				lUIRootLoading.SetActive(false);
			}
			break;
		case PanelTag.CoinTipsPanel:
			if(coinTipsPanel != null)
			{
				coinTipsPanel.SetActiveRecursively(false);
				coinTipsPanel.SetActive(true);
			}
			break;
		case PanelTag.YouWinPanel:
			if(youwinPanel != null)
			{
				youwinPanel.SetActiveRecursively(false);
				youwinPanel.SetActive(true);
			}
			break;
		case PanelTag.YouLosePanel:
			if(youlosePanel != null)
			{
				youlosePanel.SetActiveRecursively(false);
				youlosePanel.SetActive(true);
			}
			break;
		case PanelTag.YouDiePanel:
			if(youdiePanel != null)
			{
				youdiePanel.SetActiveRecursively(false);
				youdiePanel.SetActive(true);
			}
			break;
		case PanelTag.LobbyPanel:
			if(lobbyPanel != null)
			{
				lobbyPanel.SetActiveRecursively(false);
				lobbyPanel.SetActive(true);
			}
			break;
		case PanelTag.ChatPanel:
			if(chatPanel != null)
			{
				isChat = false;
				chatPanel.SetActiveRecursively(false);
				chatPanel.SetActive(true);
			}
			break;
		case PanelTag.LostConnection:
			if(lostConnectionPanel != null)
			{
				lostConnectionPanel.SetActiveRecursively(false);
				lostConnectionPanel.SetActive(true);
			}
			break;
		case PanelTag.ChatTextPanel:
			if(chatTextPanel != null)
			{
				chatTextPanel.SetActiveRecursively(false);
				chatTextPanel.SetActive(true);
			}
			break;
		case PanelTag.Nil:
			break;
		default:
			break;
		}
	}
	//界面板块统计结束<<<<
	
	
	public void SetWeaponType(UserDataKit.Weapon_Type mtag)
	{
		// Stores the weapon used by the VerifyPanel case of PopPanel to choose the upgrade-cost
		// text, so it needs to be called before that panel is popped.
		wTag = mtag;
	}
	
	/// <summary>
	/// Registers the singleton first, then looks up every UI object by its scene name before hiding
	/// the popup panels.
	/// </summary>
	void Awake()
	{
		mInstance = this;
		
		pausePanel = GameObject.Find("Panel(Pause)");
		gameOverPanel = GameObject.Find("Panel(GameOver)");
		toolBarPanel = GameObject.Find("Panel(ToolBar)");
		ctrlPanel = GameObject.Find("Panel(Control)");
		backSprite = GameObject.Find("Sprite(Background)");
		verifyPanel = GameObject.Find("Panel(Verify)");
		tipsPanel = GameObject.Find("Panel(Tips)");
		coinsPanel = GameObject.Find("Panel(Coins)");
		weaponsPanel = GameObject.Find("Panel(Weapons)");
		youwinPanel = GameObject.Find("Panel(YouWin)");
		youlosePanel = GameObject.Find("Panel(YouLose)");
		youdiePanel = GameObject.Find("Panel(YouDie)");
		lobbyPanel = GameObject.Find("Panel(Lobby)");
		chatPanel = GameObject.Find("Panel(Chat)");
		switchBtn = GameObject.Find("Image Button(AddBullet)");
		addBulletTipsPanel = GameObject.Find("Panel(AddBulletTips)");
		addBulletTipsLabel = GameObject.Find("Label(AddBulletTips)");
		coinTipsPanel = GameObject.Find("Panel(CoinTips)");
		verifyLabel = GameObject.Find("Label(Verify)");
		leftPanel = GameObject.Find("Panel(LeftMenu)");
		rightPanel = GameObject.Find("Panel(RightMenu)");
		topPanel  = GameObject.Find("Panel(Top)");
		chatBar = GameObject.Find("Panel(ChatBar)");
		bottomUpBtn = GameObject.Find("Image Button(BottomUp)");
		topDownBtn = GameObject.Find("Image Button(TopDown)");
		lostConnectionPanel = GameObject.Find("Panel(LostConnection)");
		chatTextPanel = GameObject.Find("Panel(ChatText)");
		pushChatTextBtn = GameObject.Find("Image Button(PushChatText)");
		chatText = GameObject.Find("ChatText");
		
		if(pausePanel != null)
		{
			// Starts the pause panel fully transparent so GenGamePauseEvent can fade it in.
			TweenAlpha.Begin(pausePanel, 0.05f, 0.0f);
			
			// Each popup below is collapsed with the same children-hidden, root-active pattern
			// PushPanel uses, so they all start hidden.
			pausePanel.SetActiveRecursively(false);
		 	pausePanel.SetActive(true);
		}	
		
		if(gameOverPanel != null)
		{
			gameOverPanel.SetActiveRecursively(false);
		 	gameOverPanel.SetActive(true);
		}
		
		if(chatPanel != null)
		{
			chatPanel.SetActiveRecursively(false);
			chatPanel.SetActive(true);
		}
		
		if(verifyPanel != null)
		{
			verifyPanel.SetActiveRecursively(false);
			verifyPanel.SetActive(true);
		}
		
		if(tipsPanel != null) {
			tipsPanel.SetActiveRecursively(false);
			tipsPanel.SetActive(true);
		}
		
		if(coinsPanel != null)
		{
			coinsPanel.SetActiveRecursively(false);
			coinsPanel.SetActive(true);
		}
		
		if(addBulletTipsPanel != null)
		{
			addBulletTipsPanel.SetActiveRecursively(false);
			addBulletTipsPanel.SetActive(true);
		}
		
		if(coinTipsPanel != null)
		{
			coinTipsPanel.SetActiveRecursively(false);
			coinTipsPanel.SetActive(true);
		}
		
		if(youwinPanel != null)
		{
			youwinPanel.SetActiveRecursively(false);
			youwinPanel.SetActive(true);
		}
		
		if(youlosePanel != null)
		{
			youlosePanel.SetActiveRecursively(false);
			youlosePanel.SetActive(true);
		}
		
		if(youdiePanel != null)
		{
			youdiePanel.SetActiveRecursively(false);
			youdiePanel.SetActive(true);
		}
		
		if(topDownBtn != null)
		{
			topDownBtn.SetActive(false);
		}
		
		if(lostConnectionPanel != null)
		{
			lostConnectionPanel.SetActiveRecursively(false);
			lostConnectionPanel.SetActive(true);
		}

		// Default scene tag until ToScene or ToSelectedModPic records another.
		curSceneTag = SceneTag.SinglePlayer;
	}
	
	void OnDestroy()
	{
		// Clears the static reference so other code does not reach a destroyed instance.
		mInstance = null;
	}
	
	void Start () {
	
		// Captures the coin balance as the baseline for Update, so the starting balance is not
		// reported as a spend on the first frame.
		isChat = false;
		
		preCoins = UserDataKit.GetCoins();
		curCoins = preCoins;
	}
	
	/// <summary>
	/// True while the chat panel is open.
	/// </summary>
	public bool isChat;
	/// <summary>
	/// preCoins holds the balance from the previous frame and curCoins the balance read this frame.
	/// </summary>
	int preCoins, curCoins;
	public bool isShowChatText = true;
	GameObject chatText;
	
	/// <summary>
	/// Weapon chosen for the next upgrade confirmation.
	/// </summary>
	UserDataKit.Weapon_Type wTag;
	public SceneTag curSceneTag;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, giving other code access to the current director.
	/// </summary>
	public static UIMenuDirector mInstance;
	void Update () {
	
		curCoins = UserDataKit.GetCoins();
		
		// A positive difference means coins were spent since the last frame; for example a balance
		// going from 1000 to 800 gives 200 and shows " - 200" for one second.
		int temp = preCoins - curCoins;
		
		if (temp > 0) {
			if(addBulletTipsLabel != null) {
				PopPanel(PanelTag.AddBulletTipsPanel);
				addBulletTipsLabel.GetComponent<UILabel>().text = " - " + temp;
				StartCoroutine(PushAddBulletTipsPanel(1));
				preCoins = curCoins;
				
				if(switchBtn != null) {
					// The add-bullet button stays hidden while the tip is on screen and is shown
					// again by PushAddBulletTipsPanel.
					switchBtn.SetActive(false);
				}
			}
		}
		
		// Another component signals a failed purchase through this PlayerPrefs key; it is reset to
		// 0 first so the "Lack" tip is shown once per signal.
		if(PlayerPrefs.GetInt("CionNotEnough", 0) == 1)
		{
			PlayerPrefs.SetInt("CionNotEnough", 0);
			
			PopPanel(PanelTag.AddBulletTipsPanel);
			
			addBulletTipsLabel.GetComponent<UILabel>().text = "  Lack";
			
			StartCoroutine(PushAddBulletTipsPanel(1));
			
			if(switchBtn != null) {
					switchBtn.SetActive(false);
				}
		}
		
		// While a multiplayer manager exists, its connection flag is checked every frame: a lost
		// connection shows the lost-connection panel and hides the pause panel's children, and a
		// live one keeps the lost-connection panel hidden.
		if(CRMultiplayerManager.mInstance != null)
		{
			if(!CRMultiplayerManager.mInstance.isPhotonConnected)
			{
				PopPanel(PanelTag.LostConnection);
				PushPanel(PanelTag.PausePanel);
			}
			else
			{	
				PushPanel(PanelTag.LostConnection);
			}
		}
		
		// The baseline is updated every frame whatever happened above, so each spend is reported
		// only in the frame it occurs, and a spend seen while the tip label is missing is not
		// reported later.
		preCoins = curCoins;
	}
	
	/// <summary>
	/// Hides the coin-spent tip after the given delay and brings back the add-bullet button hidden
	/// by Update.
	/// </summary>
	IEnumerator PushAddBulletTipsPanel(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		PushPanel(PanelTag.AddBulletTipsPanel);
		if(switchBtn != null) {
					switchBtn.SetActive(true);
				}
	}
	
	/// <summary>
	/// Hides the coin-shortage tip panel after the given delay.
	/// </summary>
	IEnumerator PushCoinTipsPanel(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		PushPanel(PanelTag.CoinTipsPanel);
	}
	
	/// <summary>
	/// Shows the bottom-up button after the chat bar slide started by BottomDownEvent has had time
	/// to finish.
	/// </summary>
	IEnumerator PoPBottomUpBtn(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		if(bottomUpBtn != null)
		{
			bottomUpBtn.SetActive(true);
		}
	}
	
	/// <summary>
	/// Shows the top-down button after the delay passed by TopUpEvent.
	/// </summary>
	IEnumerator PoPTopDownBtn(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		if(topDownBtn != null)
		{
			topDownBtn.SetActive(true);
		}
	}
}
