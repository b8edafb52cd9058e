/*
 * Drives the in-match HUD: a sprint potion with a 300-second gauge, two food buttons mirrored from
 * the player's stock, an arena countdown broadcast, the team logo and the switch between control
 * and spectator panels. Other code reaches it through the static mInstance set in Awake, and
 * listeners subscribe to the static OnRun and OnChangeView events. Update ticks the potion gauge
 * every frame, sends one countdown message per second while a count remains, and polls food counts
 * about once a second.
 */
using UnityEngine;
using System.Collections;

public class UICRSceneDirector : MonoBehaviour {

	/// <summary>
	/// The clips are indexed by role: 0 is the failure sound, 1 is opening a potion and 2 is using
	/// one, so at least three are needed.
	/// </summary>
	public AudioClip[] potionClips;
	
	// Singleton instance
	public static UICRSceneDirector mInstance = null;
	
	// Declare ui component
  	public UIImageButton 		usingPotionBtn;
	public UIImageButton 		openPotionBtn;
	public UISprite 			usingPotionFrontSprite;
	public UILabel 				potionNumLabel;
	
	private int       			curSprintPotionNum;
	private float     			originTime;
	/// <summary>
	/// True once a potion has been opened or the gauge has run out, which means the use button will
	/// fire. False while the gauge counts down.
	/// </summary>
	private bool      			canUsingSprintPotion;
	
	public GameObject			tapUsePotionTip;
	public GameObject			tapOpenPotionTip;
	private bool				isTapTipAnimating;

	
	public delegate void RunEventHandler ();
	
	/// <summary>
	/// The event is static, so listeners subscribe on the class. It is raised through GenRunEvent
	/// when a potion is used.
	/// </summary>
	public static event RunEventHandler OnRun;
	
	public delegate void ChangeViewEventHandler ();
	
	public static event ChangeViewEventHandler OnChangeView;
	
	public GameObject controlPanel;
	public GameObject commandPanel;
	public UIImageButton		changeViewBtn;
	
	
	
	/*****************魔法轰炸倒计时**********************/
	private int iCounterCount;
	private float fTime;
	public GameObject isShowMsgTextBtn;		//聊天按钮
	/*****************魔法轰炸倒计时**********************/

	
	/**************************食物系统*****************************/

	public UIImageButton[] foodBtn=new UIImageButton[2]; 
	
	private int[] preFoodNum=new int[2]; 
	
	private float foodTime;
	
	/***********************游戏模式雷达上logo的显示*****************/
	public UISprite		teamLogoSprite;
	/***********************游戏模式雷达上logo的显示*****************/
	
	
	public void GenRunEvent(){
		// The event is null when nobody has subscribed, and invoking it then would throw.
		if(OnRun != null) {
			OnRun ();
		}
	}
	
	public void GenChangeViewEvent(){
		if(OnChangeView != null) {
			OnChangeView ();
		}
	}

	public void OpenOnePotionBtnPressed(){
		// UseOneSprintPotion reports whether a potion could be taken from stock. Only then is the
		// count re-read and the potion armed.
		if(GrowthManagerKit.UseOneSprintPotion())
		{
			// Get the sound when open the potion box
			audio.PlayOneShot(potionClips[1]);
			curSprintPotionNum = GrowthManagerKit.GetCurSprintPotionNum();
			
			if(curSprintPotionNum >= 0)
			{
				potionNumLabel.text = curSprintPotionNum.ToString();
			}else{
				Debug.Log("CurSprintPotionNum < 0 Error");
			}
			// Arming hides the gauge overlay and disables the open button, so a second potion
			// cannot be opened while one is ready.
			usingPotionFrontSprite.alpha = 0.0f;
      		openPotionBtn.GetComponent<UIImageButton>().isEnabled = false;
			canUsingSprintPotion = true;
			
			
		}else
		{
			audio.PlayOneShot(potionClips[0]);
			
			tapOpenPotionTip.SetActive (true);
			
			StartCoroutine(
       			 HideTapOpenPotionTip(1.0f)	
			);
		} 
	}
	
	// Use the potion, run fast
	public void UsingPotionBtnPressed(){
		
		if(canUsingSprintPotion)
		{
			// Get the sound when using the potion
			audio.PlayOneShot(potionClips[2]);
			
			// Starts the gauge: originTime goes back to 0, the overlay is full and the open button
			// is re-enabled. Setting canUsingSprintPotion to false makes Update drive
			// SetUsingPotionFrontSpriteFillAmount.
			originTime = 0f; // Restart count the time
      		openPotionBtn.GetComponent<UIImageButton>().isEnabled = true;
      		usingPotionFrontSprite.GetComponent<UISprite>().fillAmount = 1;
      		usingPotionFrontSprite.alpha = 1f;
			canUsingSprintPotion = false;
			
			GenRunEvent();
		}else
		{
			audio.PlayOneShot(potionClips[0]);
			
			tapUsePotionTip.SetActive (true);
			
			StartCoroutine(
       			 HideTapUsePotionTip(1.0f)	
			);
		} 
		
	}
	
	void SetUsingPotionFrontSpriteFillAmount(){
		// The fill drains linearly over 300 seconds of accumulated frame time; for example, after
		// 75 s it is 1 - 75/300 = 0.75. At 300 it resets and re-arms the use button as if a potion
		// had been opened.
		if(originTime < 300)
		{
			originTime += Time.deltaTime;
			usingPotionFrontSprite.GetComponent<UISprite>().fillAmount = 1 - originTime/300f;
		}else
		{
			originTime = 0f;
      		openPotionBtn.GetComponent<UIImageButton>().isEnabled = false;
			usingPotionFrontSprite.alpha = 0.0f;
			canUsingSprintPotion = true;
			
		}
	}
	
	public void FoodBtnPressed(int index){
		CRPropType tempCRPropType=CRPropType.PropFood1;
		
		// Only 1 and 2 map to foods; any other index keeps the PropFood1 default.
		switch(index)
		{
			case 1:	tempCRPropType=CRPropType.PropFood1;	break;
			case 2:	tempCRPropType=CRPropType.PropFood2;	break;
				
		}
		
		Debug.Log("CRPropType type "+index);
		CRPlayer.mInstance.EatFood(tempCRPropType);
	}
	
	void Awake() {
      mInstance = this;
    }
	
    void OnDestroy(){
		mInstance = null;
	}

	    // Use this for initialization
	void Start () {
	    // Start reads the potion stock once, and after that the label changes only in
	    // OpenOnePotionBtnPressed.
	    curSprintPotionNum = GrowthManagerKit.GetCurSprintPotionNum();
			
			if(curSprintPotionNum >= 0)
			{
				potionNumLabel.text = curSprintPotionNum.ToString();
			}else{
				Debug.Log("CurSprintPotionNum < 0 Error");
			}
			
			// The food buttons are read from CRPlayer here, so CRPlayer.mInstance must already
			// exist when this Start runs.
			InitFoodBtns();
			UpdateTeamLogo(CRTeamLogo.TeamLogo_0);
	}
	
	// Update is called once per frame
	void Update () {
		if(!canUsingSprintPotion)
		{
			SetUsingPotionFrontSpriteFillAmount();
		}else
		{
			originTime =0f;
      		openPotionBtn.GetComponent<UIImageButton>().isEnabled = false;
			usingPotionFrontSprite.alpha = 0.0f;
		}
		
		
		if(iCounterCount>0)
		{
			// ArenaDeathMatchCounter sets fTime to 1, so the first message goes out on the next
			// frame. For example, a count of 3 sends 3, 2 and 1 about a second apart, then stops
			// at 0.
			if(fTime>=1f)
			{
				CRMultiplayerManager.mInstance.BroadcastMessageOnline(iCounterCount+" seconds until arena death match!");
				iCounterCount--;
				fTime=0;
			}else
			{
				fTime+=Time.deltaTime;
			}
		}	
		
	
		
		// Food stock is polled about once per second rather than every frame.
		if(foodTime>1.0f)
		{
			foodTime=0;
			UpdateFoodBtns();
		}else
		{
			foodTime+=Time.deltaTime;
		}
		
				
	}
	
	
	private void InitFoodBtns()
	{
		int tempCount=CRPlayer.mInstance.m_STPropFoods.Length;
		
		// An empty food array leaves the buttons as they are laid out in the scene. A non-empty
		// one is read at indices 0 and 1.
		if(tempCount>0)
		{
			for(int i=0;i<2;i++)
			{
				preFoodNum[i]=CRPlayer.mInstance.m_STPropFoods[i].PropNum;
				
				if(CRPlayer.mInstance.m_STPropFoods[i].PropNum>0)
				{
					foodBtn[i].GetComponent<UIImageButton>().normalSprite=CRPlayer.mInstance.m_STPropFoods[i].PropIconName;
					foodBtn[i].GetComponentInChildren<UISprite>().spriteName=CRPlayer.mInstance.m_STPropFoods[i].PropIconName;
					foodBtn[i].GetComponentInChildren<UILabel>().text=CRPlayer.mInstance.m_STPropFoods[i].PropNum.ToString();	
				}else
				{
					foodBtn[i].gameObject.SetActive(false);
				}
			}	
				
		}
	}
	
	private void UpdateFoodBtns()
	{
		for(int i=0;i<2;i++)
		{
			if(CRPlayer.mInstance.m_STPropFoods[i].PropNum==0)
			{
				preFoodNum[i]=0;
				foodBtn[i].gameObject.SetActive(false);
			}else
			if(preFoodNum[i]!=CRPlayer.mInstance.m_STPropFoods[i].PropNum)
			{
				preFoodNum[i]=CRPlayer.mInstance.m_STPropFoods[i].PropNum;
				
				foodBtn[i].gameObject.SetActive(true);
				foodBtn[i].GetComponent<UIImageButton>().normalSprite=CRPlayer.mInstance.m_STPropFoods[i].PropIconName;
				foodBtn[i].GetComponentInChildren<UISprite>().spriteName=CRPlayer.mInstance.m_STPropFoods[i].PropIconName;
				foodBtn[i].GetComponentInChildren<UILabel>().text=CRPlayer.mInstance.m_STPropFoods[i].PropNum.ToString();		
			}
		}
	}
	
	public void ShowTapTip()
	{
		tapUsePotionTip.SetActive(true);
	}
	
	public void HideTapTip()
	{
		tapUsePotionTip.SetActive(false);
	}
	
	IEnumerator HideTapOpenPotionTip (float seconds) {

        yield return new WaitForSeconds(seconds);
        tapOpenPotionTip.SetActive(false);
    }
	
	IEnumerator HideTapUsePotionTip (float seconds) {

        yield return new WaitForSeconds(seconds);
        tapUsePotionTip.SetActive(false);
    }
	

    public void SetControlPanelActive(bool bTemp)
    {
        if (controlPanel != null)
        {
            controlPanel.SetActive(bTemp);  //启动控制界面显示                     
           
        }
        else
        {
            Debug.Log("controlPanel == null");
        }


        if (commandPanel != null)
        {
            commandPanel.SetActive(bTemp);  //启动控制界面显示                     

        }
        else
        {
            Debug.Log("commandPanel == null");
        }

        if (changeViewBtn != null)
        {
            changeViewBtn.gameObject.SetActive(!bTemp);  //启动视角变化的界面显示
            // Hiding the controls means spectating: the change-view button appears instead, and a
            // spectator notice is queued in the multiplayer message list.
            if (!bTemp) CRMultiplayerManager.mInstance.mMessageList.Add("You are now in the Spectator Mode."); 
        }
        else
        {
            Debug.Log("changeViewBtn == null");
        }
    }
	
	
	public void ArenaDeathMatchCounter(int iTemp)
	{
		Debug.Log("ArenaDeathMatchCounter");
		iCounterCount=iTemp;
		fTime=1.0f;
		
		// Also sets the chat display state on UIMenuDirector, which must exist when this is
		// called.
		UIMenuDirector.mInstance.PushChatTextEvent(false);
		UIMenuDirector.mInstance.isShowChatText=true;
	}
	
	
	public void UpdateTeamLogo(CRTeamLogo teamType)
	{
		// Values other than the four listed leave the sprite unchanged. MarkAsChanged makes NGUI
		// redraw it.
		switch(teamType)
		{
			case CRTeamLogo.TeamLogo_0:		
				teamLogoSprite.spriteName="TeamLogo_0";
				teamLogoSprite.MarkAsChanged();
				break;
			case CRTeamLogo.TeamLogo_1:
				teamLogoSprite.spriteName="TeamLogo_1";
				teamLogoSprite.MarkAsChanged();
				break;
			case CRTeamLogo.TeamLogo_2:
				teamLogoSprite.spriteName="TeamLogo_2";
				teamLogoSprite.MarkAsChanged();
				break;
			case CRTeamLogo.TeamLogo_3:
				teamLogoSprite.spriteName="TeamLogo_3";
				teamLogoSprite.MarkAsChanged();
				break;
		}
	}
}
