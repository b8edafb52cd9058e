/*
 * The shooter's own player, on the object "ExampleCharacter". It holds blood, lives (PeopleNum),
 * kills and deaths, and the weapon, status and fire point that the online manager streams.
 * A hit that takes blood to 0 or below costs one life and one death, and the player comes back
 * at a random spawn point with full blood; Game.Update ends the round once PeopleNum is below 0.
 * Online hits arrive as the message PlayerDamageStrOnline("attackerId@damage"); a death caused
 * by one is reported back to the attacker, whose AddKillNumOnline counts the kill.
 */
using UnityEngine;

public class PlayerLogic : MonoBehaviour {
	public const int MAX_BLOOD = 100;
	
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
	/// an enemy kill of our side) and the player respawns. Returns true when the hit killed.
	/// </summary>
	public bool PlayerDamage(int damage)
	{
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
		
		blood = MAX_BLOOD;
		RandomPosition();
		return true;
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
	}
}
