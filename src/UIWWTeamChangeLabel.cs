/*
 * Clears its label at start, then empties any text it gets once its frame counter passes 256.
 */
using UnityEngine;

public class UIWWTeamChangeLabel : MonoBehaviour {

	int frame = 0;

	// Use this for initialization
	void Start () {
		frame = 0;
		gameObject.GetComponent<UILabel>().text = string.Empty;
	}
	
	// Update is called once per frame
	void Update () {

		// The counter keeps running while the label is empty. Text set after a long idle period is
		// therefore cleared on the next frame.
		frame ++;
		if(gameObject.GetComponent<UILabel>().text != string.Empty)
		{
			if(frame > 256)
			{
				gameObject.GetComponent<UILabel>().text = string.Empty;
				frame = 0;
			}
		}
	}
}
