/*
 * Runs the chat panel as a single director that turns button presses into outgoing chat text or a
 * command event, and slides the command bar. Phrase and quick-command presses build a fixed string
 * and pass it to UIMenuDirector.mInstance.GenSendMsgEvent, while execute presses raise the static
 * OnGetCommand event. Awake sets mInstance, and OnDestroy clears it only if it still refers to
 * this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIChatDirector : MonoBehaviour {
	public static UIChatDirector mInstance;
	
	public delegate void GetCommandEventHandler(CRActionStatus statu);
	public static event GetCommandEventHandler OnGetCommand;
	
	public GameObject commandBar;
	public UIImageButton popCommandBtn;
	
	public void GenGetCommandEvent(CRActionStatus statu)
	{
		// Raising an event that has no subscribers would throw, so the call is skipped when the
		// event is null.
		if (OnGetCommand != null)
			OnGetCommand(statu);
	}
	

	void Awake()
	{
		mInstance = this;
	}
	void OnDestroy()
	{
		if (mInstance == this)
			mInstance = null;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void QuickPhraseBtnPressed(int iTemp)
	{
		string str = null;
		switch (iTemp) 
		{
		case 1:
			str = "Let's cooperate!";
			break;
		case 2:
			str = "Don't run.";
			break;
		case 3:
			str = "Where are you?";
			break;
		case 4:
			str = "Can i be your friend?";
			break;
		case 5:
			str = "Don't Kill Me Plz!";
			break;
		case 6:
			str = "Fight a duel with me, guys!";
			break;
		default:
			break;
		}
		
		// An index outside 1–6 leaves str null, and that null is still forwarded.
		UIMenuDirector.mInstance.GenSendMsgEvent(str);
	}
	
	public void QuickCommandBtnPressed(CRActionStatus statu)
	{
		string str = null;
		switch (statu) 
		{
		case CRActionStatus.Dance:
			str = "Dance!";
			break;
		case CRActionStatus.SitDown:
			str = "Sit down!";
			break;
		case CRActionStatus.Crouch:
			str = "Crouch!";
			break;
		case CRActionStatus.PushUp:
			str = "Push up!";
			break;
		case CRActionStatus.Happy:
			str = "Happy!";
			break;
		case CRActionStatus.Hug:
			str = "Hug!";
			break;
		default:
			break;
		}
		
		UIMenuDirector.mInstance.GenSendMsgEvent(str);
	}
	
	public void ExecuteCommandBtnPressed(CRActionStatus statu)
	{
		GenGetCommandEvent(statu);
	}
	
	public void PopCommandBtnPressed()
	{
		// Popping tweens the bar to the origin over 0.2 s and hides the pop button straight away.
		TweenPosition  temp = TweenPosition.Begin(commandBar, 0.2f, new Vector3(0f, 0f, 0f));
		temp.method = UITweener.Method.EaseOut;
		popCommandBtn.gameObject.SetActive(false);
	}
	
	public void PushCommandBtnPressed()
	{
		// Pushing tweens the bar to x = 0.3 over 0.2 s. The coroutine waits the same 0.2 s, so the
		// pop button reappears only after the slide ends.
		TweenPosition  temp = TweenPosition.Begin(commandBar, 0.2f, new Vector3(0.3f, 0f, 0f));
		temp.method = UITweener.Method.EaseOut;
		StartCoroutine(HidePopCommandBtn(0.2f));
	}
	
	IEnumerator HidePopCommandBtn(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		popCommandBtn.gameObject.SetActive(true);
	}

}
