/*
 * Drives a body Animation and a hand Animation on the mirrored avatar from actionState, which this
 * class only reads and polls each frame in Update. Looping states start a clip only when one is
 * not already playing, with rare random variants for idle and for robber walking. Attack states
 * choose the hand clip by the selected weapon name, and starting the bow attack also runs a
 * delayed, rate-limited coroutine that launches an arrow from the bow's fire point.
 */
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//动画播放状态
public enum playerActionState{		
    idle,				//站立 来自：推摇杆后放开（Idle或Idle_yotate）
    walk,				//行走 来自：推动摇杆(Walk或Walk_obscene)
    walkattack,			//来自：行走中触碰到NPC游戏产生可点击对象。并且触发动作的时间没有结束。（Attack或BowAttack）
    idleattack,			//来自：站立中触碰到NPC或游戏产生的可点击对象。并且触发动作的时间没有结束。（Attack或BowAttack）
    jump,
    crouch,				//蹲下 来自：指令
    dance,				//舞蹈 来自：指令
    happy,				//来自：指令
    hug,				//来自：指令
    pushup,				//俯卧撑 来自：指令
    sitDown,			//坐下 来自：指令
    crouchComplete,		//蹲完后执行guanghing,  来自：荧光棒指令
    sitDownComplete,	//坐完后执行guanghing，  来自：荧光棒指令
    hugComplete,		//拥抱完后执行guanghing，  来自：荧光棒指令
    pushupComplete,		//俯卧撑完后执行guanghing，  来自：荧光棒指令
    igloo,
    onladder,			//在梯子上
    idleattackComplete,	//攻击动作结束 来自：攻击动作播放结束（Finish_Attack）
    walkattackComplete,	//攻击动作结束 来自：攻击动作播放结束（Finish_Attack）
    Null,
    max,     
};

/// <summary>
/// pInfo must be assigned before Start, because its theme decides which hand rig is used;
/// crPlayerInfo is fetched separately and decides the walk variants.
/// </summary>
public class CRMillorPlayerAnimationControl : MonoBehaviour {
	//同于载入动画
	CRPlayerInfo crPlayerInfo;
	
	Animation bodyAnimation;
	Animation handAnimation;
	
	//动画播放状态
	public playerActionState actionState=playerActionState.idle;

	//武器
	CRMillorPlayerWeaponSelect millorPlayerWeaponSelect ;

	//设置控制播放列表权限
	float lastfirebowtime;

	//用于发射弓符的控制变量
	public CRPlayerInfo pInfo;
	/// <summary>
	/// Prefab instantiated for each bow shot; it needs a Rigidbody, because delayInitArrow sets its
	/// velocity.
	/// </summary>
	public GameObject arrow;
	Transform firePoint;
	int i=0;

	void Start ()
	{
		// Body clips come from the handother node, while the hand node and fire point depend on
		// the theme; only the default and Christmas themes set them.
		bodyAnimation= transform.Find ("Capsule/handother").GetComponent<Animation>();

		if(pInfo.mThemeType == CRThemeType.ThemeNormal){
			firePoint= transform.Find ("Capsule/handother/handright/bow/firePoint");
			handAnimation = transform.Find ("Capsule/handother/handright").GetComponent<Animation>();
		}
		else if(pInfo.mThemeType == CRThemeType.ThemeChristmas)
		{
			firePoint= transform.Find ("Capsule/handother/handrightThemeChristmas/bow/firePoint");
			handAnimation = transform.Find ("Capsule/handother/handrightThemeChristmas").GetComponent<Animation>();
		}

		//动作灵敏度
		bodyAnimation["Idle_yotate"].speed=0.7f;
		handAnimation["Idle_yotate"].speed=0.7f;
		
		bodyAnimation["Sitdown"].speed=0.5f;
		handAnimation["Sitdown"].speed=0.5f;
		
		bodyAnimation["Crouch"].speed=0.5f;
		handAnimation["Crouch"].speed=0.5f;
		
		bodyAnimation["Pushup"].speed=0.25f;
		handAnimation["Pushup"].speed=0.25f;
		
		bodyAnimation["Dance"].speed=0.8f;
		handAnimation["Dance"].speed=0.8f;
		
		bodyAnimation["Happy"].speed=0.25f;
		handAnimation["Happy"].speed=0.25f;
		
		bodyAnimation["Hug"].speed=0.25f;
		handAnimation["Hug"].speed=0.25f;
		
		
		millorPlayerWeaponSelect = this.GetComponent<CRMillorPlayerWeaponSelect>();
		
		crPlayerInfo = this.GetComponent<CRPlayerInfo>();
		
		// Starting the timer here means no arrow fires during the first 0.5 seconds.
		lastfirebowtime = Time.time;
	}	
	//带延时的初始化
	IEnumerator delayInitArrow(){
		yield return new WaitForSeconds(0.2f);
		if(Time.time - lastfirebowtime >0.5f)
		{
			lastfirebowtime = Time.time;
			GameObject instantiatedArrow = UnityEngine.Object.Instantiate(arrow, firePoint.position, firePoint.rotation) as GameObject;
			instantiatedArrow.rigidbody.velocity = transform.TransformDirection(new Vector3(0, 0, 160));
			UnityEngine.Object.Destroy(instantiatedArrow, 0.5f);
		}
	}
	void Update ()
	{
		//播放状态下的动画
		if(actionState==playerActionState.idle){
			if(!bodyAnimation.IsPlaying("Idle")&&!bodyAnimation.IsPlaying("Idle_yotate")){
				// Integer Range excludes 50, giving 0 to 49, so Idle_yotate plays with a 1 in 50
				// chance each time a new idle clip is chosen.
				i=UnityEngine.Random.Range(0,50);
				if(i>0){
					bodyAnimation.Play ("Idle");
					handAnimation.Play ("Idle");
				}else{
					bodyAnimation.Play ("Idle_yotate");
					handAnimation.Play ("Idle_yotate");
				}
			}
		}
		else if(actionState==playerActionState.walk){
			if((!bodyAnimation.IsPlaying("Walk"))&&(!bodyAnimation.IsPlaying("Walk_obscene"))){
				if(crPlayerInfo.mTeam==CRTeamType.Robber){
					// Robbers pick Walk_obscene with a 1 in 10 chance; cops always get the normal
					// Walk.
					i=UnityEngine.Random.Range(0,10);
					if(i>0){
						bodyAnimation.Play ("Walk");
						handAnimation.Play ("Walk");
					}else{
						bodyAnimation.Play ("Walk_obscene");
						handAnimation.Play ("Walk_obscene");
					}
				}//不用循环播放moving动画解决人物行走不动状态。
				if(crPlayerInfo.mTeam==CRTeamType.Cop){
					bodyAnimation.Play ("Walk");
					handAnimation.Play ("Walk");
				}//不用循环播放moving动画解决人物行走不动状态。
				
			}
		}
		else if(actionState==playerActionState.idleattack){
			// While attacking in place, the body holds Idle and the hand clip follows the weapon:
			// Attack for hand, BowAttack plus an arrow for bow, and Attack_1 for anything else.
			if(!bodyAnimation.IsPlaying("Idle")){
				bodyAnimation.Play ("Idle");
			}
			if(millorPlayerWeaponSelect.weaponSelectName.Equals("hand")){
				if(!handAnimation.IsPlaying("Attack")){
					handAnimation.Play("Attack");
				}	
			}else if(millorPlayerWeaponSelect.weaponSelectName.Equals("bow")){
				if(!handAnimation.IsPlaying("BowAttack")){
					// The arrow coroutine starts only when BowAttack is not already playing, so
					// each run of the clip requests at most one arrow.
					handAnimation.Play("BowAttack");
					//引擎的弓箭
					StartCoroutine (delayInitArrow());
				}	
			}else{
				if(!handAnimation.IsPlaying("Attack_1")){
					handAnimation.Play("Attack_1");
				}
			}
		}
		else if(actionState==playerActionState.walkattack){
			// Same weapon choice as idleattack, but with the body kept on Walk.
			if(!bodyAnimation.IsPlaying("Walk")){
				bodyAnimation.Play ("Walk");
			}
			if(millorPlayerWeaponSelect.weaponSelectName.Equals("hand")){
				if(!handAnimation.IsPlaying("Attack")){
					handAnimation.Play("Attack");
				}	
			}else if(millorPlayerWeaponSelect.weaponSelectName.Equals("bow")){
				if(!handAnimation.IsPlaying("BowAttack")){
					handAnimation.Play("BowAttack");
					StartCoroutine (delayInitArrow());
				}	
			}else{
				if(!handAnimation.IsPlaying("Attack_1")){
					handAnimation.Play("Attack_1");
				}
			}
		}
		else if(actionState==playerActionState.sitDown){

			if(!bodyAnimation.IsPlaying("Sitdown")){
				bodyAnimation.Play("Sitdown");
				handAnimation.Play("Sitdown");
			}
		}
		else if(actionState==playerActionState.crouch){

			// Emote states other than sitDown call Play every frame without an IsPlaying check.
			bodyAnimation.Play("Crouch");
			handAnimation.Play("Crouch");
		}
		else if(actionState==playerActionState.pushup){

			bodyAnimation.Play("Pushup");
			handAnimation.Play("Pushup");
		}
		else if(actionState==playerActionState.dance){

			bodyAnimation.Play("Dance");
			handAnimation.Play("Dance");
		}
		else if(actionState==playerActionState.happy){

			bodyAnimation.Play("Happy");
			handAnimation.Play("Happy");
		}
		else if(actionState==playerActionState.hug){

			bodyAnimation.Play("Hug");
			handAnimation.Play("Hug");
		}
		else{
		}
		
	}
}
