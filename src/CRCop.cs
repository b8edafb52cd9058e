/*
 * Mirrors a cop character from the CRPlayerInfo component on the same object. Awake caches the
 * animation and weapon-select components and the death sound. Each frame while the life state is
 * Live, Update copies health, held item, position, rotation and action state from CRPlayerInfo
 * into those components. When the info reports Dead, the life state becomes Died and the death
 * sound plays. Update then stops reading, so the sound plays once and the character keeps its last
 * pose and place.
 */
using UnityEngine;

public class CRCop : MonoBehaviour {
	AudioSource audioEnemyDie;

	/// <summary>
	/// Copy of PlayerInfo.mHp, refreshed on each live frame; it holds 100 from Init until the first
	/// read.
	/// </summary>
	private int m_Blood;
	/// <summary>
	/// Gate for Update: only Live keeps reading PlayerInfo, and nothing in this class sets it back
	/// once it is Died.
	/// </summary>
	private CRLifeState m_Lifestate;
	/// <summary>
	/// Fetched again on every read rather than cached in Init, so it is null until the first
	/// Update.
	/// </summary>
	private CRPlayerInfo PlayerInfo;
	private CRMillorPlayerAnimationControl m_MillorPlayerAnimationCtrl;
	private CRMillorPlayerWeaponSelect m_MillorPlayerWeaponSelect;
	
	private int getCopBlood()
	{
		return m_Blood;
	}
	/// <summary>
	/// Maps the info's action status one to one onto the animation controller's state; a status not
	/// listed leaves the previous state in place. It reads PlayerInfo, so it only works after
	/// readFromPlayerInfo has fetched it.
	/// </summary>
	private void setActionStatus()
	{
		switch (PlayerInfo.mActionStatus)
		{
		case CRActionStatus.Idle:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.idle;
			break;
		case CRActionStatus.Walk:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.walk;
			break;
		case CRActionStatus.IdleAttack:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.idleattack;
			break;
		case CRActionStatus.WalkAttack:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.walkattack;
			break;
		case CRActionStatus.Jump:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.jump;
			break;
		case CRActionStatus.Onladder:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.onladder;
			break;
		case CRActionStatus.SitDown:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.sitDown;
			break;
		case CRActionStatus.Crouch:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.crouch;
			break;
		case CRActionStatus.PushUp:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.pushup;
			break;
		case CRActionStatus.Dance:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.dance;
			break;
		case CRActionStatus.Happy:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.happy;
			break;
		case CRActionStatus.Hug:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.hug;
			break;
		case CRActionStatus.SitDownComplete:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.sitDownComplete;
			break;
		case CRActionStatus.CrouchComplete:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.crouchComplete;
			break;
		case CRActionStatus.HugComplete:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.hugComplete;
			break;
		case CRActionStatus.PushupComplete:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.pushupComplete;
			break;
		case CRActionStatus.IdleAttackComplete:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.idleattackComplete;
			break;
		case CRActionStatus.WalkAttackComplete:
			m_MillorPlayerAnimationCtrl.actionState = playerActionState.walkattackComplete;
			break;
		}
	}
	/// <summary>
	/// Each handheld status becomes a lowercase name string on the weapon selector; any other value
	/// keeps the last name.
	/// </summary>
	private void setWeaponType()
	{
		switch (PlayerInfo.mWeaponType)
		{
		case CRHandheldStatus.Hand:
			m_MillorPlayerWeaponSelect.weaponSelectName = "hand";
			break;
		case CRHandheldStatus.Sword:
			m_MillorPlayerWeaponSelect.weaponSelectName = "sword";
			break;
		case CRHandheldStatus.Bow:
			m_MillorPlayerWeaponSelect.weaponSelectName = "bow";
			break;
		case CRHandheldStatus.Club:
			m_MillorPlayerWeaponSelect.weaponSelectName = "club";
			break;
		case CRHandheldStatus.Ladder:
			m_MillorPlayerWeaponSelect.weaponSelectName = "ladder";
			break;
		case CRHandheldStatus.Valve:
			m_MillorPlayerWeaponSelect.weaponSelectName = "valve";
			break;
		}
	}
	private void Awake()
	{
		Init();
	}
	private void Init()
	{
		m_Blood = 100;
		m_Lifestate = CRLifeState.Live;
		m_MillorPlayerAnimationCtrl =GetComponent<CRMillorPlayerAnimationControl>();
		m_MillorPlayerWeaponSelect =GetComponent<CRMillorPlayerWeaponSelect>();
	    // Needs a child at Audio/EnemyDieAudio; if it is absent, Find returns null and the chained
	    // GetComponent throws during Awake.
	    audioEnemyDie=transform.Find("Audio/EnemyDieAudio").GetComponent<AudioSource>();
	}
	void Start () {
		
	}

	void Update () {
		
		if(m_Lifestate == CRLifeState.Live){
				readFromPlayerInfo();
			}
		
    }
	private void readFromPlayerInfo()
	{
		PlayerInfo = (CRPlayerInfo)GetComponent("CRPlayerInfo");
		m_Blood = PlayerInfo.mHp;
		setWeaponType();
		if(PlayerInfo.mStatus.Equals(CRSurvivalStatus.Alive)){
			
		
		m_Lifestate = CRLifeState.Live;
		}
		else if(PlayerInfo.mStatus.Equals(CRSurvivalStatus.Dead))
		{
			// The rest of this call still runs, so the final position and animation are applied
			// once more before updates stop.
			m_Lifestate = CRLifeState.Died;
			audioEnemyDie.Play();
		}
		// Eases toward the synced position with t = deltaTime × 8; at 60 fps about 0.133 of the
		// remaining gap is closed per frame. Rotation is copied directly.
		transform.position = Vector3.Lerp(transform.position, PlayerInfo.mPosition, Time.deltaTime * 8);
		transform.rotation = PlayerInfo.mBodyRotation;
		setActionStatus();
		
	}

}
