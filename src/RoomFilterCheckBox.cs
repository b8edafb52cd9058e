/*
 * Makes this checkbox the only checked one in its group. It then gives its player-count limits to
 * the parent CNRConnectMenu, clears the room list and resets the view camera.
 */
using UnityEngine;

public class RoomFilterCheckBox : MonoBehaviour {

	CNRConnectMenu parentScript;
	public int[] playerLimitArray = new int[2];
	public UICheckbox[] otherPlayerNumChkList = new UICheckbox[3];

	// Use this for initialization
	void Start () 
	{
		// The direct parent must carry a CNRConnectMenu, or OnClick throws.
		parentScript = transform.parent.GetComponent<CNRConnectMenu>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		if(enabled)
		{
			for(int i=0;i<otherPlayerNumChkList.Length;i++)
			{
				otherPlayerNumChkList[i].isChecked=false;
			}
			transform.GetComponent<UICheckbox>().isChecked = true;
			// Assigns the array reference, so later edits to either array show up in both.
			parentScript.playerLimitArray = playerLimitArray;
			parentScript.RemoveAllRoomObjs();
			parentScript.ResetViewCameraPos();
		}
	}
}
