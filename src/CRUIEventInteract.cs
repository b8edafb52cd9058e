/*
 * Turns UI button events from UIMenuDirector and UICRSceneDirector into input flags on the CRInput
 * singleton. Handlers subscribe in OnEnable and unsubscribe in OnDisable, so they receive events
 * only while this component is enabled. The fire button is throttled: after an accepted press,
 * further presses are ignored until a 0.38 second coroutine re-arms it.
 */
using UnityEngine;
using System.Collections;

//define the event for UI.
public class CRUIEventInteract : MonoBehaviour {

	//Property.
	private bool fireButtonCanPress = true;

	void OnEnable() {
		//Register the event.
		UIMenuDirector.OnFire += new UIMenuDirector.FireEventHandler(OnFire);
		UIMenuDirector.OnJump += new UIMenuDirector.JumpEventHandler(OnJump);
		UIMenuDirector.OnRightTap += new UIMenuDirector.RightTapEventHandler(OnRightTap);
		UIMenuDirector.OnProp += new UIMenuDirector.PropEventHandler(OnProp);
		UICRSceneDirector.OnRun += new UICRSceneDirector.RunEventHandler(OnRun);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//Uninstall event.
	void OnDisable()
	{
		// Removing with a new delegate works because delegates compare equal when their method and
		// target match. This detaches the same handlers added in OnEnable and stops a disabled
		// component from receiving events.
		UIMenuDirector.OnFire -= new UIMenuDirector.FireEventHandler(OnFire);
		UIMenuDirector.OnJump -= new UIMenuDirector.JumpEventHandler(OnJump);
		UIMenuDirector.OnRightTap -= new UIMenuDirector.RightTapEventHandler(OnRightTap);
		UIMenuDirector.OnProp -= new UIMenuDirector.PropEventHandler(OnProp);
		UICRSceneDirector.OnRun -= new UICRSceneDirector.RunEventHandler(OnRun);
	}

	void OnRun() {
		CRInput.mInstance.m_bRun = true;
	}
	
	void OnFire()
	{
		//Prevent click fire button continuously in a short time.
		if(fireButtonCanPress) {
			// Sets both the CRInput and joystick fire flags, then closes the gate. For example, a
			// second tap 0.2 seconds later is ignored, while one 0.4 seconds later fires again.
			CRInput.mInstance.m_bFire = true;
			CRJoyStickController.mInstance.fireFlag = true;
			fireButtonCanPress = false;
			
			//start the timer, use for prevent continuously click.
			StartCoroutine(FireButtonPressOver(0.38f));
		}
	}
	
	IEnumerator waitForSetFire(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		CRInput.mInstance.m_bFire = false;
	}
	
	void OnJump()
	{
		CRInput.mInstance.m_bJump = true;
	}
	
	IEnumerator waitForSetJump(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		CRInput.mInstance.m_bJump = false;
	}
	
	void OnRightTap()
	{
		CRInput.mInstance.m_bUse = true;

	}
	
	IEnumerator waitForSetRightTap(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		CRInput.mInstance.m_bUse = false;
	}
	
	void OnProp(string PropIconName) {
		CRInput.mInstance.m_bSwitch = true;
		CRInput.mInstance.m_PropIconName = PropIconName;
	}
	
	//Control fire timer.
	IEnumerator FireButtonPressOver(float seconds) {
		yield return new WaitForSeconds(seconds);
		fireButtonCanPress = true;
	}

}
