/*
 * Drives a store screen with a skin page, a coin page and a theme/equipment page, switching which
 * panels are active and which tab sprite looks selected. GetSkinData pulls skin data from
 * GrowthManagerKit into gSkinItemInfo, and SetSkinData redraws the model materials, labels, lock
 * sprite and buttons for the browsed index curSkinId. Unlocking and setting a skin go through
 * GrowthManagerKit, theme browsing cycles curThemeIndex over themeAll and themeTextrueArray, and
 * coin purchases go to Unibiller by fixed item position. Awake publishes the component through
 * mInstance; Start loads skin and theme state, then finds scene objects by name and hides the coin
 * and upgrade panels.
 */
using UnityEngine;

public class UIStoreDirector : MonoBehaviour {
	/// <summary>
	/// Sizes skinNameList, hatSkin and bodySkin, and bounds the left/right skin wraparound, so
	/// browsed indices stay in 0..19.
	/// </summary>
	private const int skinNum = 20;
	private const int themeNum = 2;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points at this component.
	/// </summary>
	public static UIStoreDirector mInstance; 
	/// <summary>
	/// Filled lazily from Unibiller on the first buy press and reused after that.
	/// </summary>
	private PurchasableItem[] items;
	
	public GameObject scrollViewCamera = null;
	public GameObject coinScrollViewCamera = null;
	
	private GameObject cionPanel = null;  //level panel	
	private GameObject scrollView = null;	
	private GameObject upgradeTipsPanel = null;
	private GameObject cionScrollView = null; // scroll view
	private GameObject coinPageBtn = null;
	private GameObject tipsLabel; //label for tips panel
	private GameObject tipsPriceLabel; //label for tips price		
	private GameObject getCoinsBtn; //get more coins button		
	private GameObject cancelBtn = null;
	private GameObject continueBtn = null;
	private GameObject tipsWindowTop = null;
	private GameObject tipsWindowBottom = null;
	private GameObject toolPanelBg = null;
	
	private string[] weaponNameList;
	
	public enum PurchaseStaus
	{
		Nil,
		Processing,
		Successful,
		Failed
	};
	public PurchaseStaus purchaseStaus = PurchaseStaus.Nil;
	public string purchaseError;
	
	/// <summary>
	/// Replaced wholesale by GetSkinData with the list from GrowthManagerKit; its index order is
	/// the one curSkinId, gSkinItemInfo, hatSkin and bodySkin share.
	/// </summary>
	private string[] skinNameList = new string[skinNum];
	
	public UILabel PotionPackLabel; //The Label of the Potion Pack.

	public GameObject rootPanel;
	
	/// <summary>
	/// Indexed by curSkinId through setMaterial, so entry i must be the material for skin i in
	/// skinNameList.
	/// </summary>
	public Material[] hatSkin = new Material[skinNum];
	public Material[] bodySkin = new Material[skinNum];
	
	public GSkinItemInfo[] gSkinItemInfo;
	private GSkinItemInfo curSkinInfo;
	/// <summary>
	/// curSkinId is the skin being browsed, skinUsingId the one currently set, and oldCurSkinId
	/// holds the browsed index while GetSkinData overwrites curSkinId.
	/// </summary>
	private int curSkinId;
	private int skinUsingId;
	private int oldCurSkinId;
	
	public GameObject 	body1;
	public GameObject 	body2;
	public GameObject 	body3;
	public GameObject 	body4;
	public GameObject	body5;
	public GameObject 	body6;
	public GameObject 	roleModel;
	
	public UILabel	skinDisNameLabel;
	public UILabel	skinPriceLabel;
	public UILabel	skinSetUnlockLabel;
	public GameObject skinLockSprite;	
	public UIImageButton setUnlockBtn;	
	public GameObject skinTipPanel;	
	public UILabel skinTipLabel;
	/// <summary>
	/// Vertical offset the tip windows tween to when the skin tip opens, computed once in Awake
	/// from the screen height.
	/// </summary>
	private float	deltaScreenHeight;
	
	public GameObject skinPagePanel;
	private GameObject skinPageBtn;
	public UIImageButton exportSkinBtn;
	public UIImageButton closeWebViewBtn;
	
	public GameObject equipPagePanel;
	public GameObject equipPageBtn;
	
	public GameObject themeTextrue;
	public CRThemeType[] themeAll;
	/// <summary>
	/// Must follow the same order as themeAll and GetThemeindex: index 0 for the normal theme, 1
	/// for the Christmas theme.
	/// </summary>
	public Texture2D[] themeTextrueArray = new Texture2D[themeNum];
	public GameObject unlockThemeBtn;
	public int curThemeIndex;
	public UISprite equippedSprite;
	private CRThemeType curEquippedThemeType;
	public UILabel themeNumLabel;
	public UIImageButton themeSantaBuyBtn;
	
	/// <summary>
	/// Exports whichever skin is being browsed; SetSkinData enables the export button only for
	/// enabled skins.
	/// </summary>
	public void ExportSkinBtnPressed()
	{
		ExportSkin.mInstance.ExportCurSkin(curSkinId);
	}
	
	/// <summary>
	/// Hides rootPanel while the web view is up and shows only the close button, which
	/// CloseWebViewBtnPressed reverses.
	/// </summary>
	public void SkinUploadBtnPressed()
	{
		ActivateWebView();
		rootPanel.SetActive(false);
		closeWebViewBtn.gameObject.SetActive(true);
	}
	
	public void CloseWebViewBtnPressed()
	{
		DeactivateWebView();
		rootPanel.SetActive(true);
		closeWebViewBtn.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Undoes what SkinSetUnlockBtnPressed shows when coins are short: hides the tip, shows the
	/// model again and slides the tip windows back out to ±340.
	/// </summary>
	public void CloseSkinTipBtnPressed()
	{
		Debug.Log("CloseSkinTipBtnPressed");
		if(skinTipPanel!=null)
		{
			skinTipPanel.SetActive(false);
		}
		if(roleModel!=null)
		{
			roleModel.SetActive(true);
		}
		if(tipsWindowTop!=null)
		{		
			TweenPosition.Begin(tipsWindowTop, 0.2f, new Vector3(0.0f, 340.0f, 0.0f)).method = UITweener.Method.EaseOut;
		}
		if(tipsWindowBottom!=null)
		{
			TweenPosition.Begin(tipsWindowBottom, 0.2f, new Vector3(0.0f, -340.0f, 0.0f)).method = UITweener.Method.EaseOut;
		}		
	}
	
	/// <summary>
	/// Wraps below zero to the last skin: curSkinId 0 becomes -1, then 19.
	/// </summary>
	public void LeftSkinBtnPressed()
	{
		curSkinId--;
		if(curSkinId<0)	
		{
			curSkinId = skinNum-1;
		}
		SetSkinData();
	}
	
	/// <summary>
	/// Wraps past the last skin to zero: curSkinId 19 becomes 20, then 0.
	/// </summary>
	public void RightSkinBtnPressed()
	{
		curSkinId++;
		if(curSkinId>(skinNum-1))	
		{
			curSkinId = 0;
		}
		SetSkinData();
	}
	
	/// <summary>
	/// Serves as both the unlock and the set button, chosen by whether the browsed skin is enabled.
	/// </summary>
	public void SkinSetUnlockBtnPressed()
	{
		bool success = false;
		if(!gSkinItemInfo[curSkinId].mIsEnabled)
		{
			// Strict comparison: with a price of 500, 499 coins opens the tip and 500 coins goes
			// on to unlock.
			if(GrowthManagerKit.GetCoins()<gSkinItemInfo[curSkinId].mPrice) // show skin tips
			{
				if(roleModel!=null)
				{
					roleModel.SetActive(false);
				}
				if(skinTipPanel!=null)
				{
					skinTipPanel.SetActive(true);
				}
				if(tipsWindowTop!=null)
				{		
					// Moves the two tip windows in to ±deltaScreenHeight, e.g. ±60 on a
					// 1280-pixel-high screen.
					TweenPosition.Begin(tipsWindowTop, 0.2f, new Vector3(0.0f, deltaScreenHeight, 0.0f)).method = UITweener.Method.EaseOut;
				}
				if(tipsWindowBottom!=null)
				{
					TweenPosition.Begin(tipsWindowBottom, 0.2f, new Vector3(0.0f, -deltaScreenHeight, 0.0f)).method = UITweener.Method.EaseOut;
				}
				if(skinTipLabel!=null)
				{
					skinTipLabel.text = "You need get " + gSkinItemInfo[curSkinId].mPrice + " coins\r\n\r\n to unlock!";
					skinTipLabel.color = Color.red;
				}
			}
			else
			{
				// Only on success are the labels and lock sprite switched by hand here, since
				// SetSkinData is not called in this branch.
				success = GrowthManagerKit.EnableSkinByName(skinNameList[curSkinId]);
				if(success)
				{
					// GetSkinData resets curSkinId to the set skin's index, so the browsed index
					// is saved first and restored afterwards to keep the player on the skin just
					// unlocked.
					oldCurSkinId = curSkinId;
					skinSetUnlockLabel.text = "Set";
					skinLockSprite.transform.GetComponent<UISprite>().alpha = 0.0f;
					GetSkinData();
					curSkinId = oldCurSkinId;
					exportSkinBtn.GetComponent<UIImageButton>().isEnabled = true;
				}
			}
		}
		else
		{
			// Setting the skin refreshes everything: GetSkinData reloads the list and ids, and
			// SetSkinData then shows the browsed skin as Equipped.
			success = GrowthManagerKit.SetCurSettedSkin(skinNameList[curSkinId]);
			if(success)
			{
				skinUsingId = curSkinId;
				GetSkinData();	
				SetSkinData();	
			}
		}
	}
	
	/// <summary>
	/// Shows the skin page and model, hides the coin and equipment panels, and marks the skin tab
	/// as selected.
	/// </summary>
	public void SkinPageBtnPressed()
	{
		if(skinPagePanel!=null)
		{
			skinPagePanel.SetActive(true);
		}	
		if(roleModel!=null)
		{
			roleModel.SetActive(true);
		}
		if(cionScrollView!=null)
		{
			cionScrollView.SetActive(false);
		}
		if(cionPanel!=null)
		{
			cionPanel.SetActive(false);
		}
		if(equipPagePanel!=null)
		{
			equipPagePanel.SetActive(false);
		}
		// Sprite names ending in "_S" mark the selected tab; both the button's normal sprite and
		// the child sprite are set so the stored state and the visible image agree.
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo_S";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo_S";
		coinPageBtn.GetComponent<UIImageButton>().normalSprite = "CoinPageBtn";
		coinPageBtn.GetComponentInChildren<UISprite>().spriteName = "CoinPageBtn";
	}

	/// <summary>
	/// Shows the coin page and tool strip, hides the skin page, tip, model and equipment panel, and
	/// marks the coin tab selected.
	/// </summary>
	public void CoinPageBtnPressed()
	{
		if(cionScrollView!=null)
		{
			cionScrollView.SetActive(true);
		}	
		if(cionPanel!=null)
		{
			cionPanel.SetActive(true);
		}	
		if(skinTipPanel!=null)
		{
			skinTipPanel.SetActive(false);
		}
		if(toolPanelBg!=null)
		{
			toolPanelBg.SetActive(true);
		}
		if(skinPagePanel!=null)
		{
			skinPagePanel.SetActive(false);
		}	
		if(roleModel!=null)
		{
			roleModel.SetActive(false);
		}
		if(equipPagePanel!=null)
		{
			equipPagePanel.SetActive(false);
		}
		coinPageBtn.GetComponent<UIImageButton>().normalSprite = "CoinPageBtn_S";
		coinPageBtn.GetComponentInChildren<UISprite>().spriteName = "CoinPageBtn_S";
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo";
	}

	/// <summary>
	/// Hides the coin and skin pages and the model, shows the equipment panel, and marks the theme
	/// tab selected while both other tabs go unselected.
	/// </summary>
	public void EquipPageBtnPressed()
	{
		if(cionScrollView!=null)
		{
			cionScrollView.SetActive(false);
		}	
		if(cionPanel!=null)
		{
			cionPanel.SetActive(false);
		}	
		if(skinTipPanel!=null)
		{
			skinTipPanel.SetActive(false);
		}
		if(toolPanelBg!=null)
		{
			toolPanelBg.SetActive(true);
		}
		if(skinPagePanel!=null)
		{
			skinPagePanel.SetActive(false);
		}	
		if(roleModel!=null)
		{
			roleModel.SetActive(false);
		}
		if(equipPagePanel!=null)
		{
			equipPagePanel.SetActive(true);
		}
		coinPageBtn.GetComponent<UIImageButton>().normalSprite = "CoinPageBtn";
		coinPageBtn.GetComponentInChildren<UISprite>().spriteName = "CoinPageBtn";
		skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo";
		skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo";
		equipPageBtn.GetComponent<UIImageButton>().normalSprite = "ThemePageBtn_S";
		equipPageBtn.GetComponentInChildren<UISprite>().spriteName = "ThemePageBtn_S";
	}
	
	/// <summary>
	/// Opens the coin page, which also hides the skin tip, then slides the tip windows back out to
	/// ±340 as closing the tip does.
	/// </summary>
	public void GetCoinsBtnPressed()
	{
		CoinPageBtnPressed();
		if(tipsWindowTop!=null)
		{		
			TweenPosition.Begin(tipsWindowTop, 0.2f, new Vector3(0.0f, 340.0f, 0.0f)).method = UITweener.Method.EaseOut;
		}
		if(tipsWindowBottom!=null)
		{
			TweenPosition.Begin(tipsWindowBottom, 0.2f, new Vector3(0.0f, -340.0f, 0.0f)).method = UITweener.Method.EaseOut;
		}		
	}
	
	/// <summary>
	/// Locked themes are reached through the coin page.
	/// </summary>
	public void UnlockThemeBtnPressed()
	{
		CoinPageBtnPressed();
	}
	
	/// <summary>
	/// Marks the browsed theme as equipped locally and in GrowthManagerKit, so later pack browsing
	/// compares against it.
	/// </summary>
	public void EquipThemeBtnPressed()
	{
		equippedSprite.alpha = 1.0f;
		curEquippedThemeType = themeAll[curThemeIndex];
		GrowthManagerKit.SetCurTheme(curEquippedThemeType);
	}
	
	/// <summary>
	/// Each button maps to a fixed position in Unibiller.AllPurchasableItems, so the order of that
	/// array decides which product Item1..Item8 and the three packs buy.
	/// </summary>
	public void BuyBtnPressed(UIStoreBtnEvent.ButtonName Item)
	{
		purchaseStaus = PurchaseStaus.Processing;

		// Fetched only once; later presses reuse the cached array.
		if(items == null)
		{
			items = Unibiller.AllPurchasableItems;
		}
		
		switch(Item)
		{
			case UIStoreBtnEvent.ButtonName.Item1:
				Unibiller.initiatePurchase(items[0], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item2:
				Unibiller.initiatePurchase(items[1], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item3:
				Unibiller.initiatePurchase(items[2], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item4:
				Unibiller.initiatePurchase(items[3], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item5:
				Unibiller.initiatePurchase(items[4], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item6:
				Unibiller.initiatePurchase(items[5], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item7:
				Unibiller.initiatePurchase(items[6], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Item8:
				Unibiller.initiatePurchase(items[7], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Store_ChristmasPack:
				Unibiller.initiatePurchase(items[8], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Store_PotionpackBig:
				Unibiller.initiatePurchase(items[9], string.Empty);
				break;
			case UIStoreBtnEvent.ButtonName.Store_PotionpackSmall:
				Unibiller.initiatePurchase(items[10], string.Empty);
				break;
			default:
		break;
		}
	}
	
	/// <summary>
	/// Steps back one theme with wraparound: index 0 becomes -1, then themeNum-1 = 1.
	/// </summary>
	public void LeftPackBtnPressed()
	{
		bool isUnlock = true;
		curThemeIndex--;
		if(curThemeIndex<0)	
		{
			curThemeIndex = themeNum-1;
		}
		themeTextrue.transform.GetComponent<UITexture>().mainTexture = themeTextrueArray[curThemeIndex];
		// The unlock button is shown only for a locked theme.
		isUnlock = GrowthManagerKit.IsThemeUnlocked(themeAll[curThemeIndex]);
		if(isUnlock)
		{
			unlockThemeBtn.SetActive(false);
		}
		else
		{
			unlockThemeBtn.SetActive(true);
		}
		// The equipped mark is visible only when the browsed theme is the one equipped.
		if(curEquippedThemeType==themeAll[curThemeIndex])
		{
			equippedSprite.alpha = 1.0f;
		}
		else
		{
			equippedSprite.alpha = 0.0f;
		}
	}
	
	/// <summary>
	/// Steps forward one theme with wraparound: index 1 becomes 2, then 0; the texture, unlock
	/// button and equipped mark are then refreshed as in LeftPackBtnPressed.
	/// </summary>
	public void RightPackBtnPressed()
	{
		bool isUnlock = true;
		curThemeIndex++;
		if(curThemeIndex>(themeNum-1))	
		{
			curThemeIndex = 0;
		}
		themeTextrue.transform.GetComponent<UITexture>().mainTexture = themeTextrueArray[curThemeIndex];
		isUnlock = GrowthManagerKit.IsThemeUnlocked(themeAll[curThemeIndex]);
		if(isUnlock)
		{
			unlockThemeBtn.SetActive(false);
		}
		else
		{
			unlockThemeBtn.SetActive(true);
		}
		if(curEquippedThemeType==themeAll[curThemeIndex])
		{
			equippedSprite.alpha = 1.0f;
		}
		else
		{
			equippedSprite.alpha = 0.0f;
		}
	}
	
	private void Awake()
	{
		mInstance = this;
		// Three sixty-fourths of the screen height, e.g. 1280 × 3 / 64 = 60.
		deltaScreenHeight = Screen.height*3.0f/64.0f;
	}
	
	private void Start () {
		// Skin and theme state loads first and uses only inspector-assigned fields, before the
		// named scene lookups below.
		GetSkinData();
		SetSkinData();
		InitThemeData();
		
		WebMediator.Install();
		equipPageBtn.GetComponent<UIImageButton>().isEnabled = false;
		
		// GameObject.Find returns only active objects, so these panels must be active when Start
		// runs; several are hidden right after being found.
		cionScrollView = GameObject.Find("View UI(Coins)");
		cionPanel = GameObject.Find("Panel(Coins)");
		scrollView = GameObject.Find("View UI");	
		upgradeTipsPanel = GameObject.Find("Panel(UpgradeTips)");	
		coinPageBtn = GameObject.Find("Image Button(CoinPage)");
		skinPageBtn = GameObject.Find("Image Button(SkinPage)");
		tipsLabel = GameObject.Find("Label(Tips)");
		tipsPriceLabel = GameObject.Find("Label(TipsPrice)");
		getCoinsBtn = GameObject.Find("Image Button(GetCoins)");
		cancelBtn = GameObject.Find("Image Button(Cancel)");
		continueBtn = GameObject.Find("Image Button(Continue)");
		tipsWindowTop = GameObject.Find("Panel(TipsWindowTop)");
		tipsWindowBottom= GameObject.Find("Panel(TipsWindowBottom)");
		toolPanelBg = GameObject.Find("Sprite (ToolBlackStrip)");
			
		// Places the tip windows apart before any tween moves them.
		if(tipsWindowTop!=null)
		{
			tipsWindowTop.transform.position = new Vector3(0.0f, 2.4f, 0.0f);
		}
		if(tipsWindowBottom!=null)
		{
			tipsWindowBottom.transform.position = new Vector3(0.0f, -2.4f, 0.0f);
		}
		if(skinPageBtn!=null)
		{
			skinPageBtn.GetComponent<UIImageButton>().normalSprite = "ProfileInfo_S";
			skinPageBtn.GetComponentInChildren<UISprite>().spriteName = "ProfileInfo_S";
		}
		
		if(cionScrollView!=null)
		{
			cionScrollView.SetActive(false);
		}
		if(cionPanel!=null)
		{
			cionPanel.SetActive(false);
		}
		if(upgradeTipsPanel!=null)
		{
			upgradeTipsPanel.SetActive(false);
		}
		
		// Runs last, after every lookup and panel toggle.
		ScrollViewReposition();
	}
	
	/// <summary>
	/// The identity check keeps a newer instance from being cleared by an older one being
	/// destroyed.
	/// </summary>
	private void OnDestroy()
	{
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	private void Update () {
		
	}

	private void ScrollViewReposition()
	{
		
	}
	
	// private function---------------------------------------

	private void GetSkinData()
	{
		// Reads the set skin and every skin's info; curSkinId and skinUsingId both end at the
		// entry whose display name matches the set skin (the last one if several match), and stay
		// unchanged if the list is empty.
		curSkinInfo = GrowthManagerKit.GetCurSettedSkinInfo();
		skinNameList = GrowthManagerKit.GetAllSkinNameList();
		if(skinNameList.Length>0)
		{
			gSkinItemInfo = new GSkinItemInfo[skinNameList.Length];
			for(int i=0;i<skinNameList.Length;i++)
			{
				gSkinItemInfo[i] = GrowthManagerKit.GetSkinItemInfoByName(skinNameList[i]);
				if(gSkinItemInfo[i].mNameDisplay == curSkinInfo.mNameDisplay)
				{
					curSkinId = i;
					skinUsingId = i;
				}
			}
		}
	}
	
	/// <summary>
	/// Runs after GetSkinData or after any change to curSkinId, which must be a valid index into
	/// gSkinItemInfo, hatSkin and bodySkin.
	/// </summary>
	private void SetSkinData()
	{
		setMaterial(curSkinId);
		skinDisNameLabel.text = gSkinItemInfo[curSkinId].mNameDisplay;
		skinPriceLabel.text = gSkinItemInfo[curSkinId].mPrice.ToString();
		if(!gSkinItemInfo[curSkinId].mIsEnabled)
		{
			skinLockSprite.transform.GetComponent<UISprite>().alpha = 1.0f;
			skinSetUnlockLabel.text = "Unlock";
			exportSkinBtn.GetComponent<UIImageButton>().isEnabled = false;
		}
		else
		{
			skinLockSprite.transform.GetComponent<UISprite>().alpha = 0.0f;
			skinSetUnlockLabel.text = "Set";
			exportSkinBtn.GetComponent<UIImageButton>().isEnabled = true;
		}

		// Runs after the lock check, so "Equipped" replaces "Set" for the skin in use and its
		// button is disabled.
		if(curSkinId == skinUsingId)
		{
			setUnlockBtn.transform.GetComponent<UIImageButton>().isEnabled = false;
			skinSetUnlockLabel.text = "Equipped";
		}
		else
		{
			setUnlockBtn.transform.GetComponent<UIImageButton>().isEnabled = true;			
		}
	}
	
	/// <summary>
	/// Applies bodyMat to all six body parts.
	/// </summary>
	private void ChangeMaterial(Material hatMat, Material bodyMat)
	{			
		body1.transform.renderer.material = bodyMat;
		body2.transform.renderer.material = bodyMat;
		body3.transform.renderer.material = bodyMat;
		body4.transform.renderer.material = bodyMat;
		body5.transform.renderer.material = bodyMat;
		body6.transform.renderer.material = bodyMat;	
	}
		
	/// <summary>
	/// Looks up the hat and body materials at the same skin index.
	/// </summary>
	private void setMaterial(int iTemp)
	{
		ChangeMaterial(hatSkin[iTemp], bodySkin[iTemp]);
	}
	
	private void ActivateWebView()
	{
		WebMediator.LoadUrl("https://minecraft.net/login");
		// Integer division leaves the top Screen.height/7 pixels uncovered, e.g. 182 on a
		// 1280-pixel-high screen.
		WebMediator.SetMargin(0, Screen.height/7, 0, 0);
		WebMediator.Show();
	}

	private void DeactivateWebView()
	{
		WebMediator.Hide();		
		// Loads a blank page after hiding so the previous page does not stay loaded.
		WebMediator.LoadUrl("about:blank");
	}
	
	private void InitThemeData()
	{
		// Shows the sprint potion count with a leading " x ", e.g. " x 3".
		themeNumLabel.text = " x " + GrowthManagerKit.GetCurSprintPotionNum().ToString();
		curEquippedThemeType = GrowthManagerKit.GetCurTheme();
		curThemeIndex = GetThemeindex(curEquippedThemeType);
		themeTextrue.transform.GetComponent<UITexture>().mainTexture = themeTextrueArray[curThemeIndex];
		unlockThemeBtn.SetActive(false);
		// Once the Christmas theme is unlocked, its buy button is disabled and its child sprite is
		// set to white.
		if(GrowthManagerKit.IsThemeUnlocked(CRThemeType.ThemeChristmas))
		{
			themeSantaBuyBtn.GetComponent<UIImageButton>().isEnabled = false;	
			mInstance.themeSantaBuyBtn.GetComponentInChildren<UISprite>().color = Color.white;
		}
	}
	
	/// <summary>
	/// Maps the normal theme to 0 and Christmas to 1; any other type falls back to 0.
	/// </summary>
	private int GetThemeindex(CRThemeType type)
	{
		int index = 0;
		switch(type)
		{
			case CRThemeType.ThemeNormal:
				index = 0;
		    break;
			case CRThemeType.ThemeChristmas:
				index = 1;
		    break;
		default:
		break;
		}
		return index;
	}
}
