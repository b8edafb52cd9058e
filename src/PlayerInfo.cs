/*
 * Holds one player's networked state and converts it to and from one string of 18 fields joined by
 * '_'. PlayerInfoToString writes the fields in a fixed order and StringToPlayerInfo reads the same
 * indices back, so the two must change together. Vectors and quaternions go through their
 * ToString("F6") text and ParseFloatTuple. An id or nickname containing '_' adds fields, and
 * parsing then returns null.
 */
using UnityEngine;

public class PlayerInfo {
	
	public int mHp;
	public WeaponType mWeaponType = WeaponType.Deagle;
	public PlayerStatus mStatus = PlayerStatus.idle;
	public Vector3 mPosition;
	public Quaternion mBodyRotation;
	public Quaternion mGunRotation;
	/// <summary>
	/// The default id is the text null, not a null reference.
	/// </summary>
	public string mId = "null";
	public TeamType mTeam;
	
	public ConnectStatus mConnnectStatus = ConnectStatus.Nil;
	
	public string mNickName = "PlayerX";
	
	public Vector3 mFirePointPos; //战斗线Vector
	
	public int mKillNum;
	public int mDeadNum;
	
	public float mGameRoundTime;
	
	//个人成长系统
	public int mGunLv_MP5KA4 = 1;
	public int mGunLv_STW25 = 1;
	public int mGunLv_Deagle = 1;
	public int mGunLv_M87T = 1;
	
	public PlayerInfo()
	{
		
	}
	public PlayerInfo(string id)
	{
		mId = id;
	}
	
	public PlayerInfo(string id, string nickName)
	{
		mId = id;
		mNickName = nickName;
	}
	
	public static string PlayerInfoToString(PlayerInfo info)
	{
		string ret = string.Empty;
		// Field order: 0 hp, 1 weapon, 2 status, 3 position, 4 body rotation, 5 gun rotation, 6
		// id, 7 team, 8 connect status, 9 nickname, 10 fire point, 11 kills, 12 deaths, 13 round
		// time, 14 to 17 gun levels. Enums are written as ints, and vectors as (x, y, z) with six
		// decimals.
		ret = info.mHp.ToString() + '_' 
			+ ((int)info.mWeaponType).ToString() + '_' 
			+ ((int)info.mStatus).ToString() + '_' 
			+ info.mPosition.ToString("F6") + '_' 
			+ info.mBodyRotation.ToString("F6") + '_' 
			+ info.mGunRotation.ToString("F6") + '_' 
			+ info.mId + '_' 
			+ ((int)info.mTeam).ToString() + '_'
			+ ((int)info.mConnnectStatus).ToString() + '_'
			+ info.mNickName + '_'
			+ info.mFirePointPos.ToString("F6") + '_'
			+ info.mKillNum.ToString() + '_'
			+ info.mDeadNum.ToString() + '_'
			+ info.mGameRoundTime.ToString() + '_'
			+ info.mGunLv_MP5KA4.ToString() + '_'
		    + info.mGunLv_STW25.ToString() + '_'
		    + info.mGunLv_Deagle.ToString() + '_'
		    + info.mGunLv_M87T.ToString();
		
		return ret;
	}
	
	public static PlayerInfo StringToPlayerInfo(string str)
	{
		string[] parms = str.Split('_');
		
		// Anything but exactly 18 fields gives null, including text with an extra '_' in the id or
		// nickname.
		if (parms.Length != 18)
		{
			return null;
		}
		
		int hp, weaponType, status, team, connectStatus, killNum, deadNum;
		int gunLvMP5KA4, gunLvSTW25, gunLvDeagle, gunLvM87T;
		float gameRoundTime;
		
		// If any field fails to parse the whole result is null; no partial PlayerInfo is returned.
		if (!System.Int32.TryParse(parms[0], out hp)
		    || !System.Int32.TryParse(parms[1], out weaponType)
		    || !System.Int32.TryParse(parms[2], out status)
		    || !System.Int32.TryParse(parms[7], out team)
		    || !System.Int32.TryParse(parms[8], out connectStatus)
		    || !System.Int32.TryParse(parms[11], out killNum)
		    || !System.Int32.TryParse(parms[12], out deadNum)
		    || !System.Single.TryParse(parms[13], out gameRoundTime)
		    || !System.Int32.TryParse(parms[14], out gunLvMP5KA4)
		    || !System.Int32.TryParse(parms[15], out gunLvSTW25)
		    || !System.Int32.TryParse(parms[16], out gunLvDeagle)
		    || !System.Int32.TryParse(parms[17], out gunLvM87T))
		{
			return null;
		}
		
		float[] posValues = ParseFloatTuple(parms[3], 3);
		float[] bodyRotValues = ParseFloatTuple(parms[4], 4);
		float[] gunRotValues = ParseFloatTuple(parms[5], 4);
		float[] firePointPosValues = ParseFloatTuple(parms[10], 3);
		
		if (posValues == null || bodyRotValues == null || gunRotValues == null || firePointPosValues == null)
		{
			return null;
		}
		
		PlayerInfo ret = new PlayerInfo();
	    ret.mHp = hp;
	    // The enum casts accept any int, including values with no named member.
	    ret.mWeaponType = (WeaponType)weaponType;
		ret.mStatus = (PlayerStatus)status;
		
		ret.mPosition = new Vector3(posValues[0], posValues[1], posValues[2]);
		
		ret.mBodyRotation = new Quaternion(bodyRotValues[0], 
		                                    bodyRotValues[1],
		                                    bodyRotValues[2],
		                                    bodyRotValues[3]);
		
		ret.mGunRotation = new Quaternion(gunRotValues[0], 
		                                    gunRotValues[1],
		                                    gunRotValues[2],
		                                    gunRotValues[3]);
		
		ret.mId = parms[6];
		
		ret.mTeam = (TeamType)team;
		ret.mConnnectStatus = (ConnectStatus)connectStatus;
		
		ret.mNickName = parms[9];
		
		ret.mFirePointPos = new Vector3(firePointPosValues[0], firePointPosValues[1], firePointPosValues[2]);
		
		ret.mKillNum = killNum;
		ret.mDeadNum = deadNum;
		ret.mGameRoundTime = gameRoundTime;
		
		ret.mGunLv_MP5KA4 = gunLvMP5KA4;
		ret.mGunLv_STW25 = gunLvSTW25;
		ret.mGunLv_Deagle = gunLvDeagle;
		ret.mGunLv_M87T = gunLvM87T;
		
		return ret;
	}
	
	private static float[] ParseFloatTuple(string str, int count)
	{
		// Takes text such as (1.000000, 2.500000, -3.000000). The part between '(' and ')' is
		// split on commas and the first count parts are parsed; extra parts are ignored, and fewer
		// than count gives null. float.TryParse accepts the space that follows each comma.
		string[] outer = str.Split('(');
		if (outer.Length < 2)
		{
			return null;
		}
		
		string[] parts = outer[1].Split(')')[0].Split(',');
		if (parts.Length < count)
		{
			return null;
		}
		
		float[] values = new float[count];
		for (int i=0; i<count; i++)
		{
			if (!System.Single.TryParse(parts[i], out values[i]))
			{
				return null;
			}
		}
		return values;
	}
}
