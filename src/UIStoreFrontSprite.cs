/*
 * Shows and sells weapon upgrades in the store. It subscribes to static UIMenuDirector events
 * while enabled. OnUpgrade only records which weapon was picked, and OnVerifyOK later charges
 * coins for that weapon, raises its level by one and redraws. UpdateShow turns each weapon's three
 * slot sprites into "Null" up to its saved level and "PanelBack" above it. So an upgrade event
 * must come before its confirmation, because wType is the only state linking the two calls.
 */
using UnityEngine;

public class UIStoreFrontSprite : MonoBehaviour
{
	/// <summary>
	/// Three slot sprites per weapon, one per upgrade level; only UpdateShow changes their sprite
	/// names.
	/// </summary>
	public UISprite Sprite_AK_1;
	public UISprite Sprite_AK_2;
	public UISprite Sprite_AK_3;

	public UISprite Sprite_M4_1;
	public UISprite Sprite_M4_2;
	public UISprite Sprite_M4_3;

	public UISprite Sprite_Deagle_1;
	public UISprite Sprite_Deagle_2;
	public UISprite Sprite_Deagle_3;

	public UISprite Sprite_Rifle_1;
	public UISprite Sprite_Rifle_2;
	public UISprite Sprite_Rifle_3;
	
	/// <summary>
	/// Weapon from the most recent OnUpgrade. Every later confirmation applies to it. Before any
	/// upgrade event it holds the enum's default value.
	/// </summary>
	UserDataKit.Weapon_Type wType;

	/// <summary>
	/// Handlers are attached here and detached in OnDisable, so the static events reach this
	/// component only while it is enabled.
	/// </summary>
	private void OnEnable()
	{
		UIMenuDirector.OnUpgrade += OnUpgrade;
		UIMenuDirector.OnCancel += OnCancel;
		
		UIMenuDirector.OnVerifyOK += OnVerifyOK;
		UIMenuDirector.OnTipsOK += OnTipsOK;
	}
	
	private void OnDisable()
	{
		UIMenuDirector.OnUpgrade -= OnUpgrade;
		UIMenuDirector.OnCancel -= OnCancel;
		UIMenuDirector.OnVerifyOK -= OnVerifyOK;
		UIMenuDirector.OnTipsOK -= OnTipsOK;		
	}

	/// <summary>
	/// Draws the slots once from the saved levels; after that only OnVerifyOK redraws them.
	/// </summary>
	void Start ()
	{
		UpdateShow();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	/// <summary>
	/// Only remembers the choice; coins and levels change when OnVerifyOK arrives.
	/// </summary>
	void OnUpgrade(UserDataKit.Weapon_Type mtag)
	{
		Debug.Log("OnUpgrade");
		wType = mtag;
	}
	
	/// <summary>
	/// Charges by the current level, then sets the next level. Example: AK at level 1 costs 2000
	/// and becomes level 2; at level 2 it costs 15000 and becomes level 3. The else-if is evaluated
	/// only when the first test fails, so one confirmation raises at most one level. At level 3 or
	/// any other value nothing is charged or set, and only the redraw runs.
	/// </summary>
	void OnVerifyOK()
	{
		if(UserDataKit.GetWeaponLevel(wType) == 1)
		{
			switch(wType)
			{
			case UserDataKit.Weapon_Type.AK:
				UserDataKit.SubCoins(2000);
				break;
			case UserDataKit.Weapon_Type.Deagle:		
				UserDataKit.SubCoins(500);
				break;
			case UserDataKit.Weapon_Type.M4:					
				UserDataKit.SubCoins(1500);
				break;
			case UserDataKit.Weapon_Type.Rifle:		
				UserDataKit.SubCoins(1000);
				break;
			// A weapon type outside the four cases gets no charge but still has its level set
			// below.
			default:
				break;
			}
			UserDataKit.SetWeaponLevel(wType, 2);
		}
		else if(UserDataKit.GetWeaponLevel(wType) == 2)
		{
			switch(wType)
			{
			case UserDataKit.Weapon_Type.AK:
				UserDataKit.SubCoins(15000);
				break;
			case UserDataKit.Weapon_Type.Deagle:		
				UserDataKit.SubCoins(3000);
				break;
			case UserDataKit.Weapon_Type.M4:					
				UserDataKit.SubCoins(8000);
				break;
			case UserDataKit.Weapon_Type.Rifle:		
				UserDataKit.SubCoins(5000);
				break;
			default:
				break;
			}
			UserDataKit.SetWeaponLevel(wType, 3);
		}
		UpdateShow();
	}
	
	/// <summary>
	/// Tip and cancel events leave wType and the levels as they are.
	/// </summary>
	void OnTipsOK()
	{
		
	}
	
	void OnCancel()
	{
		
	}
	
	
	/// <summary>
	/// For each weapon, slots at or below its level get "Null" and slots above get "PanelBack".
	/// Example: level 2 gives slots 1 and 2 "Null" and slot 3 "PanelBack". A level outside 1 to 3
	/// leaves that weapon's sprites unchanged. GetComponent on each field's own transform returns
	/// the UISprite component on that same object.
	/// </summary>
	void UpdateShow()
	{
	Debug.Log("UpdateShow");
		// Slot 1 is "Null" at every valid level; only slots 2 and 3 vary.
		if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.AK) == 1)
		{
			Sprite_AK_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_AK_2.transform.GetComponent<UISprite>().spriteName = "PanelBack";
			Sprite_AK_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.AK) == 2)
		{
			Sprite_AK_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_AK_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_AK_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.AK) == 3)
		{
			Sprite_AK_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_AK_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_AK_3.transform.GetComponent<UISprite>().spriteName = "Null";
		}		
		
		
		if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.M4) == 1)
		{
			Sprite_M4_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_M4_2.transform.GetComponent<UISprite>().spriteName = "PanelBack";
			Sprite_M4_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.M4) == 2)
		{
			Sprite_M4_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_M4_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_M4_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.M4) == 3)
		{
			Sprite_M4_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_M4_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_M4_3.transform.GetComponent<UISprite>().spriteName = "Null";
		}		
		
		
		if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Deagle) == 1)
		{
			Sprite_Deagle_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Deagle_2.transform.GetComponent<UISprite>().spriteName = "PanelBack";
			Sprite_Deagle_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Deagle) == 2)
		{
			Sprite_Deagle_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Deagle_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Deagle_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Deagle) == 3)
		{
			Sprite_Deagle_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Deagle_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Deagle_3.transform.GetComponent<UISprite>().spriteName = "Null";
		}		
		
		
		if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Rifle) == 1)
		{
			Sprite_Rifle_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Rifle_2.transform.GetComponent<UISprite>().spriteName = "PanelBack";
			Sprite_Rifle_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Rifle) == 2)
		{
			Sprite_Rifle_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Rifle_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Rifle_3.transform.GetComponent<UISprite>().spriteName = "PanelBack";
		}
		else if(UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Rifle) == 3)
		{
			Sprite_Rifle_1.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Rifle_2.transform.GetComponent<UISprite>().spriteName = "Null";
			Sprite_Rifle_3.transform.GetComponent<UISprite>().spriteName = "Null";
		}		
	}
}
