/*
 * Handles the local player's attacks with six hand-held items: sword, bow, club, hand, ladder and
 * valve. Start runs the setup for the chosen WeaponType. LateUpdate reads the shared CRInput fire
 * flag, calls the matching attack and then clears the flag. Each melee attack waits out its
 * fireRate since lastShot, plays a sound and an animation, and casts a ray from the screen centre
 * along the Direction object. The bow instead paces shots by reloadTime and ammo and also launches
 * a short-lived arrow. Hits become damage by target tag and the local player's role, and that
 * damage is sent to the struck peer through CRMultiplayerManager; hits on layer 18 raise a
 * prop-box event.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class CRWeaponScript : MonoBehaviour
{

    public string weaponName = string.Empty;
	public bool aimed = false;
	public bool fire = false;
	public bool canAim = false;
	public bool isReload = false;
	public bool noBullets = false;
	public bool Recoil = false;
	public bool canFire = false;
    public bool singleFire = false;

    /// <summary>
    /// Starts at -10 so the first attack passes every cooldown check at once: at Time.time 0, 0
    /// &gt; 0.5 + (-10).
    /// </summary>
    private float lastShot = -10.0f;

    private GameObject player;
    private CharacterController controller;
    private Camera cam;
    private GameObject mainCamera;
    private RaycastHit hit;
    private float defaultBobbingAmount;

    private GameObject managerObject;
    
    public weaponType WeaponType = weaponType.SWORD;
    /// <summary>
    /// Chooses which setup method Start calls and which attack method LateUpdate calls; the field
    /// defaults to SWORD.
    /// </summary>
    public enum weaponType
    {
        SWORD,
        BOW,
        CLUB,
        HAND,
        LADDER,
        VALVE
    }

    /// <summary>
    /// Set by PlayerDie and cleared by PlayerRebirth; LateUpdate ignores fire input while it is
    /// true.
    /// </summary>
    bool playerDieFlag = false;

    

    /// <summary>
    /// Per-weapon tuning; melee attacks read only fireRate, the seconds between swings, and damage,
    /// the base hit value.
    /// </summary>
    private Sword sword = new Sword();

    public class Sword
    {
        public Transform bullet;
        public AudioClip fireSound;
        public float delayTime = 0.0f;
        public float fireRate = 0.5f;
        public float damage = 24f;
        
    }

    /// <summary>
    /// Bow tuning: reloadTime paces shots in bowFIre, ammoCount is shown on the label and drawn
    /// down per shot, initialSpeed drives the arrow, and shotDelay chooses whether bowOneShot
    /// reloads before or after the shot.
    /// </summary>
    private Bow bow = new Bow();
    public class Bow
    {        
        public AudioClip fireSound;
        public AudioClip reloadSound;
        public float shotDelay = 0.0f;
        public float initialSpeed = 20.0f;
        public float waitBeforeReload = 0.5f;
        public float reloadTime = 0.5f;
        public int ammoCount = 100;//bullet Count
        public float damage = 40f;
    }

    private Club club = new Club();
    public class Club
    {
        public Transform bullet;
        public AudioClip fireSound;
        public float delayTime = 0.0f;
        public float fireRate = 0.5f;
        public float damage = 30f;

    }

    private Hand hand = new Hand();
    public class Hand
    {
        public Transform bullet;
        public AudioClip fireSound;
        public float delayTime = 0.0f;
        public float fireRate = 0.4f;
        public float damage = 10f;

    }

    private Ladder ladder = new Ladder();
    public class Ladder
    {
        public Transform bullet;
        public AudioClip fireSound;
        public float delayTime = 0.0f;
        public float fireRate = 0.6f;
        public float damage = 18f;

    }

    private Valve valve = new Valve();
    public class Valve
    {
        public Transform bullet;
        public AudioClip fireSound;
        public float delayTime = 0.0f;
        public float fireRate = 0.5f;
        public float damage = 24f;

    }

    //attack damage rate for different roles
    private float copToRobberDamageRate = 1.0f;
    private float robberToRobberDamageRate = 0.5f;
    /// <summary>
    /// A robber hitting a cop keeps a fifth of the base: a sword swing gives 24 × 0.2 = 4.8, which
    /// damageOnline sends as 4.
    /// </summary>
    private float robberToCopDamageRate = 0.2f;
    
    /// <summary>
    /// Only Aim.playAnimation is read, and only after aimed is true, because &amp;&amp; stops at a
    /// false aimed.
    /// </summary>
    public CRAimVariable Aim;
    
    public class CRAimVariable
    {
        public Vector3 aimPosition = Vector3.zero;
        public float aimBobbingAmount = new float();
        public bool playAnimation = new bool();
        public float smoothTime = 5.0f;
        public float toFov = 45.0f;
    }
    float defaultFov;
    Vector3 defaultPosition = new Vector3(Vector3.zero.x, Vector3.zero.y, Vector3.zero.z);

    
    private float currentFov;
    private Vector3 currentPosition = new Vector3(Vector3.zero.x, Vector3.zero.y, Vector3.zero.z);
    
    public Transform firePoint = null;
    /// <summary>
    /// Earliest time the bow may release its next arrow; bowFIre moves it forward by reloadTime for
    /// each shot.
    /// </summary>
    float nextFireTime;

    public AudioClip Attack;
    public GameObject arrow;
    public AudioClip bowAttack;
    /// <summary>
    /// Ammo readout; Start hides it and Update shows it only while the bow is the weapon type.
    /// </summary>
    private UILabel arrowLabel;
    
    public CRRotationReal RotRealism;

    public class CRRotationReal
    {
        public float RotationAmplitude = 2.0f;
        public float smooth = 7.0f;
    }

    float currentAnglex;
    float currentAngley;
    float m;
    
    private CRSmoothMov SmoothMovement = new CRSmoothMov();

    public class CRSmoothMov
    {
        public float maxAmount = 0.5f;
        public float Smooth = 3.0f;
    }

    Vector3 DefaultPos;

    private CRcameraRecoil CameraRecoil = new CRcameraRecoil();

    public class CRcameraRecoil
    {
        public float recoilPower = 0.5f;
        public float shakeAmount = 6.0f;
        public float smooth = 3.0f;
    }

    
    Quaternion camDefaultRotation;
    
    Quaternion camPos;

	Animation attackAnimation;

	AudioSource hitEnemy;
    private void Awake()
    {
        // Expects a Player-tagged object with a CharacterController and an object named Main
        // Camera to exist when this wakes.
        player = GameObject.FindWithTag("Player");
        controller = player.GetComponent<CharacterController>();
        
        mainCamera = GameObject.Find("Main Camera");
        // Attack rays take their direction from this object's forward axis, found by its full
        // hierarchy path, and their origin from the main camera's screen centre.
        goDirection = GameObject.Find("ExampleCharacter/LookObject/Main Camera/Weapon Camera/Direction");
    }

    void Start () {
	    // Start needs a BulletHitAudio object, an arrowAmount label and a handother1/handright1
	    // child with an Animation; if any is missing, the chained GetComponent throws.
	    hitEnemy=GameObject.Find ("BulletHitAudio").GetComponent<AudioSource>();
        attackAnimation = transform.Find("handother1/handright1").GetComponent<Animation>();
        
        attackAnimation.Play("Idle_1");
        camDefaultRotation = mainCamera.transform.localRotation;
        defaultFov = mainCamera.camera.fieldOfView;
        defaultPosition = this.transform.localPosition;
        arrowLabel = GameObject.Find("arrowAmount").GetComponent<UILabel>();
        arrowLabel.enabled = false;
        // Only the branch matching WeaponType runs; each sets canAim for its type, and every one
        // sets canFire to true.
        if (WeaponType == weaponType.SWORD)
        {
            swordAwake();
        }
        if (WeaponType == weaponType.BOW)
        {
            bowAwake();
        }
        if (WeaponType == weaponType.CLUB)
        {
            clubAwake();
        }
        if (WeaponType == weaponType.HAND)
        {
            handAwake();
        }
        if (WeaponType == weaponType.LADDER)
        {
            ladderAwake();
        }
        if (WeaponType == weaponType.VALVE)
        {
            valveAwake();
        }
    }
    void Update()
    {
        // A timeScale near zero counts as paused, so no aiming, motion or bow update runs.
        if (Time.timeScale < 0.01f) {
                        return;
                } 
        Aiming();
        RotationRealism();
        SmoothMove();
        if (Recoil)
        {
        }
        // The bow can also fire here through the public fire flag, besides the input path in
        // LateUpdate; the label shows the remaining arrows out of 100, for example 37 | 100.
        if (WeaponType == weaponType.BOW)
        {
            bowFixedUpdate();
            arrowLabel.enabled = true;
            arrowLabel.text = bow.ammoCount.ToString() + " | 100";
        }
        else
        {
            arrowLabel.enabled = false;
        }
    } 

    void LateUpdate()
    {
        if (Time.timeScale < 0.01f) {
                        return;
                } 
        // Only the branch for the current WeaponType can run, and it also needs canFire and no
        // reload in progress.
        if (CRInput.mInstance.m_bFire && !playerDieFlag)
        {
             if (WeaponType == weaponType.SWORD && canFire && !isReload)
             {
                 swordOneShot();
             }
             if (WeaponType == weaponType.BOW && canFire && !isReload)
             {
                 bowFIre();
             }
             if (WeaponType == weaponType.CLUB && canFire && !isReload)
             {
                 clubOneShot();
             }
             if (WeaponType == weaponType.HAND && canFire && !isReload)
             {
                 handOneShot();
             }
             if (WeaponType == weaponType.LADDER && canFire && !isReload)
             {
                 ladderOneShot();
             }
             if (WeaponType == weaponType.VALVE && canFire && !isReload)
             {
                 valveOneShot();
             }
             // Clearing the shared flag means one press gives at most one attack attempt, even
             // when the cooldown turned the attack down.
             CRInput.mInstance.m_bFire = false;//注意，reset；
        }
	

    }

#region publicFunction

    private void firePointSetup()
    {
        // Puts the fire point at the screen centre on the near clip plane, the same point the rays
        // use as their origin.
        Vector3 point = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
        firePoint.position=point;
    }

    #endregion




    #region SettingFunction
    
    GameObject goDirection;

    private void swordAwake()
    {
        canAim = false;
        canFire = true;
    }
    private void swordOneShot()
    {
        // Cooldown: with fireRate 0.5 and lastShot 3.0, a swing happens only once Time.time passes
        // 3.5; lastShot updates on every swing, hit or miss.
        if (Time.time > sword.fireRate + lastShot)
        {
            firePointSetup();
			
			this.audio.clip=Attack;
			this.audio.Play ();
            
			attackAnimation.Play ("Attack_1");
            RaycastHit hit;
            Vector3 eulerAngles = firePoint.rotation.eulerAngles;
            Vector3 rayOrigin = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 forward = goDirection.transform.TransformDirection(Vector3.forward);
            // The sword and club reach 6 units, the valve 5, the ladder 4, the hand 3 and the bow
            // 30.
            if (Physics.Raycast(rayOrigin, forward, out hit, 6f))
            {
                // A cop striking a cop does nothing; only a robber attacker damages a cop, at the
                // 0.2 rate.
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float floatdamage = sword.damage * robberToCopDamageRate;                    
                    string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    damageOnline(enemyid,floatdamage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
						// Robber-on-robber damage varies by ±20% around the base and is scaled by
						// the attacker's hunger, with a floor of 0.2 and no upper cap. With hunger
						// 50 and a roll of 24, that gives 24 × 0.5 × 0.5 = 6. With hunger 0, it
						// gives 24 × 0.5 × 0.2 = 2.4, sent as 2.
						float floatdamage = UnityEngine.Random.Range(sword.damage*0.8f,sword.damage*1.2f) * robberToRobberDamageRate * Mathf.Max(CRPlayer.mInstance.m_Hunger / 100f,0.2f);                                               
						
						string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);

						// The hit sound plays only for robber-on-robber hits.
						hitEnemy.Play();
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float floatdamage = sword.damage * copToRobberDamageRate;                        
                        string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
                    }
                }
                // Colliders on layer 18 must carry a CRPropBox; a hit raises an open event with
                // its ID, whatever the tag checks above decided.
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }

            lastShot = Time.time;
        }
    }
   
   
    private void damageOnline(string id, float floatdamage)
    {

        // The cast truncates toward zero, so 4.8 becomes 4, and a value below 1 becomes 0 but is
        // still sent.
        int damage = (int)floatdamage;
		
		string[] peerIDS={id};
		// Goes only to the struck player's peer, addressed to ExampleCharacter's
		// DamageToPlayerStrOnline, with the payload attackerId@damage, for example myId@4.
		CRMultiplayerManager.mInstance.sendMessageToPeersAdapt(peerIDS,"ExampleCharacter","DamageToPlayerStrOnline",CRMultiplayerManager.mInstance.myPlayerInfo.mId+'@'+damage.ToString(),false);

    }

   

    private void bowAwake()
    {        
        canAim = true;
        canFire = true;
    }
    private void bowFixedUpdate()
    {
        // Fires while the public fire flag is true; bowFIre still applies the canFire, ammo and
        // reloadTime limits, but the death flag is not checked on this path.
        if (fire && !(isReload))
        {
            bowFIre();
        }
        else
        {
        }
    }
    private void bowFIre()
    {
        // With no arrows or firing disabled, nothing fires and the timing is left unchanged.
        if (bow.ammoCount == 0 || !(canFire))
        {
            return;
        }
        // Catch-up guard: after a long idle gap, nextFireTime is pulled to just before now so that
        // one shot fires rather than a burst. Example at 60 fps with reloadTime 0.5, Time.time 10
        // and nextFireTime 2: it becomes about 9.983, the loop fires once and moves it to about
        // 10.483, and a call at 10.2 then fires nothing.
        if ((Time.time - bow.reloadTime) > this.nextFireTime)
        {
            this.nextFireTime = Time.time - Time.deltaTime;
        }
        // After the guard, one shot pushes nextFireTime to at least Time.time, so each call fires
        // at most one arrow unless deltaTime exceeds reloadTime.
        while (this.nextFireTime < Time.time && bow.ammoCount > 0)
        {
            bowOneShot();
            this.nextFireTime = this.nextFireTime + this.bow.reloadTime;
        }
    }
    private void bowOneShot()
    {
        // shotDelay defaults to 0, so this branch is skipped and the reload runs after the shot
        // instead.
        if (bow.shotDelay > 0)
        {
            if (aimed && Aim.playAnimation)
            {
            }
            if (!(aimed))
            {
            }
            bowReload();
        }
        
		
		// The ray below applies the damage at once; the arrow is launched 0.3 s later.
		attackAnimation.Play ("BowAttack");
        StartCoroutine(initArrow(0.3f));
        RaycastHit hit;
        Vector3 eulerAngles = firePoint.rotation.eulerAngles;
        Vector3 rayOrigin = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
        Vector3 forward = goDirection.transform.TransformDirection(Vector3.forward);
        if (Physics.Raycast(rayOrigin, forward, out hit, 30.0f))
        {
            if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
            {
                float floatdamage = bow.damage * robberToCopDamageRate;
                string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                damageOnline(enemyid, floatdamage);
            }
            if (hit.collider.gameObject.tag.Equals("Robber"))
            {
				
				if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
				{
					float floatdamage = UnityEngine.Random.Range(bow.damage*0.8f,bow.damage*1.2f) * robberToRobberDamageRate * Mathf.Max(CRPlayer.mInstance.m_Hunger/100f,0.2f);                                               
					string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
					damageOnline(enemyid, floatdamage);
					hitEnemy.Play();
				}
                if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                {
                    float floatdamage = bow.damage * copToRobberDamageRate;                   
                    string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    damageOnline(enemyid, floatdamage);
                }
            }
            if (hit.collider.gameObject.layer.Equals(18))
            {
                CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
            }
        }

        lastShot = Time.time;
		// Arrows are used up only while the multiplayer manager's mEDoorOpenOrClose equals 1;
		// otherwise shots leave the count unchanged.
		if(CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1){
			bow.ammoCount--;
		}
        

        if (bow.shotDelay == 0)
        {
            if (aimed && Aim.playAnimation)
            {
            }
            if (!(aimed))
            {
            }
            // A reload follows only while arrows remain, so the last arrow is not followed by the
            // reload sound.
            if (bow.ammoCount > 0)
            {
                bowReload();
            }
        }
    }

    /// <summary>
    /// isReload is raised and lowered in the same call, so later checks see it false; the lasting
    /// effects are the reload sound and aimed being cleared.
    /// </summary>
    private void bowReload()
    {
        isReload = true;
        aimed = false;
        this.audio.clip = bow.reloadSound;
        this.audio.Play();
       
        isReload = false;
        
    }

    private void clubAwake()
    {
        
        canAim = false;
        canFire = true;
    }
    private void clubOneShot()
    {
        if (Time.time > club.fireRate + lastShot)
        {
            firePointSetup();
			
			this.audio.clip=Attack;
			this.audio.Play ();
            
			attackAnimation.Play ("Attack_1");
            RaycastHit hit;
            Vector3 eulerAngles = firePoint.rotation.eulerAngles;
            Vector3 rayOrigin = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 forward = goDirection.transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(rayOrigin, forward, out hit, 6f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float floatdamage = club.damage * robberToCopDamageRate;  						                 
                    string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    damageOnline(enemyid, floatdamage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
						
                        // Unlike the other weapons, the club's robber-on-robber damage has no
                        // hunger factor: a roll of 24 to 36 times 0.5 gives 12 to 18.
                        float floatdamage = UnityEngine.Random.Range(club.damage*0.8f,club.damage*1.2f) * robberToRobberDamageRate;                        
                        string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
						hitEnemy.Play();
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float floatdamage = club.damage * copToRobberDamageRate;                        
                        string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }

            lastShot = Time.time;
        }
    }

    private void handAwake()
    {        
        canAim = false;
        canFire = true;
    }
    private void handOneShot()
    {
        // The hand has the shortest cooldown at 0.4 s and base damage 10, so a robber hitting a
        // cop sends 10 × 0.2, which is 2.
        if (Time.time > hand.fireRate + lastShot)
        {
            firePointSetup();
			
			this.audio.clip=Attack;
			this.audio.Play ();
            
			// The hand plays the Attack clip, while the other melee types play Attack_1.
			attackAnimation.Play ("Attack");
            RaycastHit hit;
            Vector3 eulerAngles = firePoint.rotation.eulerAngles;
            Vector3 rayOrigin = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 forward = goDirection.transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(rayOrigin, forward, out hit, 3f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float floatdamage = hand.damage * robberToCopDamageRate;
					                
                    string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    damageOnline(enemyid, floatdamage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
						float floatdamage = UnityEngine.Random.Range(hand.damage*0.8f,hand.damage*1.2f)* robberToRobberDamageRate * Mathf.Max(CRPlayer.mInstance.m_Hunger / 100f, 0.2f);                                                
						string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
						hitEnemy.Play();
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float floatdamage = hand.damage * copToRobberDamageRate;
                        string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }

            lastShot = Time.time;
        }
    }

    private void ladderAwake()
    {
        canAim = false;
        canFire = true;
    }
    private void ladderOneShot()
    {
        // The ladder has the longest melee cooldown at 0.6 s; a robber hitting a cop sends 18 ×
        // 0.2 = 3.6, truncated to 3.
        if (Time.time > ladder.fireRate + lastShot)
        {
            firePointSetup();
			
			this.audio.clip=Attack;
			this.audio.Play ();
            
			attackAnimation.Play ("Attack_1");
            RaycastHit hit;
            Vector3 eulerAngles = firePoint.rotation.eulerAngles;
            Vector3 rayOrigin = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 forward = goDirection.transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(rayOrigin, forward, out hit, 4f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float floatdamage = ladder.damage * robberToCopDamageRate;                    
                    string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    damageOnline(enemyid, floatdamage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
						float floatdamage =UnityEngine.Random.Range(ladder.damage*0.8f,ladder.damage*1.2f) * robberToRobberDamageRate * Mathf.Max(CRPlayer.mInstance.m_Hunger / 100f, 0.2f);                                                
						string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
						hitEnemy.Play();
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float floatdamage = ladder.damage * copToRobberDamageRate;                        
                        string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }

            lastShot = Time.time;
        }
    }
    private void valveAwake()
    {
        canAim = false;
        canFire = true;
    }
    private void valveOneShot()
    {
        if (Time.time > valve.fireRate + lastShot)
        {
            firePointSetup();
			
			this.audio.clip=Attack;
			this.audio.Play ();
            
			attackAnimation.Play ("Attack_1");
            RaycastHit hit;
            Vector3 eulerAngles = firePoint.rotation.eulerAngles;
            Vector3 rayOrigin = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
            Vector3 forward = goDirection.transform.TransformDirection(Vector3.forward);
            if (Physics.Raycast(rayOrigin, forward, out hit, 5f))
            {
                if (hit.collider.gameObject.tag.Equals("Cop") && CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                {
                    float floatdamage = valve.damage * robberToCopDamageRate;  
					                                  
                    string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                    damageOnline(enemyid, floatdamage);
                }
                if (hit.collider.gameObject.tag.Equals("Robber"))
                {
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber)
                    {
						float floatdamage = UnityEngine.Random.Range(valve.damage*0.8f,valve.damage*1.2f) * robberToRobberDamageRate * Mathf.Max(CRPlayer.mInstance.m_Hunger / 100f, 0.2f);                                                 
						string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
						
						
						
                        damageOnline(enemyid, floatdamage);
						hitEnemy.Play();
                    }
                    if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
                    {
                        float floatdamage = valve.damage * copToRobberDamageRate;                        
                        string enemyid = hit.collider.gameObject.GetComponent<CRPlayerInfo>().mId;
                        damageOnline(enemyid, floatdamage);
                    }
                }
                if (hit.collider.gameObject.layer.Equals(18))
                {
                    CRSynEvent.mInstance.GenProbBoxOpenEvent(hit.collider.gameObject.GetComponent<CRPropBox>().PropBoxID);
                }
            }

            lastShot = Time.time;
        }
    }
#endregion
  
	
    private void Aiming()
    {

    }

    private void RotationRealism()
    {
     
    }

    private void SmoothMove()
    {
      
    }
    
    #region OnOffFunction
    /// <summary>
    /// Re-enables firing and drops aim; canAim keeps whatever the type's setup gave it.
    /// </summary>
    private void selectWeapon()
    {
        canFire = true;
        aimed = false;
    }

    /// <summary>
    /// Blocks every attack path by clearing canFire, and resets the reload and aim flags.
    /// </summary>
    private void deselectWeapon()
    {
        aimed = false;
        isReload = false;
        canFire = false;
        canAim = false;
        isReload = false;
    }
    
	private void PlayerDie()
	{
		playerDieFlag=true;
	}
	
	private void PlayerRebirth()
	{
		playerDieFlag=false;
	}
    #endregion
    
    
	/// <summary>
	/// Waits the given delay, then spawns the arrow at the fire point moving at initialSpeed, 20 by
	/// default, along this object's forward axis. It then plays the bow sound and destroys the
	/// arrow 0.5 s later, after roughly 10 units of travel.
	/// </summary>
	private IEnumerator initArrow(float time)
	{
    	
    	yield return new WaitForSeconds(time);
		GameObject instantiatedArrow = Instantiate(arrow, firePoint.position, firePoint.rotation) as GameObject;
		instantiatedArrow.rigidbody.velocity = transform.TransformDirection(new Vector3(0,0, bow.initialSpeed));
		
		audio.clip=bowAttack;
		audio.Play();
		Destroy(instantiatedArrow,0.5f);
	}
	
}
