/*
 * Hides a weapon model right after firing and, when the count is above 1, shows it again after a
 * delay: 2 seconds for qiang_5_1 and 0.5 seconds for qiang_6. With a count of 1 or less, the model
 * stays hidden.
 */
using UnityEngine;
using System.Collections;

public class Gun : MonoBehaviour {
	public GameObject qiang_5_1 = null;
	
	public GameObject qiang_6 = null;
	
	// Use this for initialization
	void Awake () {
		
	}
	
	
	void OnDestroy()
	{
		
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void RPGLanucherEffect(int i)
	{
		// The model is looked up by name on every call. The coroutine re-enables whatever object
		// the field holds when it finishes.
		qiang_5_1 = GameObject.Find("qiang_5_1");
		qiang_5_1.renderer.enabled = false;
		
		if(i > 1)
		{
			StartCoroutine(waitForDisplayGunLanucher(2));
		}
	}
	
	void GrenadeEffect(int i)
	{		
		qiang_6 = GameObject.Find("qiang_6");
		qiang_6.renderer.enabled = false;
		
		if(i > 1)
		{
			StartCoroutine(waitForDisplayGrenade(0.5f));
		}

	}
		
	System.Collections.IEnumerator waitForDisplayGunLanucher(int seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		qiang_5_1.renderer.enabled = true;
		
	}

	System.Collections.IEnumerator waitForDisplayGrenade(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		qiang_6.renderer.enabled = true;
		
	}
}
