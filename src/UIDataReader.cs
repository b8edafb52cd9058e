/*
 * Drives one UILabel or UISprite on this GameObject from live game state, with the kind of value
 * chosen by intDataRefresh. Start caches the component that kind needs and clears the message
 * buffers. Update then reads singletons such as PlayerLogic, Game, CRPlayer and the two
 * multiplayer managers, and sets text, sprite names, fill amounts or scale. The two message kinds
 * take one queued message per frame, wrap it into an eight-slot line buffer, age each line out by
 * frame count, and size an optional background sprite to the number of visible lines.
 */
using UnityEngine;

public class UIDataReader : MonoBehaviour 
{
	//---------------Common Para-------------//
	
	private int msgCount; 
	/// <summary>
	/// Unity saves an enum field as its number, so inserting or renumbering members changes what
	/// already configured objects display. The last six members count on from IntData_CNRMsg and
	/// take 33 to 38.
	/// </summary>
	public enum IntDataName
	{
		Nil			=  0, 	
		IntData_1	=  1, 
		IntData_2	=  2,
		IntData_3	=  3,
		IntData_4	=  4,
		IntData_Team =  5,
		IntData_Msg	 =	6,
		IntData_TeamLogo	= 7,    
		
	    IntData_11 = 8,
		IntData_12 = 9,
		IntData_13 = 10,
		IntData_14 = 11,
		IntData_15 = 12,
		IntData_16 = 13,
		
		
	    IntData_21 = 14,
		IntData_22 = 15,
		IntData_23 = 16,
		IntData_24 = 17,
		IntData_25 = 18,
		IntData_26 = 19,
		
		IntData_5	=  20,
		IntData_6	=  21,
		IntData_7	=  22,
		
	     IntData_31 = 23,
		IntData_32 = 24,
		IntData_33 = 25,
		IntData_34 = 26,
		IntData_35 = 27,
		IntData_36 = 28,
	
		IntData_8	=  29,
		IntData_9	=  30,
		IntData_CRMsg = 31,
		IntData_CNRMsg = 32,
		IntData_Blood,
		IntData_CopTime,
		IntData_RobTime,
		IntData_CRBlood,
		IntData_CRHealth,
		IntData_CRArmor
	};
	
	/// <summary>
	/// Start and Update both switch on this value, so it must be set before Start runs. Kinds with
	/// no case in Update display nothing.
	/// </summary>
	public IntDataName intDataRefresh;
	public enum LongDataName
	{
		Nil			=  0, 	
		LongData_1			=  1		
	};
	/// <summary>
	/// Update switches on this and on stringDataRefresh after the int switch, but their cases do no
	/// work.
	/// </summary>
	public LongDataName longDataRefresh;
	public enum StringDataName
	{
		Nil			=  0, 	
		StringData_1			=  1		
	};
	public StringDataName stringDataRefresh;
	
	/// <summary>
	/// Wrapped message lines for the Msg and CRMsg kinds. Slot 0 is the top and oldest line and
	/// slot 7 is the newest. An empty string marks a free slot.
	/// </summary>
	string[]  msgLineCacheList = new string[MSG_MAX_LINE];
	const int MSG_MAX_LINE = 8;
	const int MSG_MAX_TIMECOUNT = 256;
	const int MSG_MAX_LINELENGTH = 30;
	/// <summary>
	/// Frames each slot in msgLineCacheList has been visible. Writing a slot resets its count to 0.
	/// </summary>
	int[]     msgCountList = new int[MSG_MAX_LINE];
	
	/// <summary>
	/// Uses the same layout as msgLineCacheList but is used only by the CNRMsg kind. Its size, and
	/// the size of fpsMsgCountList, also come from MSG_MAX_LINE.
	/// </summary>
	string[]  fpsMsgLineCacheList = new string[MSG_MAX_LINE];
	const int FPS_MSG_MAX_LINE = 8;
	int[]     fpsMsgCountList = new int[MSG_MAX_LINE];

	/// <summary>
	/// Background behind the message label. It may be left unassigned, and every use checks it for
	/// null first.
	/// </summary>
	public GameObject TextBackSprite;
	private UILabel  label;
	private UISprite sprite;
	
	/// <summary>
	/// Caches the component this kind needs in label or sprite, or caches nothing for the CopTime
	/// and RobTime kinds.
	/// </summary>
	void Start () 
	{
		switch(intDataRefresh)
	    {
		case IntDataName.IntData_1:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_2:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_3:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_4:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_Team:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_Msg:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			// Array slots start out null. Setting them to string.Empty makes Update treat them as
			// free, because it compares against string.Empty and not against null.
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				msgLineCacheList[i] = string.Empty;
			}
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				msgCountList[i] = 0;
			}			
			break;		
		case IntDataName.IntData_TeamLogo:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;	
			
		case IntDataName.IntData_11:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;	
		case IntDataName.IntData_12:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;	
		case IntDataName.IntData_13:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
		case IntDataName.IntData_14:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
		case IntDataName.IntData_15:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
		case IntDataName.IntData_16:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;			
			
		case IntDataName.IntData_21:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			// Blanks the count label so nothing shows until the slot's staggered frame in Update
			// first fills it.
			label.text = null;
			break;	
		case IntDataName.IntData_22:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			label.text = null;
			break;	
		case IntDataName.IntData_23:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			label.text = null;
			break;
		case IntDataName.IntData_24:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			label.text = null;
			break;
		case IntDataName.IntData_25:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			label.text = null;
			break;
		case IntDataName.IntData_26:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			label.text = null;
			break;			
			
		case IntDataName.IntData_5:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_6:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
		case IntDataName.IntData_7:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;
			
        case IntDataName.IntData_31:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;	
		case IntDataName.IntData_32:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;	
		case IntDataName.IntData_33:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
		case IntDataName.IntData_34:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
		case IntDataName.IntData_35:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
		case IntDataName.IntData_36:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;			
			
		case IntDataName.IntData_8:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;	
		case IntDataName.IntData_9:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			break;		
			
		case IntDataName.IntData_CRMsg:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				msgLineCacheList[i] = string.Empty;
			}
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				msgCountList[i] = 0;
			}			
			break;	
		case IntDataName.IntData_CNRMsg:
			label = (UILabel)gameObject.GetComponent(typeof(UILabel));
			// The CNRMsg kind clears the fps buffers, which are the ones its Update case reads.
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				fpsMsgLineCacheList[i] = string.Empty;
			}
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				fpsMsgCountList[i] = 0;
			}			
			break;
			
		case IntDataName.IntData_Blood:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));		
			break;
			
		// No component is cached here, and Update has no case for this kind or for RobTime.
		case IntDataName.IntData_CopTime:
		
			break;
			
		case IntDataName.IntData_RobTime:
		
			break;
			
		case IntDataName.IntData_CRBlood:
		    sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
			
		case IntDataName.IntData_CRHealth:
		 	sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
			
		case IntDataName.IntData_CRArmor:
			sprite = (UISprite)gameObject.GetComponent(typeof(UISprite));
			break;
			
		default:
			break;
		}
	}
	
	/// <summary>
	/// Only the case matching intDataRefresh runs each frame. Several text kinds call GetComponent
	/// every frame instead of using the cached label.
	/// </summary>
	void Update()
	{
		switch(intDataRefresh)
	    {
		case IntDataName.IntData_1:
			// Shows blood over a fixed 100. For example, a blood value of 75 reads " 75/100".
			GetComponent<UILabel>().text = " " + PlayerLogic.mInstance.blood.ToString() +"/100";;
			break;
		case IntDataName.IntData_2:
	        // In LocalOnline mode the kill count comes from PlayerLogic. In every other mode it
	        // comes from Game.
	        if(Game.mInstance.gameMode == Game.Mode.LocalOnline)
			{
				GetComponent<UILabel>().text = " x " + PlayerLogic.mInstance.killedNum.ToString();
			}
			else
			{
				GetComponent<UILabel>().text = " x " + Game.mInstance.IKillEnemyNum.ToString();
			}
			break;
		case IntDataName.IntData_3:
			GetComponent<UILabel>().text =  " x "+PlayerLogic.mInstance.PeopleNum.ToString();
			break;
		case IntDataName.IntData_4:
			GetComponent<UILabel>().text =  " x "+Game.mInstance.IKillEnemyNum.ToString(); 
			break;
		case IntDataName.IntData_5:
			GetComponent<UILabel>().text =  " x " + UserDataKit.GetCoins().ToString();
			break;
		case IntDataName.IntData_6:
			GetComponent<UILabel>().text = "Killed : "+Game.mInstance.IKillEnemyNum.ToString(); 
			break;
		case IntDataName.IntData_7:
			GetComponent<UILabel>().text =  " x "+ UserDataKit.GetCoins().ToString();
			break;
		case IntDataName.IntData_Team:
			GetComponent<UILabel>().text = "-" + CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam.ToString() + "-";
			break;
		case IntDataName.IntData_Msg:
			// Returning here also skips the long and string switches at the end of Update.
			return;
		case IntDataName.IntData_CRMsg:
			// At most one queued message is taken per frame, so a burst of messages appears over
			// several frames.
			if(CRMultiplayerManager.mInstance.mMessageList.Count > 0)  // cache new msg when available
			{
				string temp = CRMultiplayerManager.mInstance.mMessageList[0];
				// Splits the message into chunks of 30 characters and rounds up. For example, 65
				// characters give 2 full chunks with 5 left over, so realLine becomes 3. An empty
				// message gives 0 and adds no lines.
				int realLine = temp.Length / MSG_MAX_LINELENGTH;
				int lineRest = temp.Length % MSG_MAX_LINELENGTH;
				
				if(lineRest != 0)
				{
					realLine += 1;
				}
				
				// Scrolls the existing lines up by realLine slots. For example, with realLine 3,
				// slots 3 to 7 move to slots 0 to 4. When realLine is 8 or more, nothing moves,
				// because every slot is overwritten below.
				for(int i =0; i < MSG_MAX_LINE; i++)
				{
					if(i+1 > realLine)
					{
						msgLineCacheList[i - realLine] = msgLineCacheList[i];
						msgCountList[i - realLine] = msgCountList[i];
						
					}
					
				}
				// Fills the buffer from slot 7 upward with the last chunk first. For the
				// 65-character example, slot 7 gets characters 60 to 64, slot 6 gets 30 to 59 and
				// slot 5 gets 0 to 29. A message longer than 240 characters keeps only its last
				// eight chunks.
				for(int i = 0; i < realLine && i < MSG_MAX_LINE; i++)
				{
					if(i == 0)
					{
						msgLineCacheList[MSG_MAX_LINE-i-1] = temp.Substring((realLine - i - 1) * MSG_MAX_LINELENGTH, lineRest != 0 ? lineRest : MSG_MAX_LINELENGTH);
					}
					else
					{
						msgLineCacheList[MSG_MAX_LINE-i-1] = temp.Substring((realLine - i - 1) * MSG_MAX_LINELENGTH, MSG_MAX_LINELENGTH);
					}
					msgCountList[MSG_MAX_LINE-i-1] = 0;
				}
			
				
				// The message is removed only after it has been cached, so the queue shrinks by
				// one per frame.
				CRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
			}
			
			
			GetComponent<UILabel>().text = string.Empty;
			// Ages every slot and rebuilds the label from scratch. A slot whose count passes 256
			// is emptied, so each line stays visible for 256 frames.
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				msgCountList[i]++;
				if(msgCountList[i] > MSG_MAX_TIMECOUNT)
				{
					msgLineCacheList[i] = string.Empty;
					msgCountList[i] = 0;
				}
				
				if(msgLineCacheList[i] != string.Empty)
				{
					// Each line gets a leading newline and, except in slot 7, a trailing newline
					// as well. This leaves a blank line between consecutive visible lines.
					GetComponent<UILabel>().text += "\n" + msgLineCacheList[i];
					if(i != 7)
					{
						 GetComponent<UILabel>().text +="\n";
					}
				}
			}
			int count = 0;
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				if(msgLineCacheList[i] != string.Empty)
				{
					count++;
				}
			}
			// With no visible lines, the background is hidden. Otherwise its height is set to 32
			// units per line, so three lines give a height of 96.
			if(count == 0 && TextBackSprite != null)
			{
				TextBackSprite.GetComponent<UISprite>().alpha = 0;
			}
			else if(TextBackSprite != null)
			{
				TextBackSprite.GetComponent<UISprite>().alpha = 1;
				TextBackSprite.transform.localScale = new Vector3(TextBackSprite.transform.localScale.x, 32*count, TextBackSprite.transform.localScale.z);
			}
			break;
		
		// Uses the same queue, wrap, scroll and age steps as the CRMsg kind, but on
		// CNRMultiplayerManager's queue and the fps buffers.
		case IntDataName.IntData_CNRMsg:
			if(CNRMultiplayerManager.mInstance.mMessageList.Count > 0)  // cache new msg when available
			{
				string temp = CNRMultiplayerManager.mInstance.mMessageList[0];
				int realLine = temp.Length / MSG_MAX_LINELENGTH;
				int lineRest = temp.Length % MSG_MAX_LINELENGTH;
				
				if(lineRest != 0)
				{
					realLine += 1;
				}
				
				for(int i =0; i < MSG_MAX_LINE; i++)
				{
					if(i+1 > realLine)
					{
						fpsMsgLineCacheList[i - realLine] = fpsMsgLineCacheList[i];
						fpsMsgCountList[i - realLine] = fpsMsgCountList[i];
						
					}
					
				}
				for(int i = 0; i < realLine && i < MSG_MAX_LINE; i++)
				{
					if(i == 0)
					{
						fpsMsgLineCacheList[MSG_MAX_LINE-i-1] = temp.Substring((realLine - i - 1) * MSG_MAX_LINELENGTH, lineRest != 0 ? lineRest : MSG_MAX_LINELENGTH);
					}
					else
					{
						fpsMsgLineCacheList[MSG_MAX_LINE-i-1] = temp.Substring((realLine - i - 1) * MSG_MAX_LINELENGTH, MSG_MAX_LINELENGTH);
					}
					fpsMsgCountList[MSG_MAX_LINE-i-1] = 0;
				}
			
				
				CNRMultiplayerManager.mInstance.mMessageList.RemoveAt(0);
			}
			
			
			GetComponent<UILabel>().text = string.Empty;
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				fpsMsgCountList[i]++;
				if(fpsMsgCountList[i] > MSG_MAX_TIMECOUNT)
				{
					fpsMsgLineCacheList[i] = string.Empty;
					fpsMsgCountList[i] = 0;
				}
				
				if(fpsMsgLineCacheList[i] != string.Empty)
				{
					GetComponent<UILabel>().text += "\n" + fpsMsgLineCacheList[i];
					if(i != 7)
					{
						 GetComponent<UILabel>().text +="\n";
					}
				}
			}
			float count1 = 0;
			for(int i=0; i < MSG_MAX_LINE; i++)
			{
				if(fpsMsgLineCacheList[i] != string.Empty)
				{
					count1 += 1;
				}
			}
			if(count1 <= 0 && TextBackSprite != null)
			{
				TextBackSprite.GetComponent<UISprite>().alpha = 0;
			}
			else if(TextBackSprite != null)
			{
				TextBackSprite.GetComponent<UISprite>().alpha = 1;
				TextBackSprite.transform.localScale = new Vector3(TextBackSprite.transform.localScale.x, 32*count1, TextBackSprite.transform.localScale.z);
			}
			break;
		case IntDataName.IntData_TeamLogo:
			// If the team is neither Cop nor Robber, the sprite keeps its current name.
			if(CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
			{
				GetComponent<UISprite>().spriteName = "player2";
			}
			if(CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
			{
				GetComponent<UISprite>().spriteName = "player";
			}
			break;
		case IntDataName.IntData_11:
			// The six slot kinds each refresh on a different frame, taking frameCount mod 6 equal
			// to 0 through 5, so each refresh happens once every six frames. When a slot has no
			// prop, the icon is set to the sprite named "Null".
			if(Time.frameCount % 6 == 0)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >0)
                    sprite.spriteName = CRPlayer.mInstance.m_Propslist[0].PropIconName;
				else 
					sprite.spriteName = "Null";
			}
			break;
		case IntDataName.IntData_12:
			if(Time.frameCount % 6 == 1)
			{
				if(CRPlayer.mInstance.m_Propslist.Count > 1)
					sprite.spriteName = CRPlayer.mInstance.m_Propslist[1].PropIconName;
				else 
					sprite.spriteName = "Null";
			}
			break;
		case IntDataName.IntData_13:
			if(Time.frameCount % 6 == 2)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >2)
					sprite.spriteName = CRPlayer.mInstance.m_Propslist[2].PropIconName;
				else 
					sprite.spriteName = "Null";
			}
			break;
		case IntDataName.IntData_14:
			if(Time.frameCount % 6 == 3)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >3)
					sprite.spriteName = CRPlayer.mInstance.m_Propslist[3].PropIconName;
				else 
					sprite.spriteName = "Null";
			}
			break;
		case IntDataName.IntData_15:
			if(Time.frameCount % 6 == 4)
			{
				if(CRPlayer.mInstance.m_Propslist.Count > 4)
					sprite.spriteName = CRPlayer.mInstance.m_Propslist[4].PropIconName;
				else 
					sprite.spriteName = "Null";
			}
			break;
		case IntDataName.IntData_16:
			if(Time.frameCount % 6 == 5)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >5)
					sprite.spriteName = CRPlayer.mInstance.m_Propslist[5].PropIconName;
				else 
					sprite.spriteName = "Null";
			}
			break;
			
		case IntDataName.IntData_21:
			if(Time.frameCount % 6 == 0)
			{
				// Shows the prop count for slot 0. Setting the text to null when the slot is empty
				// blanks the label.
				if(CRPlayer.mInstance.m_Propslist.Count >0)
			       label.text = CRPlayer.mInstance.m_Propslist[0].PropNum.ToString();
				else 
				   label.text = null;	
			}
			break;
		case IntDataName.IntData_22:
			if(Time.frameCount % 6 == 1)
			{
				if(CRPlayer.mInstance.m_Propslist.Count > 1)
					label.text = CRPlayer.mInstance.m_Propslist[1].PropNum.ToString();
				else 
				   label.text = null;	
			}
			break;
		case IntDataName.IntData_23:
			if(Time.frameCount % 6 == 2)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >2)
					label.text = CRPlayer.mInstance.m_Propslist[2].PropNum.ToString();
				else 
				   label.text = null;	
			}
			break;
		case IntDataName.IntData_24:
			if(Time.frameCount % 6 == 3)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >3)
					label.text = CRPlayer.mInstance.m_Propslist[3].PropNum.ToString();
				else 
				   label.text = null;	
			}
			break;
		case IntDataName.IntData_25:
			if(Time.frameCount % 6 == 4)
			{
				if(CRPlayer.mInstance.m_Propslist.Count > 4)
					label.text = CRPlayer.mInstance.m_Propslist[4].PropNum.ToString();
				else 
				   label.text = null;	
			}
			break;
		case IntDataName.IntData_26:
			if(Time.frameCount % 6 == 5)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >5)
					label.text = CRPlayer.mInstance.m_Propslist[5].PropNum.ToString();
				else 
				   label.text = null;	
			}
			break;
		
			
	    case IntDataName.IntData_31:
			// Slot 0 uses the selected frame sprite when its prop is flagged as selected, and the
			// plain frame otherwise or when the slot is empty.
			if(Time.frameCount % 6 == 0)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >0)
				{
		            if(CRPlayer.mInstance.m_Propslist[0].PropSelected)
					{
						sprite.spriteName = "PropKuangS";
					}
					else 
					{
						sprite.spriteName = "PropKuang";
					}
				}
				else 
					sprite.spriteName = "PropKuang";
			}
			break;
		case IntDataName.IntData_32:
			if(Time.frameCount % 6 == 1)
			{
				if(CRPlayer.mInstance.m_Propslist.Count > 1)
				{
					if(CRPlayer.mInstance.m_Propslist[1].PropSelected)
					{
						sprite.spriteName = "PropKuangS";
					}
					else
					{
						sprite.spriteName = "PropKuang";
					}
				}
				else 
					sprite.spriteName = "PropKuang";
			}
			break;
		case IntDataName.IntData_33:
			if(Time.frameCount % 6 == 2)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >2)
				{
					if(CRPlayer.mInstance.m_Propslist[2].PropSelected)
					{
						sprite.spriteName = "PropKuangS";
					}
					else
					{
						sprite.spriteName = "PropKuang";
					}
				}
				else 
					sprite.spriteName = "PropKuang";
			}
			break;
		case IntDataName.IntData_34:
			if(Time.frameCount % 6 == 3)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >3)
				{
					if(CRPlayer.mInstance.m_Propslist[3].PropSelected)
					{
						sprite.spriteName = "PropKuangS";
					}
					else
					{
						sprite.spriteName = "PropKuang";
					}
				}
				else 
					sprite.spriteName = "PropKuang";
			}
			break;
		case IntDataName.IntData_35:
			if(Time.frameCount % 6 == 4)
			{
				if(CRPlayer.mInstance.m_Propslist.Count > 4)
				{
					if(CRPlayer.mInstance.m_Propslist[4].PropSelected)
					{
						sprite.spriteName = "PropKuangS";
					}
					else
					{
						sprite.spriteName = "PropKuang";
					}
				}
				else 
					sprite.spriteName = "PropKuang";
			}
			break;
		case IntDataName.IntData_36:
			if(Time.frameCount % 6 == 5)
			{
				if(CRPlayer.mInstance.m_Propslist.Count >5)
				{
					if(CRPlayer.mInstance.m_Propslist[5].PropSelected)
					{
						sprite.spriteName = "PropKuangS";
					}
					else
					{
						sprite.spriteName = "PropKuang";
					}
				}
				else 
					sprite.spriteName = "PropKuang";
			}
			break;
			
		case IntDataName.IntData_8:
			// A door flag of 0 shows the enter prompt. Any other value shows the wait message.
			if(CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 0)
			{
				label.text = "Enter the portal to start the game.";
			}
			else
			{
				label.text = "Wait at least 3 players until the portal appear.";
			}
			break;
		case IntDataName.IntData_9:
			// The remaining time is cast to int before splitting it into minutes and seconds, with
			// no zero padding. For example, 125 shows "2 : 5".
			label.text = ((int)CRMultiplayerManager.mInstance.mGameRoundTimeRest/60).ToString() + " : " + ((int)CRMultiplayerManager.mInstance.mGameRoundTimeRest%60).ToString();
			break;
			
		case IntDataName.IntData_Blood:
			if(CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
			{
				sprite.spriteName = "blood_green";
			}
			else if(CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
			{
				sprite.spriteName = "blood_red";
			} 
			
			// The width grows linearly with blood and the other two axes stay fixed. For example,
			// a blood value of 100 gives an x scale of about 0.1088.
			transform.localScale = new Vector3((float)PlayerLogic.mInstance.blood*0.1088436f*0.0125f*0.8f,0.02857143f, 1);
			break;
			
		case IntDataName.IntData_CRBlood:
			// The three bar kinds refresh only on frames where frameCount mod 5 is 1. Each sets
			// the fill to the current value divided by CRPlayer.MAX_VALUE.
			if(Time.frameCount % 5 == 1)
		    sprite.fillAmount = CRPlayer.mInstance.getBlood() / CRPlayer.MAX_VALUE;
			break;
			
		case IntDataName.IntData_CRHealth:
			if(Time.frameCount % 5 == 1)
		    sprite.fillAmount = CRPlayer.mInstance.m_Hunger / CRPlayer.MAX_VALUE;
			break;
			
		case IntDataName.IntData_CRArmor:
			if(Time.frameCount % 5 == 1)
		    sprite.fillAmount =CRPlayer.mInstance.m_ArmorValue / CRPlayer.MAX_VALUE;
			break;
			
		default:
			break;
		}
		switch(longDataRefresh)
	    {
		case LongDataName.LongData_1:
			
			break;

		default:
			break;
		}
		switch(stringDataRefresh)
	    {
		case StringDataName.StringData_1:

			break;

		default:
			break;
		}
	}
}
