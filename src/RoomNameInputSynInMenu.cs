/*
 * Keeps a room-name label in step with GrowthManagerKit. It starts from UserDataController's
 * value, strips every '_' each frame, and stores text that has changed.
 */
using UnityEngine;

public class RoomNameInputSynInMenu : MonoBehaviour {

	private UILabel myLabel;
	
	// Use this for initialization
	void Start () {
		myLabel = GetComponent<UILabel>();
		myLabel.text = UserDataController.GetMyRoomName();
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
		if (myLabel.text != string.Empty)
		{
		    if (myLabel.text != GrowthManagerKit.GetMyRoomName())
		   {
			   GrowthManagerKit.SetMyRoomName(myLabel.text);
		       myLabel.text = GrowthManagerKit.GetMyRoomName();
		   }
			else
			{
				myLabel.text = GrowthManagerKit.GetMyRoomName();
			}
		}
		else
		{
		    myLabel.text = GrowthManagerKit.GetMyRoomName();
		}
	}
}
