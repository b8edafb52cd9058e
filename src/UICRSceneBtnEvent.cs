/*
 * Routes a click to the scene director method chosen by the button's inspector setting; Nil and
 * disabled components do nothing.
 */
using UnityEngine;

public class UICRSceneBtnEvent : MonoBehaviour {

	public enum ButtonName
	{
		Nil,
		OpenOnePotion,
		UsinPotion,
		ChangeView,
		Food,
	}
	
	public ButtonName buttonName = ButtonName.Nil;
	
	void OnClick()
	{
		if(!enabled)
			return;

		switch(buttonName)
		{
			//打开一瓶药剂
			case ButtonName.OpenOnePotion:
				UICRSceneDirector.mInstance.OpenOnePotionBtnPressed();
				break;
				
			//使用当前药剂
			case ButtonName.UsinPotion:
				UICRSceneDirector.mInstance.UsingPotionBtnPressed();
				break;
			
			//切换视角
			case ButtonName.ChangeView:
				UICRSceneDirector.mInstance.GenChangeViewEvent();
				break;
				
			case ButtonName.Food:
				// The object's name must be the food number, e.g. "3" passes 3; a non-numeric name
				// makes int.Parse throw.
				UICRSceneDirector.mInstance.FoodBtnPressed(int.Parse(gameObject.name));
				break;
			default:
				break;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
