/*
 * Drives the on-screen body of another networked player from a PlayerInfo snapshot. Each frame,
 * Update copies weapon, rotations, status and position from pInfo onto the transforms. It then
 * plays walk, knife, death and revival animations by comparing the status with the previous
 * frame's, and sends firing and weapon choice on by SendMessage. mOldStatus is written only at the
 * end of Update, so every transition check compares against the previous frame. pInfo starts as a
 * blank PlayerInfo from Awake and is replaced through SetMyInfo.
 */
using UnityEngine;

public class NetPlayerController : MonoBehaviour {

	public Transform bodyTransform;
	public Transform gunTransform;
	public Quaternion baseRotation;
	public Transform AnimationObject;
	public Transform handAnimationObject;
	public PlayerInfo pInfo;
	
	public WeaponType mOldWeapon = WeaponType.Deagle; 
	public WeaponType mCurWeapon = WeaponType.Deagle;
	public PlayerStatus mOldStatus = PlayerStatus.idle;
	public PlayerStatus mCurStatus = PlayerStatus.idle;
	
	GameObject goIsOnfireOnline;
	public Transform synFirePoint;
	public GameObject myWeaponManager = null;
	public Quaternion handDefaultRotation;
	
	public void SetBodyRotation(Quaternion rotate)
	{
		// Turns the root about y by the gap between the body's yaw and the target yaw less 90
		// degrees, keeping x and z. Example: root 10, body 30, target 200 gives 10 - 30 + 200 - 90
		// = 90.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y-bodyTransform.eulerAngles.y+rotate.eulerAngles.y-90, transform.eulerAngles.z);
	}
	
	public void SetPosition(Vector3 pos)
	{
		// Where multiplayerMode is not a defined MultiMode value the body snaps to the target;
		// otherwise the move is smoothed.
		if (!System.Enum.IsDefined(typeof(MultiMode), CNRMultiplayerManager.mInstance.multiplayerMode))
		{
			if (mCurStatus == PlayerStatus.dead)
			{
				//死亡状态不作位置变换
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			}
			else
			{
				// The root is shifted by the body's offset so that bodyTransform, not the root,
				// lands on pos, raised by 0.233 on y.
				transform.position = new Vector3(transform.position.x - bodyTransform.position.x + pos.x, 
				                                 transform.position.y - bodyTransform.position.y + pos.y + 0.233f,
				                                 transform.position.z - bodyTransform.position.z + pos.z);
			}
		}
		else
		{
			if (mCurStatus == PlayerStatus.dead)
			{
				//死亡状态不作位置变换
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			}
			else
			{
				//重生
				if (mOldStatus == PlayerStatus.dead && mCurStatus != PlayerStatus.dead)
				{
					transform.position = new Vector3(transform.position.x - bodyTransform.position.x + pos.x, 
				                                     transform.position.y - bodyTransform.position.y + pos.y + 0.233f,
				                                     transform.position.z - bodyTransform.position.z + pos.z);
				}
				else
				{
					Vector3 newPos = new Vector3(transform.position.x - bodyTransform.position.x + pos.x, 
				                             transform.position.y - bodyTransform.position.y + pos.y + 0.233f,
				                             transform.position.z - bodyTransform.position.z + pos.z);
					// Each frame closes a deltaTime*8 share of the gap. Example: at 60 fps that is
					// about 0.13, so roughly 13 percent of the distance per frame.
					transform.position = Vector3.Lerp(transform.position, newPos, Time.deltaTime * 8);
				}
			}
		}
	}
	
	public void SetGunRotation(Quaternion rotate)
	{
		// Only pitch is copied, negated; the gun's yaw and roll stay as they are.
		gunTransform.eulerAngles = new Vector3(-rotate.eulerAngles.x, gunTransform.eulerAngles.y, gunTransform.eulerAngles.z);
	}
	public void SetWeaponType(WeaponType wType)
	{
		mCurWeapon = wType;
	}
	
	public void SetPlayerStatus(PlayerStatus status)
	{
		mCurStatus = status;
	}
	
	public void SetMyInfo(PlayerInfo pI)
	{
		pInfo = pI;
	}
	
	public void UpdateMySelf ()
	{
		SetWeaponType(pInfo.mWeaponType);
		
		//死亡状态不用更新角度
		if (mCurStatus != PlayerStatus.dead)
		{
			SetGunRotation(pInfo.mGunRotation);
			SetBodyRotation(pInfo.mBodyRotation);
		}
		// Status must be set before SetPosition, which reads it to detect the revival frame.
		SetPlayerStatus(pInfo.mStatus);
		SetPosition(pInfo.mPosition);
		
	}
	
	public void OnDamaged (int damage)
	{
		//同步一个伤害通知
		string[] mPeers_p = new string [1];
		mPeers_p [0] = pInfo.mId; 
		// The report goes only to the peer with this player's id. The payload is the local
		// player's id and the damage joined by '@', for example id@25.
		CNRMultiplayerManager.mInstance.sendMessageToPeersAdapt(mPeers_p, "ExampleCharacter", "PlayerDamageStrOnline", CNRMultiplayerManager.mInstance.myPlayerInfo.mId + '@' + damage.ToString(), false);
	}
	
	void Awake()
	{
		//缓存默认旋转
		handDefaultRotation = handAnimationObject.parent.parent.transform.localRotation;
		goIsOnfireOnline = GameObject.Find ("IsFireOnline");
		// GameObject.Find searches the whole scene by name.
		goIsOnfireOnline.renderer.enabled = false;
		// A blank PlayerInfo keeps pInfo non-null until SetMyInfo supplies the real one.
		pInfo = new PlayerInfo();
		
		if (myWeaponManager == null)
		{
			myWeaponManager = transform.Find("WeaponManager").gameObject;
			myWeaponManager.SendMessage("SetMyTag", pInfo.mId, SendMessageOptions.DontRequireReceiver);
			// Gun levels go as one '_'-joined string in the order MP5KA4, STW25, Deagle, M87T, for
			// example 1_1_1_1 for a new PlayerInfo.
			myWeaponManager.SendMessage("SetGunLv", pInfo.mGunLv_MP5KA4.ToString() + '_' + pInfo.mGunLv_STW25.ToString() + '_' + pInfo.mGunLv_Deagle.ToString() + '_' + pInfo.mGunLv_M87T.ToString(), SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// Use this for initialization
	void Start () {
		baseRotation = gunTransform.rotation;
		
		//同step1，重复调用容错
		myWeaponManager.SendMessage("SetMyTag", pInfo.mId, SendMessageOptions.DontRequireReceiver);
		myWeaponManager.SendMessage("SetGunLv", pInfo.mGunLv_MP5KA4.ToString() + '_' + pInfo.mGunLv_STW25.ToString() + '_' 
		+ pInfo.mGunLv_Deagle.ToString() + '_' + pInfo.mGunLv_M87T.ToString(), SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () {
		UpdateMySelf();
		
		// The tag is resent every 16 frames, so an id brought in later by SetMyInfo reaches the
		// weapon manager within 16 frames.
		if (Time.frameCount%16 == 0)
		{
			myWeaponManager.SendMessage("SetMyTag", pInfo.mId, SendMessageOptions.DontRequireReceiver);
		}
		
		// Walking, firing and knife use all play the same walkway body animation.
		if (mCurStatus == PlayerStatus.walk || mCurStatus == PlayerStatus.fire || mCurStatus == PlayerStatus.knifeFire)
		{
			AnimationObject.animation.Play("walkway");
		}
		if (mCurStatus == PlayerStatus.knifeFire)
		{
			handAnimationObject.animation.Play("Fire_dao_1");
		}
		
		//变成死亡状态后触发动作
		if (mOldStatus != PlayerStatus.dead && mCurStatus == PlayerStatus.dead)
		{
			//这部分必须终止其他动作
			AnimationObject.animation.Stop();
			handAnimationObject.animation.Stop();
			
			AnimationObject.animation.Play("dead");
			
			//handRotation fixed
			handAnimationObject.parent.parent.transform.rotation = handDefaultRotation * transform.rotation;
			
			handAnimationObject.animation.Play("dead");
			audio.Play();
		}
		else if (mOldStatus == PlayerStatus.dead && mCurStatus != PlayerStatus.dead)
		{
			AnimationObject.animation.Stop();
			handAnimationObject.animation.Stop();
			AnimationObject.animation.Play("pushuphand");
			handAnimationObject.animation.Play("deadtoalive");
		}
		
		// Broadcasts FireOnline to this object and all its children on every frame the snapshot
		// says fire.
		if (pInfo.mStatus == PlayerStatus.fire)
		{
			onFire();
		}
		// The weapon is sent every frame, changed or not.
		switchWeapon(mCurWeapon);
		mOldWeapon = mCurWeapon;
		
		SynLocalFirePointPos();
		
		// Must stay last so every check above compares this frame with the previous one.
		mOldStatus = mCurStatus;
	}
	
	void switchWeapon(WeaponType mWeaponTag)
    {
    
    	// Indices sent: Deagle 0, M67 1, STW_25 2, M87T 3, MP5KA4 4, RPG 5, BallisticKnife 6, AWP
    	// 7; any other value sends 0, the same as Deagle.
    	int weapontype = 0;
        switch (mWeaponTag) 
        {
            case WeaponType.Deagle:
                weapontype = 0;
                break;

            case WeaponType.M67:
                weapontype = 1;
                break;
            
            case WeaponType.M87T:
                weapontype = 3;
                break;
                
            case WeaponType.MP5KA4:
                weapontype = 4;
                break;
                
            case WeaponType.RPG:
                weapontype = 5;
                break;

            case WeaponType.STW_25:
                weapontype = 2;
                break;
                
                 
            case WeaponType.BallisticKnife:
                weapontype = 6;
                break;
                 
            case WeaponType.AWP:
                weapontype = 7;
                break;
                
            default:
                weapontype = 0;
                break;
        }
        
        myWeaponManager.SendMessage("SwitchWeaponOnline", weapontype, SendMessageOptions.DontRequireReceiver);
    }
	
	void onFire()
    {
        gameObject.BroadcastMessage("FireOnline", SendMessageOptions.DontRequireReceiver);
    }
    
    void SynLocalFirePointPos()
    {
    	// Moves the fire point straight to the reported position, with no smoothing.
    	synFirePoint.position = pInfo.mFirePointPos;
    }
}
