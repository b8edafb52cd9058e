/*
 * Handles a submitted chat input. Empty input only resets the chat text position. Other input
 * sends showLabel's text through UIMenuDirector and then resets the position.
 */
using UnityEngine;

public class UIInputOnSubmit : MonoBehaviour {
	public UILabel showLabel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnSubmit (string str)
	{
		if (str == string.Empty)
		{
			Debug.Log("str == null");
			if (UIMenuDirector.mInstance != null)
			{
				UIMenuDirector.mInstance.ResetChatTextPosition();
			}
		}
		else if (UIMenuDirector.mInstance != null)
		{
			UIMenuDirector.mInstance.GenSendMsgEvent(StringFix(showLabel.text));
			UIMenuDirector.mInstance.ResetChatTextPosition();
		}
	}
	
	string StringFix(string str)
	{
		// Removes every '|' from the text before it is sent.
		str = str.Replace("|", string.Empty);
		return str;
	}
}
