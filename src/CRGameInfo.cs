/*
 * Tracks the scene's valves, ladders, prop boxes, doors and spawned props, and converts all of
 * their state to and from one delimited string. Awake registers the singleton and collects
 * components from named scene objects, making static valves visible and dynamic valves hidden.
 * Start then swaps in the Christmas club, sword and bow prefabs when that theme is current.
 * ParseGameInfoToString writes seven '@'-separated sections in a fixed order, and
 * ParseStringToGameInfo reads them back by position, so both ends need the same scene lists in the
 * same order. Props are matched by m_DynamicIndex: local ones missing from the string are
 * destroyed, known ones are moved, and unknown ones are spawned.
 */
using UnityEngine;
using System.Collections.Generic; 

public class CRGameInfo : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so it holds whichever instance woke last.
	/// </summary>
	public static CRGameInfo mInstance = null;

	/// <summary>
	/// Spawned props, serialized into the props section and rebuilt by ParseStringToGameInfo;
	/// CreateAPropObj does not add to this list.
	/// </summary>
	public List<CRProp> props = new List<CRProp>();

	public List<CRValve> staticValves;
	public List<CRValve> dynamicValves;
	public List<CRLadder> dynamicLadders;
	public List<CRPropBox> probBoxs;
	public List<CRDoor> doors;

	/// <summary>
	/// Written as the last section of the string and overwritten from it on parse; nothing in this
	/// class increments it.
	/// </summary>
	public int PropDynamicIndexCount = 0;

	public GameObject goPropClub;
	public GameObject goPropSword ;         
	public GameObject goPropBow;            
	public GameObject goPropLadder ;        
	public GameObject goPropValve ;         
	public GameObject goPropFood1 ;   
	public GameObject goPropFood2 ;         
	public GameObject goPropArmorLv1 ;      

	/// <summary>
	/// Init copies these over the regular club, sword and bow prefabs when the Christmas theme is
	/// current.
	/// </summary>
	public GameObject goChritmasPropClub;
	public GameObject goChritmasPropSword;
	public GameObject goChritmasPropBow;
	
	/// <summary>
	/// Called from Start, so spawns made before Start use the regular prefabs.
	/// </summary>
	void Init()
	{
		if(GrowthManagerKit.GetCurTheme() ==  CRThemeType.ThemeChristmas)
		{
			goPropClub = goChritmasPropClub;
			goPropSword = goChritmasPropSword;
			goPropBow = goChritmasPropBow;
		}
	}

	/// <summary>
	/// Instantiates the prefab for the given type at pos with identity rotation and returns its
	/// CRProp. The caller must add the result to props for it to be serialized.
	/// </summary>
	public CRProp CreateAPropObj(CRPropType type, Vector3 pos)
	{
		GameObject newProp = null;

		switch (type) 
		{
		case CRPropType.PropClub:
			newProp = Instantiate(goPropClub , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropSword:
			newProp = Instantiate(goPropSword , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropBow:
			newProp = Instantiate(goPropBow , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropLadder:
			newProp = Instantiate(goPropLadder , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropValve:
			newProp = Instantiate(goPropValve , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropFood1:
			newProp = Instantiate(goPropFood1 , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropFood2:
			newProp = Instantiate(goPropFood2 , pos , Quaternion.identity) as GameObject;
			break;
		case CRPropType.PropArmorLv1:
			newProp = Instantiate(goPropArmorLv1 , pos , Quaternion.identity) as GameObject;
			break;
		default:
			break;
		}

		return newProp.GetComponent<CRProp> ();
	}

	public int BoolToInt(bool b)
	{
		if (b)
			return 1;
		else
			return 0;
	}

	/// <summary>
	/// Only exactly 1 maps to true; any other value, such as 2 or -1, gives false.
	/// </summary>
	public bool IntToBool(int i)
	{
		if (i == 1)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// Each list keeps GetComponentsInChildren order, and that order fixes each object's slot in
	/// the serialized string.
	/// </summary>
	void Awake () 
	{
		mInstance = this;

		// Valves under the house start visible; those under ValveStaticBox start hidden.
		staticValves = new List<CRValve>(GameObject.Find ("Skookum-house1").GetComponentsInChildren<CRValve>());
		foreach (CRValve aValve in staticValves) 
		{
			aValve.isVisible = true;
		}

		dynamicValves = new List<CRValve>(GameObject.Find ("ValveStaticBox").GetComponentsInChildren<CRValve>());
		foreach (CRValve dValve in dynamicValves) 
		{
			dValve.isVisible = false;
		}

		probBoxs = new List<CRPropBox>(GameObject.Find ("PropBoxs").GetComponentsInChildren<CRPropBox>());

		dynamicLadders = new List<CRLadder>(GameObject.Find ("LadderStaticBox").GetComponentsInChildren<CRLadder>());

		doors = new List<CRDoor>(GameObject.Find("Skookum-house1/doors").GetComponentsInChildren<CRDoor>());
	}

	/// <summary>
	/// Section layout is "static@dynamic@ladders@boxes@doors@props@count". Valve entries are
	/// "state&amp;visible" joined by '_', so two valves give a section like "0&amp;1_1&amp;0".
	/// </summary>
	public string ParseGameInfoToString()
	{
		string str = string.Empty;

		string strValves = string.Empty;
		string dyValves = string.Empty;
		string laddersState = string.Empty;
		string probBoxsState = string.Empty;
		string doorsState = string.Empty;
		string propsInfo = string.Empty;
		string propsDynamicInt = string.Empty;

		// i counts entries so that '_' goes between entries but not after the last one; an empty
		// list yields an empty section.
		int i = 0;
		foreach (CRValve va in staticValves) 
		{
			i++;
			strValves += (int)(va.m_Doorvalvestate);
			strValves += '&';
			strValves += BoolToInt(va.isVisible);
			if(i < staticValves.Count)
			{
				strValves += '_';
			}
		}

		i = 0;
		foreach (CRValve va in dynamicValves) 
		{
			i++;
			dyValves += (int)(va.m_Doorvalvestate);
			dyValves += '&';
			dyValves += BoolToInt(va.isVisible);
			if(i < dynamicValves.Count)
			{
				dyValves += '_';
			}
		}

		i = 0;
		foreach (CRLadder la in dynamicLadders) 
		{
			i++;
			laddersState += BoolToInt(la.isVisible);
			if(i < dynamicLadders.Count)
			{
				laddersState += '_';
			}
		}

		i = 0;
		foreach (CRPropBox pb in probBoxs) 
		{
			i++;
			probBoxsState += (int)(pb.PropBoxLifeState);
			if(i < probBoxs.Count)
			{
				probBoxsState += '_';
			}
		}

		i = 0;
		foreach (CRDoor doo in doors) 
		{
			i++;
			doorsState += (int)(doo.m_Doorstate);
			if(i < doors.Count)
			{
				doorsState += '_';
			}
		}

		// Each prop is written as "index&position&type&rotation", with the position and rotation
		// in Unity's parenthesized, comma-separated F6 form, e.g. "(1.000000, 0.500000,
		// 2.000000)".
		for (int j = 0; j < props.Count; j++) 
		{
			propsInfo += props[j].m_DynamicIndex.ToString();
			propsInfo += '&';
			propsInfo += props[j].transform.position.ToString("F6");
			propsInfo += '&';
			propsInfo += ((int)(props[j].m_Proptype)).ToString();
			propsInfo += '&';
			propsInfo += props[j].transform.rotation.ToString("F6");
			if(j < (props.Count - 1))
			{
				propsInfo += '_';
			}
		}

		propsDynamicInt = PropDynamicIndexCount.ToString ();

		// All seven sections are always present, even when empty, so the parser can index 0 to 6.
		str = strValves + '@' 
			+ dyValves + '@'
				+ laddersState + '@'
				+ probBoxsState + '@'
				+ doorsState + '@'
				+ propsInfo + '@'
				+ propsDynamicInt;
		return str;
	}

	/// <summary>
	/// Reads each section by position into the current lists. A section with fewer entries than its
	/// list makes the indexing throw, and any text that is not a number makes int.Parse throw.
	/// </summary>
	public void ParseStringToGameInfo(string str)
	{
		string[] gameInfoStrArray = str.Split('@');
		
		string[] staticValvesInfos = gameInfoStrArray[0].Split('_');
		string[] dynamicValvesInfos = gameInfoStrArray[1].Split('_');
		string[] dynamicLadderss = gameInfoStrArray[2].Split('_');
		string[] probBoxsState = gameInfoStrArray[3].Split('_');
		string[] doors = gameInfoStrArray[4].Split('_');
		// Only the props section drops empty entries: with no props it is an empty string, which a
		// plain Split would turn into one empty entry that int.Parse cannot read. The other
		// sections are indexed only as far as their list length.
		string[] propsInfos = gameInfoStrArray[5].Split(new char[] { '_' }, System.StringSplitOptions.RemoveEmptyEntries);
		string propsDynamicInt = gameInfoStrArray[6]; 

		int i = 0;
		string[] infos;
		foreach (CRValve va in staticValves) 
		{
			infos = staticValvesInfos[i].Split('&');
			va.m_Doorvalvestate = (CRDoorValveState)(int.Parse (infos [0]));
			va.isVisible = IntToBool(int.Parse (infos [1]));

			i++;
		}

		i = 0;
		foreach (CRValve va in dynamicValves) 
		{
			infos = dynamicValvesInfos[i].Split('&');
			va.m_Doorvalvestate = (CRDoorValveState)(int.Parse (infos [0]));
			va.isVisible = IntToBool(int.Parse (infos [1]));
			
			i++;
		}

		i = 0;
		foreach (CRLadder la in dynamicLadders) 
		{
			la.isVisible = IntToBool(int.Parse (dynamicLadderss[i]));

			i++;
		}

		i = 0;
		foreach (CRPropBox pb in probBoxs) 
		{
			pb.PropBoxLifeState = (CRLifeState)(int.Parse (probBoxsState[i]));
			
			i++;
		}

		i = 0;
		foreach (CRDoor doo in this.doors) 
		{
			doo.m_Doorstate = (CRDoorState)(int.Parse (doors[i]));
			
			i++;
		}
		
		// First pass: record the positions of local props whose m_DynamicIndex appears in no
		// entry.
		List<int> needDestroy = new List<int>();
		for (int j = 0; j < props.Count; j++) 
		{
			bool isMissing = true;
			
			for (int k = 0; k < propsInfos.Length; k++) 
			{
				infos = propsInfos[k].Split('&');
				if(int.Parse(infos[0]) == props[j].m_DynamicIndex)
				{
					isMissing = false;
					break;
				}
			}
			if(isMissing)
			{
				needDestroy.Add(j);
			}
		}
		
		// Removes from the highest position down so the stored positions stay valid; removing 1
		// before 3 would shift the prop at 3 down to 2.
		for (int n = needDestroy.Count - 1; n >= 0; n--)
		{
			int index = needDestroy[n];
			try
			{
				GameObject go = props[index].gameObject;
				props.Remove(props[index]);
				Destroy(go);	
			}catch (System.Exception) 
			{
				Debug.Log("<<<< Exception at destory prop!");
			}
		}
		needDestroy.Clear();
		
		// Second pass: each entry either updates the local prop with the same index or spawns a
		// new one.
		for (int j = 0; j < propsInfos.Length; j++) 
		{
			infos = propsInfos[j].Split('&');
			bool isHasIt = false;
			for (int k = 0; k < props.Count; k++) 
			{	
				if(int.Parse(infos[0]) == props[k].m_DynamicIndex)
				{
					isHasIt = true;
					// Strips the parentheses and splits on commas, so "(0.0, 0.7, 0.0, 0.7)"
					// becomes four strings read as x, y, z, w.
					string[] rot = infos[3].Split('(')[1].Split(')')[0].Split(',');
					props[k].transform.rotation = new Quaternion(float.Parse(rot[0]),float.Parse(rot[1]),float.Parse(rot[2]),float.Parse(rot[3]));
					string[] pos = infos[1].Split('(')[1].Split(')')[0].Split(',');
					props[k].transform.position = new Vector3(float.Parse(pos[0]),float.Parse(pos[1]),float.Parse(pos[2]));
					
					break;
				}
			}
			if(!isHasIt)
			{
				// A new prop is placed at the parsed position, then given its rotation and index
				// so that later parses can match it.
				CRPropType type = (CRPropType)(int.Parse(infos[2]));
				string[] pos = infos[1].Split('(')[1].Split(')')[0].Split(',');
				Vector3 posV3 = new Vector3(float.Parse(pos[0]),float.Parse(pos[1]),float.Parse(pos[2]));
				
				GameObject newProp = null;
				switch (type) 
				{
				case CRPropType.PropClub:
					newProp = Instantiate(goPropClub , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropSword:
					newProp = Instantiate(goPropSword , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropBow:
					newProp = Instantiate(goPropBow , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropLadder:
					newProp = Instantiate(goPropLadder , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropValve:
					newProp = Instantiate(goPropValve , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropFood1:
					newProp = Instantiate(goPropFood1 , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropFood2:
					newProp = Instantiate(goPropFood2 , posV3 , Quaternion.identity) as GameObject;
					break;
				case CRPropType.PropArmorLv1:
					newProp = Instantiate(goPropArmorLv1 , posV3 , Quaternion.identity) as GameObject;
					break;
				default:
					break;
				}

				// A type with no prefab case leaves newProp null, and that entry is skipped.
				if(newProp != null)
				{
					string[] rot = infos[3].Split('(')[1].Split(')')[0].Split(',');
					newProp.transform.rotation = new Quaternion(float.Parse(rot[0]),float.Parse(rot[1]),float.Parse(rot[2]),float.Parse(rot[3]));
					CRProp newPropScript = newProp.GetComponent<CRProp>();
					newPropScript.m_DynamicIndex = int.Parse(infos[0]);
					
					props.Add(newPropScript);
				}
			}
		}

		// Restored last, after all props are rebuilt.
		PropDynamicIndexCount = int.Parse (propsDynamicInt);
	}

	void Start () 
	{
		Init();
	}
	
	void Update () 
	{
	}
}
