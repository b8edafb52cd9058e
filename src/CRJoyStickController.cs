/*
 * Reads the on-screen stick each frame and turns it into CharacterController motion for the local
 * player. The player either walks with gravity, a timed one-second jump arc and a timed sprint, or
 * climbs while CRLadderPlayer reports a latch. Update also picks a playerActionState from stick
 * magnitude and fireFlag, and plays footsteps, using the water sound inside a trigger named
 * waterTrigger. Chat commands arrive through the UIChatDirector.OnGetCommand event, play an emote
 * clip on the main camera and set an emote state, which coroutines later move to a Complete state
 * or back to idle. While no emote or attack state is held, Update eases the camera back to the
 * OldCamera pose.
 */
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CRJoyStickController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points at this instance, so an older
	/// instance being destroyed never clears a newer one.
	/// </summary>
	public static CRJoyStickController mInstance = null;

	public float fireRate = 0.6f;

    CharacterController charactercontroller;

    /// <summary>
    /// Base walking speed in units per second before the joystick scale; Start raises it to 4.5 for
    /// cops, and the sprint and StopSprint overwrite it.
    /// </summary>
    float moveSpeed =3.0f;
    /// <summary>
    /// Scales ladderMovement; the sprint sets it to 0.15 and StopSprint sets it to 0.1.
    /// </summary>
    public float climbSpeed = 1.0f;		
    
	int ctrlBulletNum;

    Vector3 lateralMove = Vector3.zero;//横向的向量   
	Vector3 forwardMove	= Vector3.zero;  //常向的向量
	Vector3 movement;
	Vector3 ladderMovement	= Vector3.zero;		//梯子上移动的向量
	bool movementflag;

	CRLadderPlayer ladderPlayer;

    GameObject mainCamera;
	Animation mainCameraAnimation;
	//动画相关
	public playerActionState actionState=playerActionState.idle;
	/// <summary>
	/// Fire request for this frame: Update turns it into an idleattack or walkattack state and
	/// clears it at the end of every frame in which the stick exists.
	/// </summary>
	public bool fireFlag = false;

	Transform OldCamera;

	CRPlayerType m_PlayerType;

	bool isJumping = false;

    /// <summary>
    /// Time.time at which the current jump started; -1 until the first jump.
    /// </summary>
    float jumpTime = -1;

    AudioSource walksound;

    AudioSource walkInWatersound;

    /// <summary>
    /// Seconds walked since the last footstep; a step sound plays each time it reaches 0.5.
    /// </summary>
    float walksoundtime = 0;

    bool isInWater = false;

    public void Awake() {
        mInstance = this;
        // Both footstep sources are found by object name, so objects named PlayerFoot and
        // PlayerFootInWater must exist when Awake runs.
        walksound = GameObject.Find("PlayerFoot").GetComponent<AudioSource>();
        walkInWatersound = GameObject.Find("PlayerFootInWater").GetComponent<AudioSource>();
    }

	void Start ()
	{
        charactercontroller = GetComponent<CharacterController>();
        ladderPlayer = GetComponent<CRLadderPlayer>();
        mainCamera = GameObject.FindWithTag("MainCamera");
		mainCameraAnimation = mainCamera.GetComponent<Animation>();
        // Slows the camera emote clips by these factors; each clip name must exist in the camera's
        // Animation component for the indexer to find it.
        mainCameraAnimation["PlayerCrouch"].speed *= 0.6f;
        mainCameraAnimation["PlayerDance"].speed *= 0.7f;
        mainCameraAnimation["PlayerHappy"].speed *= 0.53f;
        mainCameraAnimation["PlayerHug"].speed   *= 0.53f;
        mainCameraAnimation["PlayerHandup"].speed*= 0.4f;
        mainCameraAnimation["PlayerSitdown"].speed*= 0.666f;

		// OldCamera holds the resting camera pose that Update lerps the main camera back to after
		// an emote.
		OldCamera = GameObject.Find ("OldCamera").transform;

		m_PlayerType = GetComponent<CRPlayer>().m_Playertype;

		// Cops walk 1.5 times faster: 3.0 becomes 4.5, which is also the value StopSprint restores
		// for non-robbers.
		if (m_PlayerType == CRPlayerType.PlayerCop) {
			moveSpeed *= 1.5f;
		}

	}

	void OnEnable(){
		InitUIEvent ();
	}

	void InitUIEvent(){
		UIChatDirector.OnGetCommand += new UIChatDirector.GetCommandEventHandler(OnGetCommand);

	}


	void OnDisable(){
		// A freshly built delegate for the same method and target matches the one added in
		// InitUIEvent, because delegates compare by method and target, so this unsubscribes it.
		UIChatDirector.OnGetCommand -= new UIChatDirector.GetCommandEventHandler (OnGetCommand);

	}

	/// <summary>
	/// Each command sets an emote state, cross-fades the matching camera clip and starts a
	/// coroutine that ends the state after the given delay; any other status is ignored.
	/// </summary>
	void OnGetCommand (CRActionStatus actionstatus){
		Debug.Log("OnGetCommand");
		switch(actionstatus){
			case CRActionStatus.Crouch:
				Debug.Log("Crouch");
				this.actionState = playerActionState.crouch;
				mainCameraAnimation.CrossFade("PlayerCrouch");
				StartCoroutine(CrouchOver(0.6f));
				break;
			case CRActionStatus.Dance:
				Debug.Log("Dance");
				this.actionState = playerActionState.dance;
				mainCameraAnimation.CrossFade("PlayerDance");
				StartCoroutine(DanceOver(1.666f));
				break;
			case CRActionStatus.Happy:
				Debug.Log("Happy");
				this.actionState = playerActionState.happy;
				mainCameraAnimation.CrossFade("PlayerHappy");
				StartCoroutine(HappyOver(0.532f));
				break;
			case CRActionStatus.Hug:
				Debug.Log("Hug");
				this.actionState = playerActionState.hug;
				mainCameraAnimation.CrossFade("PlayerHug");
				StartCoroutine(HugOver(0.532f));
				break;
			case CRActionStatus.PushUp:
				Debug.Log("PushUp");
				this.actionState = playerActionState.pushup;
				mainCameraAnimation.CrossFade("PlayerHandup");
				StartCoroutine(PushupOver(0.4f));
				break;
			case CRActionStatus.SitDown:
				Debug.Log("SitDown");
				this.actionState = playerActionState.sitDown;
				mainCameraAnimation.CrossFade("PlayerSitdown");
				StartCoroutine(SitdownOver(0.666f));
				break;
			default:
				break;
		}
		
	}

	void OnDestroy(){
		if(mInstance==this){
			mInstance=null;
		}
	}


	void Update ()
	{
		// Outside a started game the jump flag is cleared, so no half-finished jump arc carries
		// into the next round.
		if (CRGame.mInstance.m_Gamestate != CRGameState.InGame) {
			isJumping = false;
			return;
		}
		// A dead player keeps its last state and gets no movement.
		if(CRPlayer.mInstance.getLifeState () == CRLifeState.Died) {
			return;
		}

		VCAnalogJoystickBase analogJoystick = VCAnalogJoystickBase.GetInstance("stick");

		if (analogJoystick != null)
		{
			// Joystick axes are read as local directions and turned into world space, then
			// normalized so that speed comes only from the scaling below.
			this.movement = transform.TransformDirection(new Vector3(analogJoystick.AxisX, 0.0f, analogJoystick.AxisY));

			this.movement.Normalize();

			Vector2 movejoystick = new Vector2(Mathf.Abs(analogJoystick.AxisX), Mathf.Abs(analogJoystick.AxisY));


			// Walking scales the direction by moveSpeed times the larger absolute axis: for
			// example, AxisX 0.3 and AxisY -0.8 with moveSpeed 3.0 give a speed of 2.4. A centered
			// stick matches no branch and keeps the zero vector.
			if (!ladderPlayer.latchedToLadder) {

				//移动动画
				if(movejoystick.y>movejoystick.x&&movejoystick.y>0){
					this.movement *= moveSpeed*movejoystick.y;		
					actionState=playerActionState.walk;
				}
				else if(movejoystick.y<movejoystick.x&&movejoystick.x>0){
					this.movement *= moveSpeed*movejoystick.x;		
					actionState=playerActionState.walk;
				}
				else if(movejoystick.y==movejoystick.x&&movejoystick.x>0){
					this.movement *= moveSpeed*movejoystick.x;		
					actionState=playerActionState.walk;
				}
				//行走攻击动画
				if(movejoystick.y>movejoystick.x&&movejoystick.x>0&&fireFlag)
				{
					this.movement = this.movement.normalized * moveSpeed*movejoystick.y;		
					actionState=playerActionState.walkattack;
					StartCoroutine(WalkAttackOver(0.333f));
				}
				if(movejoystick.y<=movejoystick.x&&movejoystick.y>0&&fireFlag)
				{
					this.movement = this.movement.normalized * moveSpeed*movejoystick.x;		
					actionState=playerActionState.walkattack;
					StartCoroutine(WalkAttackOver(0.333f));
				}
				//跳的动画
				if (Input.GetButton("Jump"))
				{
					if (charactercontroller.isGrounded)
					{
						movement += new Vector3(0.0f, 12f, 0.0f);
						actionState=playerActionState.jump;			

					}
				}
			}
			//进入梯子状态
			else if(ladderPlayer.latchedToLadder){

				actionState = playerActionState.onladder;

				// Climb speed follows the stick's vertical magnitude, and the sign of AxisY
				// chooses whether the player moves along climbDirection or back against it.
				Vector3 localClimbDir = ladderPlayer.climbDirection.normalized;
				localClimbDir *= movejoystick.y;

				if (analogJoystick.AxisY > 0){
					localClimbDir *= 1;
				}
				else if (analogJoystick.AxisY < 0){
					localClimbDir *= -1;
				}

				// Sideways ladder motion uses the signed axis values turned into world space; the
				// sum with the climb vector is scaled by climbSpeed.
				lateralMove = new Vector3(analogJoystick.AxisX, 0f, analogJoystick.AxisY);			
				lateralMove = transform.TransformDirection(lateralMove);

				ladderMovement = (localClimbDir + lateralMove);
				ladderMovement *= climbSpeed;

			}
			//站立动画
			if(movejoystick.y<=0.0001f&&movejoystick.x<=0.0001f
			   &&(actionState!=playerActionState.crouch)
			   &&(actionState!=playerActionState.dance)
			   &&(actionState!=playerActionState.hug)
			   &&(actionState!=playerActionState.pushup)
			   &&(actionState!=playerActionState.sitDown)
			   &&(actionState!=playerActionState.happy)
			   &&(actionState!=playerActionState.crouchComplete)
			   &&(actionState!=playerActionState.sitDownComplete)
			   &&(actionState!=playerActionState.hugComplete)
			   &&(actionState!=playerActionState.pushupComplete)
			   &&(actionState!=playerActionState.idleattack)
			   &&(actionState!=playerActionState.walkattack))
			{		
				actionState=playerActionState.idle;
			}
			//攻击动画
			if(movejoystick.y<=0.0001f&&movejoystick.x<=0.0001f&&fireFlag)
			{
				actionState=playerActionState.idleattack;
				StartCoroutine(IdleAttackOver(0.333f));
			}
            // Gravity is added only while airborne and off a ladder, as a per-second value until
            // the deltaTime scaling below.
            if(!charactercontroller.isGrounded &!ladderPlayer.latchedToLadder )
			{
				movement += Physics.gravity;
			}

            // The OnJump preference acts as a one-shot jump request: it is cleared and the arc
            // begins only when the player is grounded and not already jumping.
            if (!isJumping && PlayerPrefs.GetInt("OnJump", 0) == 1)
            {   
                if (charactercontroller.isGrounded)
                {
                    PlayerPrefs.SetInt("OnJump", 0);
                    jumpTime = Time.time;
                    isJumping = true;
                }
            }

            // The one-second arc runs in timed phases, each offsetting Physics.gravity. Before 0.5
            // seconds each phase adds a lift that tapers phase by phase; from 0.5 seconds on, the
            // same lifts are subtracted, so with the airborne gravity added above the net vertical
            // speed turns downward. A repeated OnJump request during the arc is discarded.
            if (Time.time - jumpTime < 1f && isJumping)
            {
                if (PlayerPrefs.GetInt("OnJump", 0) == 1)
                { PlayerPrefs.SetInt("OnJump", 0); }

                if (Time.time - jumpTime < 0.3f)
                {
                    movement += Vector3.Slerp(new Vector3(0, 3.2f, 0), new Vector3(0, 0f, 0), 0.3f) - Physics.gravity; 
                }
                else if (Time.time - jumpTime >= 0.3f && Time.time - jumpTime < 0.4f)
                {
                    movement += Vector3.Slerp(new Vector3(0, 2.2f, 0), new Vector3(0, 0f, 0), 0.1f) - Physics.gravity; 
                }
                else if (Time.time - jumpTime >= 0.4f && Time.time - jumpTime < 0.5f)
                {
                    movement += Vector3.Slerp(new Vector3(0, 0.5f, 0), new Vector3(0, 0f, 0), 0.1f) - Physics.gravity; 
                    
                }
                else if (Time.time - jumpTime >= 0.5f && Time.time - jumpTime < 0.6f)
                {
                    movement -= Vector3.Slerp(new Vector3(0, 0.5f, 0), new Vector3(0, 0f, 0), 0.1f) + Physics.gravity; 

                }
                else if (Time.time - jumpTime >= 0.6f && Time.time - jumpTime < 0.7f)
                {
                    movement -= Vector3.Slerp(new Vector3(0, 2.2f, 0), new Vector3(0, 0f, 0), 0.1f) + Physics.gravity; 
                }
                else
                {
                    movement -= Vector3.Slerp(new Vector3(0, 3.2f, 0), new Vector3(0, 0f, 0), 0.3f) + Physics.gravity; 
                }
                
            }

            // isJumping is cleared on any frame from the one-second mark on.
            if (Time.time - jumpTime >= 1f)
            {
                isJumping = false;
            }

            //跑步技能
            if(CRInput.mInstance.m_bRun==true){
				CRInput.mInstance.m_bRun=false;
				if(m_PlayerType==CRPlayerType.PlayerRobber){
					this.moveSpeed=5.1000004f;
					this.climbSpeed=0.15f;
				}else if(m_PlayerType==CRPlayerType.PlayerCop){
					this.moveSpeed=6.1200004f;
					this.climbSpeed=0.15f;
				}
				StartCoroutine("StopSprint",10f);
			}
            // Everything above is a per-second velocity; multiplying by deltaTime turns it into
            // this frame's displacement for Move.
            movement *= Time.deltaTime;

            // Footsteps play every 0.5 seconds of walking or walk-attacking, using the water
            // source while inside waterTrigger; the timer keeps its value when walking stops.
            if (actionState == playerActionState.walk || actionState == playerActionState.walkattack) {
                walksoundtime += Time.deltaTime;

                if (walksoundtime >= 0.5f)
                {

                    if (isInWater)
                    {
                        walkInWatersound.Play();
                    }
                    else
                    {
                        walksound.Play();
                    }

                    walksoundtime = 0;
                }

            }
			
			this.charactercontroller.Move (movement);
			//梯子上的移动
			if (actionState == playerActionState.onladder)
			{
				// On a ladder, the ladder vector is applied as a second Move in the same frame,
				// without the deltaTime scaling used for movement.
				this.charactercontroller.Move(ladderMovement);
			}
			fireFlag=false;

		}


		// Outside emote and attack states the camera eases toward OldCamera by a factor of 3 *
		// deltaTime per frame, which is 0.05 at 60 frames per second, so most of the gap closes
		// within about a second.
		if(this.actionState!=playerActionState.crouch&&
		   this.actionState!=playerActionState.dance&&
		   this.actionState!=playerActionState.hug&&
		   this.actionState!=playerActionState.pushup&&
		   this.actionState!=playerActionState.sitDown&&
		   (actionState!=playerActionState.happy)&&
		   (actionState!=playerActionState.crouchComplete)&&
		   (actionState!=playerActionState.sitDownComplete)&&
		   (actionState!=playerActionState.hugComplete)&&
		   (actionState!=playerActionState.pushupComplete)&&
		   (actionState!=playerActionState.idleattack)&&
		   (actionState!=playerActionState.walkattack)){
			mainCamera.transform.position = Vector3.Lerp(	mainCamera.transform.position, OldCamera.position, 3 * Time.deltaTime);
			mainCamera.transform.rotation = Quaternion.Lerp(mainCamera.transform.rotation, OldCamera.rotation, 3 * Time.deltaTime);
		}

	}




	/// <summary>
	/// Waits the clip time minus two frames, then moves crouch to crouchComplete only if no other
	/// state replaced it. Complete states still block idle and the camera return until the stick
	/// moves.
	/// </summary>
	IEnumerator CrouchOver(float AcitionTime){
		yield return new WaitForSeconds(AcitionTime-2*Time.deltaTime);
		if(this.actionState==playerActionState.crouch){
			this.actionState=playerActionState.crouchComplete;
		}
	}

	/// <summary>
	/// Dance and happy go straight back to idle rather than to a complete state, so the camera
	/// starts returning at once.
	/// </summary>
	IEnumerator DanceOver(float AcitionTime){
		yield return new WaitForSeconds(AcitionTime-2*Time.deltaTime);
		if(this.actionState==playerActionState.dance){
			this.actionState=playerActionState.idle;
		}
	}

	IEnumerator HappyOver(float AcitionTime){
		yield return new WaitForSeconds(AcitionTime-2*Time.deltaTime);
		if(this.actionState==playerActionState.happy){
			this.actionState=playerActionState.idle;
		}
	}

	IEnumerator PushupOver(float AcitionTime){
		yield return new WaitForSeconds(AcitionTime-2*Time.deltaTime);
		if(this.actionState==playerActionState.pushup){
			this.actionState=playerActionState.pushupComplete;
		}
	}

	IEnumerator HugOver(float AcitionTime){
		yield return new WaitForSeconds(AcitionTime-2*Time.deltaTime);
		if(this.actionState==playerActionState.hug){
			this.actionState=playerActionState.hugComplete;
		}
	}

	IEnumerator SitdownOver(float AcitionTime){
		yield return new WaitForSeconds(AcitionTime-2*Time.deltaTime);
		if(this.actionState==playerActionState.sitDown){
			this.actionState=playerActionState.sitDownComplete;
		}
	}

	/// <summary>
	/// Attack states wait the full time with no frame margin and then move to a complete state,
	/// which does not block idle or the camera return.
	/// </summary>
	IEnumerator IdleAttackOver(float AttackTime){
		yield return new WaitForSeconds(AttackTime);
		if(this.actionState==playerActionState.idleattack){
			this.actionState=playerActionState.idleattackComplete;
		}
	}

	IEnumerator WalkAttackOver(float AttackTime){
		yield return new WaitForSeconds(AttackTime);
		if(this.actionState==playerActionState.walkattack){
			this.actionState=playerActionState.walkattackComplete;
		}
	}

	/// <summary>
	/// Restores base speeds after a sprint: 3.0 for robbers and 4.5 for any other type, with
	/// climbSpeed 0.1.
	/// </summary>
	IEnumerator StopSprint(float SprintTime){
		yield return new WaitForSeconds(SprintTime);

		if(m_PlayerType==CRPlayerType.PlayerRobber){
			this.moveSpeed=3.0f;
			this.climbSpeed=0.1f;
		}else{
			this.moveSpeed=4.5f;
			this.climbSpeed=0.1f;
		}
	}




    /// <summary>
    /// Water is detected by the trigger object's name alone.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.name.Equals("waterTrigger")) {
            isInWater = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject.name.Equals("waterTrigger")) {
            isInWater = false;
        }
    }
}
