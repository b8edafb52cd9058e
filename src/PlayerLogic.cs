/*
 * The shooter's own player, on the object "ExampleCharacter". It holds blood, lives (PeopleNum),
 * kills and deaths, and the weapon, status and fire point that the online manager streams.
 * A hit that takes blood to 0 or below costs one life and one death, and the player comes back
 * at a random spawn point with full blood; Game.Update ends the round once PeopleNum is below 0.
 * Online the player is first dead (and streamed so) for RESPAWN_WAIT seconds, then comes back.
 * Online hits arrive as the message PlayerDamageStrOnline("attackerId@damage"); a death caused
 * by one is reported back to the attacker, whose AddKillNumOnline counts the kill, puts it in
 * everyone's feed and adds it to the saved kill tally of the mode played.
 */
using UnityEngine;

public class PlayerLogic : MonoBehaviour {
	public const int MAX_BLOOD = 100;
	public const float RESPAWN_WAIT = 3.0f;
	
	public static PlayerLogic mInstance;
	
	public int blood = MAX_BLOOD;
	//剩余的生命数
	public int PeopleNum = 3;
	public int killedNum = 0;
	public int deadNum = 0;
	
	public WeaponType mWeaponType = WeaponType.Deagle;
	public PlayerStatus mStatus = PlayerStatus.idle;
	public Vector3 mFirePointPos;
	
	void Awake () {
		mInstance = this;
	}
	
	void OnDestroy () {
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	/// <summary>
	/// Lowers blood; at 0 or below one life is lost, the death is counted (in Team mode also as
	/// an enemy kill of our side) and the player respawns, online after RESPAWN_WAIT seconds dead
	/// (hits then do nothing). Returns true when the hit killed.
	/// </summary>
	public bool PlayerDamage(int damage)
	{
		if(mStatus == PlayerStatus.dead)
		{
			return false;
		}
		
		blood -= damage;
		
		if(blood > 0)
		{
			return false;
		}
		
		PeopleNum--;
		deadNum++;
		
		if(Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.Team)
		{
			Game.mInstance.EnemyKillWeNumInTeamMode++;
		}
		
		if(Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.LocalOnline)
		{
			blood = 0;
			mStatus = PlayerStatus.dead;
			Invoke("Respawn", RESPAWN_WAIT);
		}
		else
		{
			Respawn();
		}
		return true;
	}
	
	void Respawn()
	{
		blood = MAX_BLOOD;
		mStatus = PlayerStatus.idle;
		RandomPosition();
	}
	
	/// <summary>
	/// Moves the player to one of the spawn points "EnemyPositionBloodMap/EnemyPosition1..8":
	/// our side's points 1-4 in Team mode and for online cops, 5-8 for online robbers, any of
	/// the eight otherwise. A missing point leaves the player where it is.
	/// </summary>
	public void RandomPosition()
	{
		int first = 1, last = 8;
		
		if(Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.Team)
		{
			last = 4;
		}
		else if(Game.mInstance != null && Game.mInstance.gameMode == Game.Mode.LocalOnline && CNRMultiplayerManager.mInstance != null)
		{
			if(CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Cop)
			{
				last = 4;
			}
			else if(CNRMultiplayerManager.mInstance.myPlayerInfo.mTeam == TeamType.Robber)
			{
				first = 5;
			}
		}
		
		GameObject point = GameObject.Find("EnemyPositionBloodMap/EnemyPosition" + Random.Range(first, last + 1).ToString());
		
		if(point != null)
		{
			transform.position = point.transform.position;
		}
	}
	
	//联机模式下收到的伤害 "attackerId@damage"
	void PlayerDamageStrOnline(string param)
	{
		string[] parts = param.Split('@');
		
		if(PlayerDamage(int.Parse(parts[1])) && CNRMultiplayerManager.mInstance != null)
		{
			CNRMultiplayerManager.mInstance.sendMessageToPeersAdapt(new string[] { parts[0] }, "ExampleCharacter", "AddKillNumOnline", CNRMultiplayerManager.mInstance.myPlayerInfo.mId, false);
		}
	}
	
	//被我击杀的玩家发回的通知
	void AddKillNumOnline(string victimId)
	{
		killedNum++;
		
		CNRMultiplayerManager manager = CNRMultiplayerManager.mInstance;
		if(manager == null)
		{
			return;
		}
		manager.BroadcastKillEventMessageOnlineAdapt(victimId);
		if(manager.multiplayerMode == MultiMode.LocalWiFi)
		{
			manager.LocalMultiplayerKillDataAdd(1);
		}
		else
		{
			manager.WorldwideMultiplayerKillDataAdd(1);
		}
	}
}
