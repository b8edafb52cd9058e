/*
 * Each frame sets local x to parentY*localY/parentX, which makes world x match world y: parent
 * (2,1) with local y 0.5 gives x 0.25.
 */
using UnityEngine;

public class ButtonScaleFix : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
       
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.localScale = new Vector3((gameObject.transform.parent.localScale.y * gameObject.transform.localScale.y) / gameObject.transform.parent.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
	}
}
