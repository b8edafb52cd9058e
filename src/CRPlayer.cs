/*
 * The cops-and-robbers local player, on the object "ExampleCharacter". It carries the props
 * (m_STProps, one slot per CRPropType 0-5, whose icon names are the weapon names) and the two
 * foods, and keeps blood, hunger, armour and the life state. Hunger falls while the round runs
 * and food raises it (the first food also restores full blood). Hits arrive as DamageToPlayerStrOnline
 * ("attackerId@damage"): armour takes them first, then blood; at 0 blood the player dies: its
 * weapons get PlayerDie, the controls give way to the spectator's, the die panel shows and the
 * camera watches a live player (ChangeObserverCamera). Props picked up
 * through the server arrive as PickUpOneProp("<CRPropType int>"). Every frame it writes its
 * state into the CRPlayerInfo beside it, which the multiplayer manager streams.
 */
using UnityEngine;
using System.Collections.Generic;

public class CRPlayer : MonoBehaviour {
	public const float MAX_VALUE = 100f;
	
	public static CRPlayer mInstance;
	
	public CRPlayerType m_Playertype = CRPlayerType.PlayerRobber;
	
	public CRSTProp[] m_STProps = new CRSTProp[6];
	public CRSTProp[] m_STPropFoods = new CRSTProp[2];
	//身上有的道具，给道具栏显示
	public List<CRSTProp> m_Propslist = new List<CRSTProp>();
	
	public float m_Hunger = MAX_VALUE;
	public float m_ArmorValue = 0;
	//每秒下降的饥饿值
	public float m_HungerFallRate = 0.2f;
	
	float m_Blood = MAX_VALUE;
	CRLifeState m_LifeState = CRLifeState.Live;
	
	//道具图标名与武器名一致，按 CRPropType 0-5 排列
	static readonly string[] PROP_ICON_NAMES = {"hand", "club", "sword", "bow", "ladder", "valve"};
	static readonly string[] FOOD_ICON_NAMES = {"food1", "food2"};
	//两种食物补充的饥饿值和血量: food 1 restores full blood (CRPropBox)
	static readonly float[] FOOD_HUNGER = {20f, 50f};
	static readonly float[] FOOD_BLOOD = {MAX_VALUE, 0f};
	
	CRPlayerInfo m_Info;
	CRWeaponManager m_WeaponManager;
	int m_ObserverIndex = 0;
	Transform m_ObserverTarget = null;
	
	void Awake () {
		mInstance = this;
		m_Info = GetComponent<CRPlayerInfo>();
		InitProp();
	}
	
	void Start () {
		m_WeaponManager = GetComponentInChildren<CRWeaponManager>();
	}
	
	void OnDestroy () {
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	public float getBlood()
	{
		return m_Blood;
	}
	
	public CRLifeState getLifeState()
	{
		return m_LifeState;
	}
	
	/// <summary>
	/// Empties the inventory: every prop slot and both foods back to 0, none selected; the held
	/// item follows, so the hand is held again.
	/// </summary>
	public void InitProp()
	{
		for(int i = 0; i < m_STProps.Length; i++)
		{
			m_STProps[i].proptype = (CRPropType)i;
			m_STProps[i].PropNum = 0;
			m_STProps[i].PropIconName = PROP_ICON_NAMES[i];
			m_STProps[i].PropSelected = false;
		}
		
		for(int i = 0; i < m_STPropFoods.Length; i++)
		{
			m_STPropFoods[i].proptype = CRPropType.PropFood1 + i;
			m_STPropFoods[i].PropNum = 0;
			m_STPropFoods[i].PropIconName = FOOD_ICON_NAMES[i];
			m_STPropFoods[i].PropSelected = false;
		}
		
		m_Propslist.Clear();
		
		CRWeaponPickUp pickUp = GetComponent<CRWeaponPickUp>();
		
		if(pickUp != null)
		{
			pickUp.DropAllWeapons();
		}
	}
	
	public void EatFood(CRPropType type)
	{
		int i = (int)type - (int)CRPropType.PropFood1;
		
		if(i < 0 || i >= m_STPropFoods.Length || m_STPropFoods[i].PropNum <= 0 || m_LifeState != CRLifeState.Live)
		{
			return;
		}
		
		m_STPropFoods[i].PropNum--;
		m_Hunger = Mathf.Min(MAX_VALUE, m_Hunger + FOOD_HUNGER[i]);
		m_Blood = Mathf.Min(MAX_VALUE, m_Blood + FOOD_BLOOD[i]);
	}
	
	//服务器确认拾取后发来的道具 "<CRPropType int>"
	void PickUpOneProp(string param)
	{
		int type = int.Parse(param);
		
		if(type >= 0 && type < m_STProps.Length)
		{
			m_STProps[type].PropNum++;
		}
		else if(type >= (int)CRPropType.PropFood1 && type < (int)CRPropType.PropFood1 + m_STPropFoods.Length)
		{
			m_STPropFoods[type - (int)CRPropType.PropFood1].PropNum++;
		}
		else if(type == (int)CRPropType.PropArmorLv1)
		{
			m_ArmorValue = MAX_VALUE;
		}
	}
	
	//受到攻击 "attackerId@damage"，先扣护甲再扣血
	void DamageToPlayerStrOnline(string param)
	{
		if(m_LifeState != CRLifeState.Live)
		{
			return;
		}
		
		float damage = float.Parse(param.Split('@')[1]);
		float absorbed = Mathf.Min(m_ArmorValue, damage);
		
		m_ArmorValue -= absorbed;
		m_Blood -= damage - absorbed;
		
		if(m_Blood <= 0)
		{
			m_Blood = 0;
			m_LifeState = CRLifeState.Died;
			
			if(m_Info != null)
			{
				m_Info.mDeadNum++;
			}
			
			BroadcastMessage("PlayerDie", SendMessageOptions.DontRequireReceiver);
			
			if(UICRSceneDirector.mInstance != null)
			{
				UICRSceneDirector.mInstance.SetControlPanelActive(false);
			}
			
			if(UIMenuDirectorExt.mInstance != null)
			{
				UIMenuDirectorExt.mInstance.CRGameOverEvent(2);
			}
			
			ChangeObserverCamera();
		}
	}
	
	public void ChangeObserverIndexAndCamera(int index)
	{
		m_ObserverIndex = index;
		ChangeObserverCamera();
	}
	
	/// <summary>
	/// While dead, the main camera follows the live player chosen by the observer index.
	/// </summary>
	public void ChangeObserverCamera()
	{
		m_ObserverTarget = null;
		
		if(m_LifeState != CRLifeState.Died || CRMultiplayerManager.mInstance == null)
		{
			return;
		}
		
		List<GameObject> live = CRMultiplayerManager.mInstance.GetTmpPlayerInfoGameObjectList();
		
		if(live.Count > 0)
		{
			m_ObserverTarget = live[System.Math.Abs(m_ObserverIndex) % live.Count].transform;
		}
	}
	
	void Update () {
		if(m_LifeState == CRLifeState.Live && CRGame.mInstance != null && CRGame.mInstance.m_Gamestate == CRGameState.InGame)
		{
			m_Hunger = Mathf.Max(0, m_Hunger - m_HungerFallRate * Time.deltaTime);
		}
		
		if(m_Info == null)
		{
			return;
		}
		
		m_Info.mHp = (int)m_Blood;
		m_Info.mStatus = m_LifeState == CRLifeState.Live ? CRSurvivalStatus.Alive : CRSurvivalStatus.Dead;
		m_Info.mPosition = transform.position;
		m_Info.mBodyRotation = transform.rotation;
		
		if(CRJoyStickController.mInstance != null)
		{
			CRActionStatus action;
			m_Info.mActionStatus = System.Enum.TryParse<CRActionStatus>(CRJoyStickController.mInstance.actionState.ToString(), true, out action) ? action : CRActionStatus.Idle;
		}
		
		if(m_WeaponManager != null && m_WeaponManager.SelectedWeapon != null)
		{
			int w = System.Array.IndexOf(PROP_ICON_NAMES, m_WeaponManager.SelectedWeapon.weaponName);
			m_Info.mWeaponType = (CRHandheldStatus)(w < 0 ? 0 : w);
		}
	}
	
	void LateUpdate () {
		// Rebuilt after the weapon manager has marked the selected prop this frame.
		m_Propslist.Clear();
		
		for(int i = 1; i < m_STProps.Length; i++)
		{
			if(m_STProps[i].PropNum > 0)
			{
				m_Propslist.Add(m_STProps[i]);
			}
		}
		
		if(m_LifeState == CRLifeState.Died && m_ObserverTarget != null)
		{
			GameObject cam = GameObject.FindWithTag("MainCamera");
			
			if(cam != null)
			{
				cam.transform.position = m_ObserverTarget.position - m_ObserverTarget.forward * 4 + Vector3.up * 2;
				cam.transform.LookAt(m_ObserverTarget);
			}
		}
	}
}
