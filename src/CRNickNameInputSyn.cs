/*
 * Each frame, removes underscores from the attached label's text, since underscore separates
 * player-state fields, and stores the result as the player's nickname.
 */
using UnityEngine;

public class CRNickNameInputSyn : MonoBehaviour {
	private UILabel myLabel;

	void Start () {
		myLabel = gameObject.GetComponent<UILabel>();
		myLabel.text = CRMultiplayerManager.mInstance.GetMyNickName();
	}
	
	void Update () {
		string[] tempArray = myLabel.text.Split('_');
		if(tempArray.Length > 0) {
			myLabel.text = string.Empty;
			for( int i = 0; i < tempArray.Length; i++) {
				myLabel.text += tempArray[i];
			}
		}
		CRMultiplayerManager.mInstance.SetMyNickName(myLabel.text);
	}
}
