/*
 * Drives one shooter bot. A bot tagged EnemyTag fights the Player and, in Team mode, the bots
 * tagged FriendTag; a FriendTag bot fights the EnemyTag bots. It keeps a target, turns to it,
 * closes in while far away and fires a BulletEnemy every fireInterval seconds while the round
 * is not paused. A bot at 0 blood is destroyed on its next Update and the kill is counted in
 * Game: an enemy killed by a friend bot counts for our team, one killed by anything else (the
 * player's own weapons) also counts as the player's kill, and a dead friend counts for theirs.
 */
using UnityEngine;
using System.Collections.Generic;

public class enemyLogic : MonoBehaviour {
	public int blood = 100;
	
	//子弹的预制体和发射点
	public Transform bullet;
	public Transform firePoint;
	
	public float fireInterval = 1.5f;
	public float attackRange = 40.0f;
	public float stopDistance = 8.0f;
	public float moveSpeed = 3.0f;
	
	GameObject theTarget = null;
	//最近一次伤害来自 bot 的子弹（其后 BulletEnemy 调 setAnotherTarget，射手可能已被销毁），玩家的伤害没有来源
	bool hitByBot = false;
	float nextFireTime = 0;
	int shootWallNum = 0;
	bool isDead = false;
	
	void Start () {
		nextFireTime = Time.time + fireInterval;
		theTarget = pickTarget(null);
	}
	
	void Update () {
		if(blood <= 0)
		{
			die();
			return;
		}
		
		if(Game.mInstance != null && Game.mInstance.PauseState)
		{
			return;
		}
		
		if(theTarget == null)
		{
			theTarget = pickTarget(null);
			if(theTarget == null)
			{
				return;
			}
		}
		
		Vector3 targetPos = theTarget.transform.position;
		transform.LookAt(new Vector3(targetPos.x, transform.position.y, targetPos.z));
		
		float distance = Vector3.Distance(transform.position, targetPos);
		
		if(distance > stopDistance)
		{
			CharacterController controller = GetComponent<CharacterController>();
			Vector3 step = transform.forward * moveSpeed * Time.deltaTime;
			
			if(controller != null)
			{
				controller.Move(step);
			}
			else
			{
				transform.position += step;
			}
		}
		
		if(distance <= attackRange && Time.time >= nextFireTime)
		{
			nextFireTime = Time.time + fireInterval;
			fire();
		}
	}
	
	void fire()
	{
		if(bullet == null)
		{
			return;
		}
		
		Vector3 pos = firePoint != null ? firePoint.position : transform.position + transform.forward;
		Transform shot = Instantiate(bullet, pos, transform.rotation) as Transform;
		BulletEnemy be = shot.GetComponent<BulletEnemy>();
		
		// BulletEnemy aims once in its Start, so the target goes in before that runs.
		be.SetTarget(theTarget);
		be.SetParent(gameObject.tag);
		be.SetParentGameObject(gameObject);
	}
	
	List<GameObject> candidates()
	{
		List<GameObject> list = new List<GameObject>();
		
		if(gameObject.tag == "FriendTag")
		{
			list.AddRange(GameObject.FindGameObjectsWithTag("EnemyTag"));
		}
		else
		{
			list.AddRange(GameObject.FindGameObjectsWithTag("Player"));
			
			if(Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.Team)
			{
				list.AddRange(GameObject.FindGameObjectsWithTag("FriendTag"));
			}
		}
		
		list.Remove(gameObject);
		return list;
	}
	
	//选最近的目标，尽量避开 except
	GameObject pickTarget(GameObject except)
	{
		List<GameObject> list = candidates();
		
		if(list.Count > 1)
		{
			list.Remove(except);
		}
		
		GameObject best = null;
		float bestDistance = float.MaxValue;
		
		foreach(GameObject go in list)
		{
			float d = Vector3.Distance(transform.position, go.transform.position);
			if(d < bestDistance)
			{
				bestDistance = d;
				best = go;
			}
		}
		
		return best;
	}
	
	public void ReceiveDamage(int damage)
	{
		hitByBot = false;
		blood -= damage;
	}
	
	/// <summary>
	/// Turns on the bot that just hit this one. Given this bot itself (after too many shots into
	/// walls) or one of its own side, it picks another target instead.
	/// </summary>
	public void setAnotherTarget(GameObject go)
	{
		hitByBot = true;
		
		if(go != null && go != gameObject && go.tag != gameObject.tag)
		{
			theTarget = go;
		}
		else
		{
			theTarget = pickTarget(theTarget);
		}
	}
	
	public void AddShootWallNum(int num)
	{
		shootWallNum += num;
	}
	
	public int GetShootWallNum()
	{
		return shootWallNum;
	}
	
	public void ResetShootWallNum()
	{
		shootWallNum = 0;
	}
	
	void die()
	{
		if(isDead)
		{
			return;
		}
		
		isDead = true;
		
		if(Game.mInstance != null)
		{
			if(gameObject.tag == "FriendTag")
			{
				Game.mInstance.EnemyKillWeNumInTeamMode++;
			}
			else
			{
				if(Game.mInstance.gameMode == Game.Mode.Team)
				{
					Game.mInstance.WeKillEnemyNumInTeamMode++;
				}
				
				if(!hitByBot)
				{
					Game.mInstance.IKillEnemyNum++;
				}
			}
		}
		
		Destroy(gameObject);
	}
}
