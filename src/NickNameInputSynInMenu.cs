/*
 * Loads the nickname from UserDataController into a label and strips every '_' each frame. When
 * the text differs from GrowthManagerKit's stored name, it stores the text there and shows the
 * stored value back.
 */
using UnityEngine;

public class NickNameInputSynInMenu : MonoBehaviour {
	
	private UILabel myLabel;
	
	// Use this for initialization
	void Start () {
		myLabel = GetComponent<UILabel>();
		myLabel.text = UserDataController.GetMyNickName();
	}
	
	// Update is called once per frame
	void Update () {
		 
		string[] splitText = myLabel.text.Split('_');
		if (splitText.Length >0)
		{
		   myLabel.text = string.Empty;	
		   for (int i=0; i<splitText.Length; i++) 
		   {
			   myLabel.text += splitText[i];
		   }
		}
		//标签与内存不同时更新内存
		if (myLabel.text != GrowthManagerKit.GetMyNickName())
		{
			GrowthManagerKit.SetMyNickName(myLabel.text);
		    myLabel.text = GrowthManagerKit.GetMyNickName();
		}
		
	}
}
