/*
 * Runs one combat round. It picks the mode from the loaded scene name, spawns the opening bots,
 * tops bot counts up on a frame schedule, and saves kill records when it is destroyed. Other
 * scripts reach it through the static mInstance set in Awake. Pause, resume, restart, mode and
 * chat requests arrive through static UIMenuDirector events, which Awake subscribes and OnDisable
 * removes. Bots spawn at the named points EnemyPosition1 to 8: in Team mode points 1 to 4 are for
 * friends and 5 to 8 for enemies, while Kill mode uses all eight in turn.
 */
using UnityEngine;
using System;

public class Game : MonoBehaviour {
	//游戏模式的枚举类型声明
	public enum Mode{Kill = 0, Team = 1, LocalOnline = 2, SinglePlayer = 3, CNR = 4};
	
	//Game类的实例对象，其他文件均通过这个变量来访问该实例
	public static Game mInstance;
	
	//可能出现的敌人
	public Transform enemyBot1;
	public Transform enemyBot2;
	public Transform enemyBot3;
	public Transform enemyBot4;
	/// <summary>
	/// Holds the prefab chosen by the most recent randomEnemyBot call. Every enemy Instantiate
	/// reads it, so that call must come first.
	/// </summary>
	public Transform enemyBot;
	public Transform friendBot;
	
	//游戏模式
	public Mode gameMode;
	//杀死敌人的数量
	public int IKillEnemyNum;
	public int WeKillEnemyNumInTeamMode;
	public int EnemyKillWeNumInTeamMode;
	
	//最多容许的敌人个数，超过这个数后， 就不再生成敌人了
	public int enemyBotNum = 5;
	
	GameObject goPause = null;
	GameObject goJoyStick = null;
	
	/// <summary>
	/// True while paused. The IsPause object's renderer is shown when the game is unpaused and
	/// hidden when it is paused.
	/// </summary>
	public bool PauseState = false;
	
	/// <summary>
	/// One flag per Kill-mode spawn point, set when spawnRandomNum hands that point out.
	/// </summary>
	bool[] bRandomFlag = new bool[8];
	
	/// <summary>
	/// The best single-round count is only raised, never lowered, and the total always grows by
	/// this round's kills. Team mode also records IKillEnemyNum, not the team counters.
	/// </summary>
	void OnDestroy()
	{
		if(gameMode == Mode.Kill)
		{
			//用于KillMode
			/// <summary>
			/// 存储两个数据，一个是历史单次击毙敌人的记录、另一个是总击毙人数的记录，该数据会在记分牌敌人中使用
			/// 两个都是使用PlayerPrefs来存储的数据
			/// </summary>
			if(PlayerPrefs.GetInt("KillModeSingleRoundKilling", 0) < IKillEnemyNum)
			{
				PlayerPrefs.SetInt("KillModeSingleRoundKilling", IKillEnemyNum);
			}
			
			PlayerPrefs.SetInt("KillModeTotalKilling", PlayerPrefs.GetInt("KillModeTotalKilling", 0) + IKillEnemyNum);
		}
		
		if(gameMode == Mode.Team)
		{
			if(PlayerPrefs.GetInt("TeamModeSingleRoundKilling", 0) < IKillEnemyNum)
			{
				PlayerPrefs.SetInt("TeamModeSingleRoundKilling", IKillEnemyNum);
			}
			
			PlayerPrefs.SetInt("TeamModeTotalKilling", PlayerPrefs.GetInt("TeamModeTotalKilling", 0) + IKillEnemyNum);
		}
		
		
		// Cleared only if it still points here, so it never clears a reference that another Game
		// instance has since taken.
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	// Use this for initialization
	void Awake () {
		mInstance = this;
		goPause = GameObject.Find("IsPause");
		goJoyStick = GameObject.Find ("VCAnalogJoystick");
		
		// A visible renderer marks the unpaused state; this line and PauseState start the round
		// unpaused.
		goPause.renderer.enabled = true;

		PauseState = false;
		
		enemyBotNum = 6;
		
		///设置游戏的模式，如果一进入场景就直接是一个准备状态
		if(Application.loadedLevelName == "FreeRun")
		{
			//如果游戏场景是FreeRun,就说明游戏模式是杀戮模式
			gameMode = Mode.Kill;
		}
		else if(Application.loadedLevelName == "FreeRun2")
		{
			//团队模式
			gameMode = Mode.Team;
		}
		else if(Application.loadedLevelName == "FreeRun3" || Application.loadedLevelName == "FreeRun4" || Application.loadedLevelName == "FreeRun5" || Application.loadedLevelName == "FreeRun6" || Application.loadedLevelName == "FreeRun7" || Application.loadedLevelName == "FreeRun8" || Application.loadedLevelName == "FreeRun9" || Application.loadedLevelName == "FreeRun10" || Application.loadedLevelName == "FreeRun3_1" || Application.loadedLevelName == "FreeRun4_1" || Application.loadedLevelName == "FreeRun5_1" || Application.loadedLevelName == "FreeRun6_1" || Application.loadedLevelName == "FreeRun7_1" || Application.loadedLevelName == "FreeRun8_1" || Application.loadedLevelName == "FreeRun9_1" || Application.loadedLevelName == "FreeRun10_1")
		{
			//如果是这几个场景，就是联机模式
			gameMode = Mode.LocalOnline;
		}
		
		
		// These events are static, so the handlers stay attached until OnDisable removes them.
		UIMenuDirector.OnModSelect += new UIMenuDirector.GameModSelectEventHandler(OnModSelect);
		
		UIMenuDirector.OnGamePaused += new UIMenuDirector.GamePauseEventHandler(OnGamePaused);
		UIMenuDirector.OnGameResume += new UIMenuDirector.GameResumeEventHandler(OnGameResume);
		UIMenuDirector.OnGameRestart += new UIMenuDirector.GameRestartEventHandler(OnGameRestart);
		UIMenuDirector.OnGameMenu += new UIMenuDirector.GameMenuEventHandler(OnGameMenu);
		
		//局域网的聊天软件
		UIMenuDirector.OnSendMsg += new UIMenuDirector.SendMsgEventHandler(OnSendMsg);
		
		for (int i = 0; i < 8; i++)
		{
			bRandomFlag[i] = false;
		}
	}
	
	void Start()
	{
		/// 如果是杀戮模式，在开始的的时候，需要初始化出两个enemy
		/// 如果是团队模式，生成4个敌人
		
		Vector3 pos = Vector3.zero;
		
		if(gameMode == Mode.Kill)
		{
			// randomEnemyBot runs before each Instantiate, so every bot can be a different prefab.
			randomEnemyBot();
			
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition1").transform.position;
			
			Instantiate(enemyBot, pos, Quaternion.identity);
			
			randomEnemyBot();


			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition2").transform.position;
			
			Instantiate(enemyBot, pos, Quaternion.identity);
		}
		else if(gameMode == Mode.Team)
		{

			randomEnemyBot();


			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition5").transform.position;
			Instantiate(enemyBot, pos, Quaternion.identity);
			
			randomEnemyBot();


			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition6").transform.position;
			Instantiate(enemyBot, pos, Quaternion.identity);
			
			randomEnemyBot();



			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition7").transform.position;
			Instantiate(enemyBot, pos, Quaternion.identity);
			
			randomEnemyBot();


			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition8").transform.position;
			Instantiate(enemyBot, pos, Quaternion.identity);
			
			
			
			//相应生产己方的友军
			//FriendBot
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition1").transform.position;
			Instantiate(friendBot, pos, Quaternion.identity);
			
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition2").transform.position;
			Instantiate(friendBot, pos, Quaternion.identity);
			
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition3").transform.position;
			Instantiate(friendBot, pos, Quaternion.identity);
			
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition4").transform.position;
			Instantiate(friendBot, pos, Quaternion.identity);
		}
		else if(gameMode == Mode.LocalOnline)
		{
			//联机模式
		}
	}
	
	void randomEnemyBot()
	{
		
		// Integer Range excludes the upper bound and gives 1 to 4, so the default branch is not
		// reached.
		int r = UnityEngine.Random.Range(1, 5);

		switch(r) 
		{
		case 1:
			enemyBot = enemyBot1;
			break;
		case 2:
			enemyBot = enemyBot2;
			break;
		case 3:
			enemyBot = enemyBot3;
			break;
		case 4:
			enemyBot = enemyBot4;
			break;
		default:
			enemyBot = enemyBot1;
			break;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
	
		
		// Online rounds skip bot spawning and blood cleanup entirely.
		if(gameMode == Mode.LocalOnline)
		{
			//在线模式
			return;
		}
		
		
		//删除区域的血花
		GameObject[] BloodList = GameObject.FindGameObjectsWithTag("BloodTag");
		
		// Every 30th frame, all current blood effects are scheduled for removal two seconds later.
		if(Time.frameCount % 30==0) {
			foreach (GameObject BloodInstance in BloodList)
			{
				Destroy(BloodInstance.gameObject, 2.0f);
			}
		}
		
		// A negative PeopleNum ends the round. It is clamped to 0, the game enters the paused
		// state, and Update returns before any spawning for this frame.
		if(PlayerLogic.mInstance.PeopleNum < 0)
		{
			PlayerLogic.mInstance.PeopleNum = 0;
			
			goPause.renderer.enabled = false;
			mInstance.PauseState = true;
			
			//团队模式
			if(gameMode == Mode.Team && (WeKillEnemyNumInTeamMode - EnemyKillWeNumInTeamMode) > 0)
			{
			}
			
			return;
		}
		
		// At most one enemy is added per check. Starting from 2, it takes four checks, about 200
		// frames, to reach 6 if none die.
		if(Time.frameCount % 50==0 && gameMode == Mode.Kill)
		{
			//50帧的时候查看enemy标签的物体数量，如果不够的话，就生成enemy
			GameObject[] botList = GameObject.FindGameObjectsWithTag("EnemyTag");
			
			//游戏中有了6个敌人，就不再生成敌人了
			if(botList.Length < enemyBotNum)
			{
				generateEnemy();
			}
		}
		
		//团队模式在机器运行的过程中随机生成怪物
		if(Time.frameCount % 10==0 && gameMode == Mode.Team)
		{
			/// 生成怪物包括:生产己方的士兵和敌方的士兵
			//random different level of Enemy and Friend
			GameObject[] botList = GameObject.FindGameObjectsWithTag("EnemyTag");
			
			// (int)(6 * 1.5) = 9 enemies are allowed against 6 friends. Each side gets at most one
			// new bot per 10-frame check.
			if(botList.Length < (int)((float)enemyBotNum * 1.5))
			{
				generateEnemyInTeam();
			}
			
			botList = GameObject.FindGameObjectsWithTag("FriendTag");
			
			if(botList.Length < enemyBotNum)
			{
				generateFriend();
			}
			
		}
		
	}
	
	void generateFriend()
	{
		Vector3 pos = Vector3.zero;
		
		int a = UnityEngine.Random.Range(1, 5);
		switch(a)
		{
		case 1:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition1").transform.position;
			break;
		case 2:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition2").transform.position;
			break;
		case 3:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition3").transform.position;
			break;
		case 4:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition4").transform.position;
			break;
		default:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition1").transform.position;
			break;	
		}
		
		Instantiate(friendBot, pos, Quaternion.identity);
	}
	
	void generateEnemyInTeam()
	{
		Vector3 pos = Vector3.zero;
		
		int a = UnityEngine.Random.Range(1, 5);
		switch(a)
		{
		case 1:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition5").transform.position;
			break;
		case 2:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition6").transform.position;
			break;
		case 3:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition7").transform.position;
			break;
		case 4:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition8").transform.position;
			break;
		default:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition5").transform.position;
			break;	
		}
		
		randomEnemyBot();
		
		// Any exception from Instantiate here is caught and ignored, so a failed spawn just skips
		// this check.
		try
		{
			Instantiate(enemyBot, pos, Quaternion.identity);
		}
		catch(Exception)
		{
			
		}
		
	}
	
	/**
	 * 不会在相同的两个点生成两个敌人
	 * */
	int spawnRandomNum()
	{

		// Hands out indices 0 to 7 in order, not at random, by taking the first unused flag. Once
		// all eight are used, the flags are cleared and 0 is returned, so nine calls give 0, 1, up
		// to 7, then 0 again.
		for(int i = 0; i < 8; i++)
		{
			if(!bRandomFlag[i])
			{
				bRandomFlag[i] = true;
				return i;
			}
		}
		
		for(int j = 0; j < 8; j++)
		{
			bRandomFlag[j] = false;
		}
		
		bRandomFlag[0] = true; 
		return 0;
	}

	
	void generateEnemy()
	{
		Vector3 pos = Vector3.zero;
		

		// Shifts the 0 to 7 index to the 1 to 8 point names, so Kill mode cycles its spawns
		// through all eight points.
		int a = spawnRandomNum() + 1;
		switch(a)
		{
		case 1:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition1").transform.position;
			break;
		case 2:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition2").transform.position;
			break;
		case 3:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition3").transform.position;
			break;
		case 4:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition4").transform.position;
			break;
		case 5:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition5").transform.position;
			break;
		case 6:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition6").transform.position;
			break;
		case 7:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition7").transform.position;
			break;
		case 8:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition8").transform.position;
			break;
		default:
			pos = GameObject.Find("EnemyPositionBloodMap/EnemyPosition1").transform.position;
			break;	
		}
		
		randomEnemyBot();
		
		Instantiate(enemyBot, pos, Quaternion.identity);
	}
	
	#region OnDisable 事件处理弹出菜单

	//Menu 的回调函数
	void OnDisable()
	{
		//Menu 的回调函数
		UIMenuDirector.OnModSelect -= OnModSelect;
		
		UIMenuDirector.OnGamePaused -= OnGamePaused;
		UIMenuDirector.OnGameResume -= OnGameResume;
		UIMenuDirector.OnGameRestart -= OnGameRestart;
		UIMenuDirector.OnGameMenu -= OnGameMenu;
		
		//局域网的聊天软件
		UIMenuDirector.OnSendMsg -= OnSendMsg;
	}
	
	
	//游戏模式的响应函数
	void OnModSelect(UIMenuDirector.SceneModTag sTag)
	{
		// Any tag without a case leaves gameMode unchanged.
		switch(sTag){
		case UIMenuDirector.SceneModTag.SceneModTag_1:
			{
				gameMode = Game.Mode.Kill;
				break;
			}
		case UIMenuDirector.SceneModTag.SceneModTag_2:
			{
				gameMode = Game.Mode.Team;
				break;
			}
		case UIMenuDirector.SceneModTag.SceneModTag_4:
			{
				gameMode = Game.Mode.LocalOnline;
				break;
			}
		case UIMenuDirector.SceneModTag.SceneModTag_5:
			{
				gameMode = Game.Mode.SinglePlayer;
				break;
			}
			
		case UIMenuDirector.SceneModTag.SceneModTag_6:
			{
				gameMode = Game.Mode.CNR;
				break;
			}
		}
	}
	
	
	void OnGamePaused()
	{
		goPause.renderer.enabled = false;
		PauseState = true;
	}
	
	void OnGameResume()
	{
		goPause.renderer.enabled = true;
		PauseState = false;
	}
	
	void OnGameRestart()
	{
		// Reloads the current scene. Destroying this object along the way saves the round's kill
		// records in OnDestroy.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void OnGameMenu()
	{
	}
	
	//局域网作战的聊天软件
	void OnSendMsg(string sendmsg)
	{
		// Sends "nickname : message" to the other players through the multiplayer manager's
		// singleton.
		CNRMultiplayerManager.mInstance.BroadcastMessageOnline(CNRMultiplayerManager.mInstance.GetMyNickName() + " : " + sendmsg);
		
	}
	#endregion
}
