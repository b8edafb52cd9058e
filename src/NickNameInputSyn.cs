/*
 * Shows the manager's nickname in a label. Each frame it strips every '_', the separator
 * PlayerInfo uses between fields, and writes the result back to CNRMultiplayerManager.
 */
using UnityEngine;

public class NickNameInputSyn : MonoBehaviour {
	
	private UILabel myLabel;
	
	// Use this for initialization
	void Start () {
		myLabel = GetComponent<UILabel>();
		myLabel.text = CNRMultiplayerManager.mInstance.GetMyNickName();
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
		
		CNRMultiplayerManager.mInstance.SetMyNickName(myLabel.text);
	}
}
