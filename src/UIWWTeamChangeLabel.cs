/*
 * Clears its label at start, then empties any text it gets once it has shown it for 256 frames.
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

		// The counter runs only while the label shows text, so new text always stays 256 frames.
		frame ++;
		if(gameObject.GetComponent<UILabel>().text != string.Empty)
		{
			if(frame > 256)
			{
				gameObject.GetComponent<UILabel>().text = string.Empty;
				frame = 0;
			}
		}
		else
		{
			frame = 0;
		}
	}
}
