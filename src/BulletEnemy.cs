/*
 * Drives one bullet. It flies straight forward, removes itself after a set time, and on trigger
 * contact applies random damage chosen by the name of the object that fired it. The shooter's tag
 * (SetParent) and object (SetParentGameObject) decide which targets it may hurt. SetTarget must be
 * called before Start runs, because Start aims the bullet only once. Hitting a wall adds to the
 * shooter's wall tally and deals no damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletEnemy : MonoBehaviour {
	//子弹跟踪的目标
	GameObject theTarget = null;
	
	/// <summary>
	/// Seconds left before the bullet destroys itself; Update subtracts the elapsed time each
	/// frame.
	/// </summary>
	float life = 20;
	
	//对于Friend和Enemy
	string theParent = System.String.Empty;
	
	//父节点
	GameObject theParentGameObject = null;
	
	//子弹击中子节点的特效
	public Transform bloodParticleEffect;
	
	/// <summary>
	/// One pair of [min, max) bounds per shooter type for Random.Range. The max is exclusive, so
	/// row 0 (15, 26) yields 15 to 25.
	/// </summary>
	int[][] shootPowerRange;
	
	static Dictionary<string, int> cp;
	
	void Init()
	{
		shootPowerRange = new int[5][];

		for(int i = 0; i < 5; i++)
		{
			shootPowerRange[i] = new int[2];
		}
		
		shootPowerRange [0][0] = 15;
		shootPowerRange [0][1] = 26;

		shootPowerRange [1][0] = 10;
		shootPowerRange [1][1] = 21;

		shootPowerRange [2][0] = 30;    
		shootPowerRange [2][1] = 41;

		shootPowerRange [3][0] = 51;
		shootPowerRange [3][1] = 100;

		shootPowerRange [4][0] = 20;
		shootPowerRange [4][1] = 51;
	}
	
	void Awake()
	{
		Init();
	}

	// Use this for initialization
	void Start () {
		if(theTarget != null)
		{
			transform.LookAt(theTarget.transform.position, transform.up);
		}
	}
	
	void Update() {
		// Moves 20 units per second along the bullet's own forward axis, so it keeps the direction
		// set in Start.
		transform.Translate(0,0,20.0f*Time.deltaTime); //向前移动x米/秒
		
		life -= 1*Time.deltaTime;
		
		if(life < 0)
		{
			Destroy(gameObject);
		}
	}
	
	public void SetTarget(GameObject newTarget)
	{
		theTarget = newTarget;
	}
	
	/// <summary>
	/// 设置子弹的隶属标签
	/// </summary>
	/// <param name="strParent">String parent.</param>
	public void SetParent(string strParent)
	{
		theParent = strParent;
	}
	
	public void SetParentGameObject(GameObject go)
	{
		theParentGameObject = go;
	}
		
	
	int getRandomDamage()
	{
		// This value of 25 is returned when there is no shooter, or when the shooter's name
		// matches none of the cases below.
		int damage = 25;
		
		if(theParentGameObject == null)
		{
			return damage;
		}
		
		
		switch (theParentGameObject.name)
		{
		case "Enemy1(Clone)":
			damage = UnityEngine.Random.Range(shootPowerRange[0][0], shootPowerRange[0][1]);
			break;
		
		case "Enemy2(Clone)":
			damage = UnityEngine.Random.Range(shootPowerRange[1][0], shootPowerRange[1][1]);
			break;
		
		case "Enemy3(Clone)":        
			damage = UnityEngine.Random.Range(shootPowerRange[2][0], shootPowerRange[2][1]);
			break;
		
		case "Enemy4(Clone)":
			damage = UnityEngine.Random.Range(shootPowerRange[3][0], shootPowerRange[3][1]);
			break;
		
		case "Friend(Clone)":
			damage = UnityEngine.Random.Range(shootPowerRange[4][0], shootPowerRange[4][1]);
			break;
				
		}
		
		
		return damage;
	}
	
	/// <summary>
	/// Damage is rolled on every contact. A bullet that meets an unhandled tag, or a bot of its own
	/// side, is not destroyed and flies on.
	/// </summary>
	void OnTriggerEnter(Collider other) {
	

		int damage = getRandomDamage();
		
		if(other.gameObject.tag == "Player")
		{
			PlayerLogic.mInstance.PlayerDamage(damage);
			
			Destroy(gameObject);
		}
		else if(other.gameObject.tag == "EnemyTag")
		{
			//如果是团队模式，这是我方的敌人，我方的敌人只允许攻击由我方的玩家"击打"出来的子弹，自己人的子弹可以击中敌人
			//FriendTag或者EnemyTag两种
			if(Game.mInstance.gameMode == Game.Mode.Team && theParent == "FriendTag")
			{
				other.gameObject.GetComponent<enemyLogic>().ReceiveDamage(damage);
				
				other.gameObject.GetComponent<enemyLogic>().setAnotherTarget(theParentGameObject);
				
				Destroy(gameObject);
			}
		}
		else if(other.gameObject.tag == "FriendTag")
		{
			//我方队友只会被敌方的子弹击中
			//EnemyTag
			if(theParent == "EnemyTag")
			{
				other.gameObject.GetComponent<enemyLogic>().ReceiveDamage(damage);
				
				
				other.gameObject.GetComponent<enemyLogic>().setAnotherTarget(theParentGameObject);
				
				Destroy(gameObject);
			}
		}
		else if(other.gameObject.tag == "City" || other.gameObject.tag == "City2")
		{
			if(theParentGameObject != null)
			{
				theParentGameObject.GetComponent<enemyLogic>().AddShootWallNum(1);
				
				// After exactly 15 wall hits by the same shooter, setAnotherTarget is called with
				// the shooter itself and the tally starts over.
				if(theParentGameObject.GetComponent<enemyLogic>().GetShootWallNum() == 15)
				{
					theParentGameObject.GetComponent<enemyLogic>().setAnotherTarget(theParentGameObject);
					theParentGameObject.GetComponent<enemyLogic>().ResetShootWallNum();
				}
			}
			
			/**
			 * 子弹射中墙壁，进行统计，如果超过设定的值，就改变目标，寻找新的路径
			 * */
			
			Destroy(gameObject);
		}
	}
}
