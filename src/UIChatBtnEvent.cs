/*
 * Routes a click on a chat-panel button to the matching call on the scene's UIChatDirector, chosen
 * by the buttonName set on that button. Phrase buttons pass an index from 1 to 6, quick-command
 * and execute-command buttons pass one of six CRActionStatus values, and the pop and push buttons
 * slide the command bar. Every click relies on UIChatDirector.mInstance having been set by the
 * director's Awake beforehand.
 */
using UnityEngine;

public class UIChatBtnEvent : MonoBehaviour {
	public enum ButtonName
	{
		Nil,
		QuickPhrase1,
		QuickPhrase2,
		QuickPhrase3,
		QuickPhrase4,
		QuickPhrase5,
		QuickPhrase6,
		QuickCommand1,
		QuickCommand2,
		QuickCommand3,
		QuickCommand4,
		QuickCommand5,
		QuickCommand6,
		ExecuteCommand1,
		ExecuteCommand2,
		ExecuteCommand3,
		ExecuteCommand4,
		ExecuteCommand5,
		ExecuteCommand6,
		PopCommand,
		PushCommand
	};
	
	/// <summary>
	/// Defaults to Nil, which falls through to the default case, so a button left unassigned does
	/// nothing when clicked.
	/// </summary>
	public ButtonName buttonName = ButtonName.Nil;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Both command groups use the same slot order: 1 Dance, 2 SitDown, 3 Crouch, 4 PushUp, 5
	/// Happy, 6 Hug. For example, QuickCommand4 and ExecuteCommand4 both carry PushUp.
	/// </summary>
	void OnClick ()
	{
		switch (buttonName)
		{
		case ButtonName.QuickPhrase1:
			UIChatDirector.mInstance.QuickPhraseBtnPressed(1);
			break;
		case ButtonName.QuickPhrase2:
			UIChatDirector.mInstance.QuickPhraseBtnPressed(2);
			break;
		case ButtonName.QuickPhrase3:
			UIChatDirector.mInstance.QuickPhraseBtnPressed(3);
			break;
		case ButtonName.QuickPhrase4:
			UIChatDirector.mInstance.QuickPhraseBtnPressed(4);
			break;
		case ButtonName.QuickPhrase5:
			UIChatDirector.mInstance.QuickPhraseBtnPressed(5);
			break;
		case ButtonName.QuickPhrase6:
			UIChatDirector.mInstance.QuickPhraseBtnPressed(6);
			break;
		// Quick-command buttons only post a chat line that names the action; the director turns
		// the status into that text.
		case ButtonName.QuickCommand1:
			UIChatDirector.mInstance.QuickCommandBtnPressed(CRActionStatus.Dance);
			break;
		case ButtonName.QuickCommand2:
			UIChatDirector.mInstance.QuickCommandBtnPressed(CRActionStatus.SitDown);
			break;
		case ButtonName.QuickCommand3:
			UIChatDirector.mInstance.QuickCommandBtnPressed(CRActionStatus.Crouch);
			break;
		case ButtonName.QuickCommand4:
			UIChatDirector.mInstance.QuickCommandBtnPressed(CRActionStatus.PushUp);
			break;
		case ButtonName.QuickCommand5:
			UIChatDirector.mInstance.QuickCommandBtnPressed(CRActionStatus.Happy);
			break;
		case ButtonName.QuickCommand6:
			UIChatDirector.mInstance.QuickCommandBtnPressed(CRActionStatus.Hug);
			break;
		// Execute-command buttons instead raise the director's OnGetCommand event with the status,
		// so subscribers act on it and no chat text is sent.
		case ButtonName.ExecuteCommand1:
			UIChatDirector.mInstance.ExecuteCommandBtnPressed(CRActionStatus.Dance);
			break;
		case ButtonName.ExecuteCommand2:
			UIChatDirector.mInstance.ExecuteCommandBtnPressed(CRActionStatus.SitDown);
			break;
		case ButtonName.ExecuteCommand3:
			UIChatDirector.mInstance.ExecuteCommandBtnPressed(CRActionStatus.Crouch);
			break;
		case ButtonName.ExecuteCommand4:
			UIChatDirector.mInstance.ExecuteCommandBtnPressed(CRActionStatus.PushUp);
			break;
		case ButtonName.ExecuteCommand5:
			UIChatDirector.mInstance.ExecuteCommandBtnPressed(CRActionStatus.Happy);
			break;
		case ButtonName.ExecuteCommand6:
			UIChatDirector.mInstance.ExecuteCommandBtnPressed(CRActionStatus.Hug);
			break;
		// Pop and push are a pair: pop slides the command bar in and hides the pop button, and
		// push slides it back out and shows the pop button again afterwards.
		case ButtonName.PopCommand:
			UIChatDirector.mInstance.PopCommandBtnPressed();
			break;
		case ButtonName.PushCommand:
			UIChatDirector.mInstance.PushCommandBtnPressed();
			break;
		default:
			break;
		}
	}
}
