/*
 * Holds the current input flags and the prop icon name as public fields behind a static singleton,
 * and clears them all in Awake.
 */
using UnityEngine;

public class CRInput : MonoBehaviour {

	public static CRInput mInstance = null;

	public bool m_bFire;
	public bool m_bJump;
	public bool m_bUse;
	public bool m_bSwitch;
	public string m_PropIconName;

	public bool m_bRun;

	void Awake(){
		mInstance = this;
		m_bFire = false;
		m_bJump = false;
		m_bUse = false;
		m_bSwitch = false;
		m_PropIconName = string.Empty;
		
		m_bRun = false;
	}


	// Use this for initialization
	void Start () {
	
	}
	
	void OnDestroy(){
		// Clears the static reference only if it still points to this instance, so a newer CRInput
		// is not wiped.
		if (mInstance == this) {
			mInstance = null;
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
