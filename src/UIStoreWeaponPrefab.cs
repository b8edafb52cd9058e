/*
 * Fills one store entry's name, price and stat sprites from a GItemInfo. Every widget reference is
 * optional and skipped when null. Only entries marked WPType_WeaponPrefab call readData on their
 * own in Start. Other entries wait for a caller to pass them an item.
 */
using UnityEngine;

public class UIStoreWeaponPrefab : MonoBehaviour
{
	public enum WPType
	{
		Nil					= 0,
		WPType_WeaponPrefab	= 1,
		WPType_WeaponPrefabUpgrade = 2,
	}

    public GItemInfo gItemInfo;
    public GItemInfo upgradeGItemInfo;
    public string weaponName;

    public GameObject nameLabel;
    public GameObject priceLabel;
    public GameObject logoSprite;
    public GameObject levelSprite;
    public GameObject powerSprite;
    public GameObject clipsSprite;
    public GameObject rateSprite;
    public GameObject upgradeBtn;
    public GameObject coinSprite;
    
    /// <summary>
    /// With the default Nil value, Start does nothing, so the type must be set on the object.
    /// </summary>
    public WPType wpType = WPType.Nil;

	// Use this for initialization
	void Start ()
	{
		if(wpType == WPType.WPType_WeaponPrefab)
		{
	        // Needs an object named "View Camera" with a UIDraggableCamera, and a UIDragCamera on
	        // this object; if either is missing, this line throws and readData is not reached.
	        gameObject.GetComponent<UIDragCamera>().draggableCamera = GameObject.Find("View Camera").GetComponent<UIDraggableCamera>();
			readData(gItemInfo);
		}
		else if(wpType == WPType.WPType_WeaponPrefabUpgrade)
		{
			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void readData(GItemInfo info)
	{
		// Hidden objects are never reactivated here. If this entry is later filled with an
		// upgradable item, those objects stay hidden.
		if(!info.mCanUpgrade)
		{
			if(upgradeBtn != null)
			{
				upgradeBtn.SetActive(false);
			}
			if(priceLabel != null)
			{
				priceLabel.SetActive(false);
			}
			if(coinSprite != null)
			{
				coinSprite.SetActive(false);
			}
		}
		
		if(nameLabel != null)
		{
			nameLabel.GetComponent<UILabel>().text = info.mNameDisplay;
		}
		
		if(priceLabel != null)
		{
			// The price text is still written when the label is hidden, so showing it later
			// displays the current price.
			priceLabel.GetComponent<UILabel>().text = info.mPrice.ToString();
		}
		
		if(logoSprite != null)
		{
			logoSprite.GetComponent<UISprite>().spriteName = info.mLogoSpriteName;
			// MarkAsChanged makes NGUI rebuild the widget after its sprite name changes.
			logoSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		
		if(levelSprite != null)
		{
			levelSprite.GetComponent<UISprite>().spriteName = info.mWeaponLevelSpriteName;
			levelSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		
		if(powerSprite != null)
		{
			powerSprite.GetComponent<UISprite>().spriteName = info.mPowerSpriteName;
			powerSprite.GetComponent<UISprite>().MarkAsChanged();
		}
		
		if(clipsSprite != null)
		{
			clipsSprite.GetComponent<UISprite>().spriteName = info.mClipSpriteName;
			clipsSprite.GetComponent<UISprite>().MarkAsChanged();
		}

		if(rateSprite != null)
		{
			rateSprite.GetComponent<UISprite>().spriteName = info.mFireRateSpriteName;
			rateSprite.GetComponent<UISprite>().MarkAsChanged();
		}
	}
}
