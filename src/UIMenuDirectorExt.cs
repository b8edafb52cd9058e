/*
 * Handles buttons and game-flow events by forwarding each UI action to the UIMenuDirector
 * singleton, so every handler needs UIMenuDirector.mInstance to exist when it runs. Most handlers
 * move panels with PopPanel or PushPanel and then raise a matching Gen...Event on the director.
 * Panels are used in pairs: a panel popped by one handler is pushed by the handler that closes it,
 * as Pause pops PausePanel and Resume pushes it. Some input reaches gameplay only through
 * PlayerPrefs flags, and the purchase status is shared with UIStoreDirector.
 */
using UnityEngine;
using System.Collections;

public class UIMenuDirectorExt : MonoBehaviour {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null before this object wakes and after it
	/// is destroyed.
	/// </summary>
	public static UIMenuDirectorExt mInstance;

	public void PauseBtnPressed() {
		// The panel is popped before the pause event is raised; ResumeBtnPressed and
		// RestartBtnPressed both push this same panel back.
		UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.PausePanel);
		
		UIMenuDirector.mInstance.GenGamePauseEvent();
	}

	public void GameOverEvent() {
		// GameOverPanel is popped here and pushed back by RestartBtnPressed.
		UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.GameOverPanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.CtrlPanel);
		
		UIMenuDirector.mInstance.GenGameOverEvent();
	}

	public void MenuBtnPressed() {
		UIMenuDirector.mInstance.ToScene(UIMenuDirector.SceneTag.MainMenu);
		UIMenuDirector.mInstance.GenGameMenuEvent();
	}

	public void RestartBtnPressed() {
		// Pushes both PausePanel and GameOverPanel, so the same handler closes whichever of the
		// two was popped when restart was pressed.
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.PausePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.GameOverPanel);

		UIMenuDirector.mInstance.GenGameResartEvent();
	}
	 public void ResumeBtnPressed() {
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.PausePanel);
		UIMenuDirector.mInstance.GenGameResumeEvent();
	}
	

	public void PlayBtnPressed() {
		// Reloads whatever scene the director holds as curSceneTag; the overload below takes the
		// scene explicitly and raises the same play event.
		UIMenuDirector.mInstance.ToScene(UIMenuDirector.mInstance.curSceneTag);
		
		UIMenuDirector.mInstance.GenGamePlayEvent();
	}

	public void PlayBtnPressed(UIMenuDirector.SceneTag sTag) {
		UIMenuDirector.mInstance.ToScene(sTag);
		UIMenuDirector.mInstance.GenGamePlayEvent();
	}
	

	public void ModBtnPressed(UIMenuDirector.SceneModTag mtag) {
		
		UIMenuDirector.mInstance.ToSelectedModPic(mtag);
		UIMenuDirector.mInstance.GenGameModSelectEvent(mtag);
	}
	
	
	public void LeaderboardBtnPressed() {

		GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);

		
	}
	public void PropBtnPressed(string spriteName) {
		UIMenuDirector.mInstance.GenPropEvent(spriteName);
	}
	
	public void FacebookBtnPressed() {
		
		UIMenuDirector.mInstance.GenFacebookEvent();
	}
	
	public void TwitterBtnPressed() {
		
		UIMenuDirector.mInstance.GenTwitterEvent();
	}
	
	public void FireBtnPressed() {
		UIMenuDirector.mInstance.GenFireEvent();
	}
	public void AimBtnPressed() {
		// This button reaches gameplay only as a PlayerPrefs flag set to 1. Nothing in this class
		// clears it, and JumpBtnPressed and AddBulletBtnPressed follow the same pattern.
		PlayerPrefs.SetInt("OnAim",1);
	}
	public void JumpBtnPressed() {
		PlayerPrefs.SetInt("OnJump",1);
	}
	public void RightTapPressed() {
		UIMenuDirector.mInstance.GenRightTapEvent();
	}
	public void SinglePlayerBtnPressed(UIMenuDirector.SceneTag mtag) {
		UIMenuDirector.mInstance.ToScene(mtag);
	}
	public void CNRBtnPressed(UIMenuDirector.SceneTag mtag) {
		UIMenuDirector.mInstance.ToScene(mtag);
	}
	
	public void UpgradeBtnPressed(UserDataKit.Weapon_Type mtag) {
		// The coin cost depends on the weapon and its current level: Deagle 8000 then 3000, M4
		// 2000 then 10000, AK 4000 then 20000, Rifle 1000 then 5000. With enough coins, the weapon
		// type is stored and VerifyPanel is popped; otherwise TipsPanel is popped, and the upgrade
		// event fires either way. For example, an AK at level 2 with 15000 coins gets TipsPanel. A
		// level other than 1 or 2, or any other weapon type, does nothing, not even the event.
		if(mtag==UserDataKit.Weapon_Type.Deagle)
		{
	
			if(UserDataKit.GetWeaponLevel(mtag)==1)
			{
				// The test is >=, so exactly 8000 coins is enough.
				if(UserDataKit.GetCoins()>=8000){
				UIMenuDirector.mInstance.SetWeaponType(mtag);
				UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
				UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}
			else if(UserDataKit.GetWeaponLevel(mtag)==2)
			{
				if(UserDataKit.GetCoins()>=3000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}   
		}
		else if(mtag==UserDataKit.Weapon_Type.M4)
		{
	
			if(UserDataKit.GetWeaponLevel(mtag)==1)
			{
				if(UserDataKit.GetCoins()>=2000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}
			else if(UserDataKit.GetWeaponLevel(mtag)==2)
			{
				if(UserDataKit.GetCoins()>=10000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}   
		}
		else if(mtag==UserDataKit.Weapon_Type.AK)
		{
	
			if(UserDataKit.GetWeaponLevel(mtag)==1)
			{
				if(UserDataKit.GetCoins()>=4000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}
			else if(UserDataKit.GetWeaponLevel(mtag)==2)
			{
				if(UserDataKit.GetCoins()>=20000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}   
		}
		else if(mtag==UserDataKit.Weapon_Type.Rifle)
		{
	
			if(UserDataKit.GetWeaponLevel(mtag)==1)
			{
				if(UserDataKit.GetCoins()>=1000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}
			else if(UserDataKit.GetWeaponLevel(mtag)==2)
			{
				if(UserDataKit.GetCoins()>=5000){
					UIMenuDirector.mInstance.SetWeaponType(mtag);
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.VerifyPanel);
				}
				else{
					UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.TipsPanel);
				}
				UIMenuDirector.mInstance.GenUpgradeEvent(mtag);
			}   
		}
	}
	
	public void CancelBtnPressed() {
		// Cancel and VerifyOK both push VerifyPanel before raising their own event, closing the
		// panel that UpgradeBtnPressed popped.
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.VerifyPanel);
		UIMenuDirector.mInstance.GenCancelEvent();
	}
	
	public void VerifyOKBtnPressed() {
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.VerifyPanel);
		
		UIMenuDirector.mInstance.GenVerifyOKEvent();
	}

	
	public void TipsOKBtnPressed() {
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.TipsPanel);
		UIMenuDirector.mInstance.GenTipsOKEvent();
	}
	public void StoreBtnPressed() {
		UIMenuDirector.mInstance.ToScene(UIMenuDirector.SceneTag.Store);
	}

	public void CoinsBtnPressed() {
		
		// Pushes the weapons, tips and verify panels before popping CoinsPanel, so a press made
		// from the tips or verify panel clears those as well.
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.WeaponsPanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.TipsPanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.VerifyPanel);

		UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.CoinsPanel);
	}
	
	public void AddBulletBtnPressed() {
		Debug.Log("AddBulletBtnPressed");
		PlayerPrefs.SetInt("AddBullet",1);
		UIMenuDirector.mInstance.GenAddBulletEvent();
	}
	
	
	
	public void QuitBtnPressed() {
		// Quit, Respawn and CRRestart each push all three round-result panels, whichever one was
		// popped. Quit raises the same CR restart event as CRRestartBtnPressed.
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouLosePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouWinPanel);
		UIMenuDirector.mInstance.GenCRRestartEvent();
	}
	
	public void RespawnBtnPressed() {
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouLosePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouWinPanel);

		UIMenuDirector.mInstance.GenRespawnEvent();
	}
	
	public void CRRestartBtnPressed() {
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouLosePanel);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouWinPanel);

		// Only CRRestart also swaps the loading roots, popping UIRootLoading and pushing
		// LUIRootLoading before the restart event.
		UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.UIRootLoading);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.LUIRootLoading);
		
		UIMenuDirector.mInstance.GenCRRestartEvent();
	}
	public void ChatBtnPressed() {
		// Reads isChat but never changes it, so whatever sets that flag decides whether this press
		// pushes or pops ChatPanel.
		if(UIMenuDirector.mInstance.isChat) {
			UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.ChatPanel);
		}
		else{
			UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.ChatPanel);
		}
	}
	public void SendMsgBtnPressed() {
	}
	
	public void BottomUpBtnPressed() {
		
		UIMenuDirector.mInstance.BottomUpEvent();
	}
	
	public void BottomDownBtnPressed() {
		UIMenuDirector.mInstance.BottomDownEvent();
	}
	
	public void TopUpBtnPressed() {
		UIMenuDirector.mInstance.TopUpEvent();
	}
	
	public void TopDownBtnPressed() {
		UIMenuDirector.mInstance.TopDownEvent();
	}
	public void PushChatTextBtnPressed() {
		UIMenuDirector.mInstance.PushChatTextEvent(true);
	}
	public void CRGameOverEvent(int iTag) {

		// iTag 0 pops the win panel, 1 the lose panel and 2 the die panel; any other value does
		// nothing.
		if(iTag==0) {
			UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.YouWinPanel);
		}
		else if(iTag==1) {
			UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.YouLosePanel);
		}
		else if(iTag==2) {
			UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.YouDiePanel);
		}
	}
	public void CRDiePanelPushEvent() {
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.YouDiePanel);
	}
	
	//IAP
	public void BuyBtnPressed(UIButtonEventKit.ButtonName Item) {
		// Only marks the store status as Processing; StoreEventLinstener's purchase handlers later
		// set it to Successful or Failed.
		UIStoreDirector.mInstance.purchaseStaus = UIStoreDirector.PurchaseStaus.Processing;
	}

	void Awake() {
		mInstance = this;
	}

	void OnDisable() {
	}

	void OnDestroy() {
		mInstance = null;
	}

	void Start() {
	}

	void Update() {
	}

	IEnumerator PushUIRootLoading(float seconds) {
		yield return new WaitForSeconds(seconds);
		UIMenuDirector.mInstance.PushPanel(UIMenuDirector.PanelTag.UIRootLoading);
		UIMenuDirector.mInstance.PopPanel(UIMenuDirector.PanelTag.LUIRootLoading);
	}
}
