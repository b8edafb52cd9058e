/*
 * Routes a store button click to UIStoreDirector according to the ButtonName chosen on the
 * component. Item buttons and the potion and Christmas packs pass their own enum value to
 * BuyBtnPressed, and BackToMenu loads the LoadingToMenu scene directly. The rest call one matching
 * director method each, while Nil, WeaponPage, Upgrade, CloseUpgradeTips and Continue have no case
 * and do nothing.
 */
using UnityEngine;

public class UIStoreBtnEvent : MonoBehaviour {
	/// <summary>
	/// Unity saves an enum field such as buttonName by its numeric value. Inserting or reordering
	/// members here therefore changes which button every existing component is set to, which is why
	/// Item8 sits after BackToMenu and new members belong at the end.
	/// </summary>
	public enum ButtonName {
		Nil,
		CoinPage,
		WeaponPage,
		Upgrade,
		CloseUpgradeTips,
		Continue,
		GetCoins,
		Item1,
		Item2,
		Item3,
		Item4,
		Item5,
		Item6,
		Item7,
		BackToMenu,
		Item8,
		LeftSkin,
		RightSkin,
		SetSkin,
		ExportSkin,
		CloseSkinTip,
		SkinPage,
		Store_PotionpackBig,
		Store_PotionpackSmall,
		Store_ChristmasPack,
		EquipPage,
		LeftPack,
		RightPack,
		UnlockTheme,
		EquipTheme,
		SkinUpload,
		CloseWebView,

	}
	public ButtonName buttonName ;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Invoked through NGUI's OnClick message when this object is clicked; every case except
	/// BackToMenu needs UIStoreDirector.mInstance to be set.
	/// </summary>
	void OnClick() {
		switch (buttonName){
		case ButtonName.CoinPage :
		{
			UIStoreDirector.mInstance.CoinPageBtnPressed();
		}
			break;
		case ButtonName.GetCoins:
		{
			UIStoreDirector.mInstance.GetCoinsBtnPressed();
		}
			break;
		case ButtonName.Item1:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item1);
		}
			break;
		case ButtonName.Item2:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item2);
		}
			break;
		case ButtonName.Item3:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item3);
		}
			break;
		case ButtonName.Item4:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item4);
		}
			break;
		case ButtonName.Item5:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item5);
		}
			break;
		case ButtonName.Item6:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item6);
		}
			break;
		case ButtonName.Item7:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item7);
		}
			break;
		case ButtonName.Item8:
		{
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Item8);
		}
			break;
		case ButtonName.BackToMenu:
		{
				// Bypasses the store director, and the scene name must be in the build settings
				// for LoadLevel to find it.
				Application.LoadLevel("LoadingToMenu");
		}
			break;
		case ButtonName.LeftSkin:
			UIStoreDirector.mInstance.LeftSkinBtnPressed();
			break;
		case ButtonName.RightSkin:
			UIStoreDirector.mInstance.RightSkinBtnPressed();
			break;
		case ButtonName.SetSkin:
			UIStoreDirector.mInstance.SkinSetUnlockBtnPressed();
			break;
		case ButtonName.ExportSkin:
			UIStoreDirector.mInstance.ExportSkinBtnPressed();
			break;
		case ButtonName.CloseSkinTip:
			UIStoreDirector.mInstance.CloseSkinTipBtnPressed();
			break;
		case ButtonName.SkinPage:
			UIStoreDirector.mInstance.SkinPageBtnPressed();
			break;
		case ButtonName.Store_ChristmasPack:
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Store_ChristmasPack);
			break;
		case ButtonName.Store_PotionpackBig:
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Store_PotionpackBig);
			break;
		case ButtonName.Store_PotionpackSmall:
			UIStoreDirector.mInstance.BuyBtnPressed(ButtonName.Store_PotionpackSmall);
			break;
		case ButtonName.EquipPage:
			UIStoreDirector.mInstance.EquipPageBtnPressed();
			break;
		case ButtonName.LeftPack:
			UIStoreDirector.mInstance.LeftPackBtnPressed();
			break;
		case ButtonName.RightPack:
			UIStoreDirector.mInstance.RightPackBtnPressed();
			break;
		case ButtonName.UnlockTheme:
			UIStoreDirector.mInstance.UnlockThemeBtnPressed();
			break;
		case ButtonName.EquipTheme:
			UIStoreDirector.mInstance.EquipThemeBtnPressed();
			break;
		case ButtonName.SkinUpload:
			UIStoreDirector.mInstance.SkinUploadBtnPressed();
			break;
		case ButtonName.CloseWebView:
			UIStoreDirector.mInstance.CloseWebViewBtnPressed();
			break;


		default:break;
		}
	}
}
