/*
 * Holds one player's synchronized state and converts it to and from a single underscore-delimited
 * line of twenty fields. ParsePlayerInfoToString writes the fields in a fixed order, and
 * ParseStringToPlayerInfo reads them back by the same indices. ParsePlayerIdFromString pulls only
 * the id at index 6 without a full parse, and UpdateMySelf copies every field from another
 * instance. Because underscore separates fields, the id and nickname must not contain it.
 */
using UnityEngine;

public class CRPlayerInfo : MonoBehaviour {
	public int mHp;
	public CRHandheldStatus mWeaponType;
	public CRSurvivalStatus mStatus = CRSurvivalStatus.Alive;
	public Vector3 mPosition;
	public Quaternion mBodyRotation;
	public Quaternion mGunRotation;
	public string mId = "null";
	public CRTeamType mTeam;
	public CRConnectStatus mConnnectStatus = CRConnectStatus.Nil;
	public string mNickName = "PlayerX";
	public Vector3 mFirePointPos;
	public int mKillNum;
	public int mDeadNum;
	public float mGameRoundTime;
	public CRActionStatus mActionStatus;
	public CRServerOrClient mServerOrClient = CRServerOrClient.Client;
	public int mWinOrLose = 255;
	public CRThemeType mThemeType;
	public string mSkinName = "Skin_1";
	public CRTeamLogo mTeamLogo;
	
	public CRPlayerInfo() {}
	public CRPlayerInfo(string id) {
		mId = id;
	}
	public CRPlayerInfo(string id, string nickName) {
		mId = id;
		mNickName = nickName;
	}

	/// <summary>
	/// Copies every synced value, including the id, so this instance takes on the other's identity
	/// as well as its state.
	/// </summary>
	public void UpdateMySelf(CRPlayerInfo newInfo) {
		mHp = newInfo.mHp;
		mWeaponType = newInfo.mWeaponType;
		mStatus = newInfo.mStatus;
		mPosition = newInfo.mPosition;
		mBodyRotation = newInfo.mBodyRotation;
		mGunRotation = newInfo.mGunRotation;
		mId = newInfo.mId;
		mTeam = newInfo.mTeam;
		mConnnectStatus = newInfo.mConnnectStatus;
		mNickName = newInfo.mNickName;
		mFirePointPos = newInfo.mFirePointPos;	
		mKillNum = newInfo.mKillNum;
		mDeadNum = newInfo.mDeadNum;
		mGameRoundTime = newInfo.mGameRoundTime;
		mActionStatus = newInfo.mActionStatus;
		mServerOrClient = newInfo.mServerOrClient;
		mWinOrLose = newInfo.mWinOrLose;
		mThemeType = newInfo.mThemeType;
		mSkinName = newInfo.mSkinName;
		mTeamLogo = newInfo.mTeamLogo;
	}
	
	public void GetWinOrLoseStatus() {
	}

	/// <summary>
	/// Returns false and changes nothing for null input, a field count other than twenty, or any
	/// unparsable numeric field; fields 6, 9 and 18 are taken as raw text.
	/// </summary>
	public bool ParseStringToPlayerInfo(string str) {
		if(str == null) return false;
		string[] sArray = str.Split('_');
		if(sArray.Length != 20) return false;
		
		int hp, weaponType, status, team, connectStatus, killNum, deadNum;
		int actionStatus, serverOrClient, winOrLose, themeType, teamLogo;
		float gameRoundTime;
		float[] position, bodyRotation, gunRotation, firePointPos;
		// Vectors and quaternions arrive as Unity's ToString("F6") text, such as "(1.000000, 2.000000, 3.000000)", so
		// they go through TryParseFloatTuple with their component count.
		if(!int.TryParse(sArray[0], out hp) ||
			!int.TryParse(sArray[1], out weaponType) ||
			!int.TryParse(sArray[2], out status) ||
			!TryParseFloatTuple(sArray[3], 3, out position) ||
			!TryParseFloatTuple(sArray[4], 4, out bodyRotation) ||
			!TryParseFloatTuple(sArray[5], 4, out gunRotation) ||
			!int.TryParse(sArray[7], out team) ||
			!int.TryParse(sArray[8], out connectStatus) ||
			!TryParseFloatTuple(sArray[10], 3, out firePointPos) ||
			!int.TryParse(sArray[11], out killNum) ||
			!int.TryParse(sArray[12], out deadNum) ||
			!float.TryParse(sArray[13], out gameRoundTime) ||
			!int.TryParse(sArray[14], out actionStatus) ||
			!int.TryParse(sArray[15], out serverOrClient) ||
			!int.TryParse(sArray[16], out winOrLose) ||
			!int.TryParse(sArray[17], out themeType) ||
			!int.TryParse(sArray[19], out teamLogo)) {
			return false;
		}
		
		// Assignment begins only after every parse has succeeded, so a bad line never leaves a
		// half-updated player.
		mHp = hp;
		mWeaponType = (CRHandheldStatus)weaponType;
		mStatus = (CRSurvivalStatus)status;
		mPosition = new Vector3(position[0], position[1], position[2]);
		mBodyRotation = new Quaternion(bodyRotation[0], bodyRotation[1], 
										bodyRotation[2], bodyRotation[3]);
		mGunRotation = new Quaternion(gunRotation[0], gunRotation[1], 
										gunRotation[2], gunRotation[3]);
		mId = sArray[6];
		mTeam = (CRTeamType)team;
		mConnnectStatus = (CRConnectStatus)connectStatus;
		mNickName = sArray[9];
		mFirePointPos = new Vector3(firePointPos[0], firePointPos[1], firePointPos[2]);
		mKillNum = killNum;
		mDeadNum = deadNum;
		mGameRoundTime = gameRoundTime;
		mActionStatus = (CRActionStatus)actionStatus;
		mServerOrClient = (CRServerOrClient)serverOrClient;
		mWinOrLose = winOrLose;
		mThemeType = (CRThemeType)themeType;
		mSkinName = "Skin_" + sArray[18];
		mTeamLogo = (CRTeamLogo)teamLogo;
		return true;
	}
	
	/// <summary>
	/// Takes the text between the first "(" and the next ")", splits it on commas and parses the
	/// first count values, ignoring any extras. For "(1.0, 2.0, 3.0)" with count 3 it gives {1, 2,
	/// 3}. A missing "(", too few values or a bad number returns false with values null.
	/// </summary>
	private static bool TryParseFloatTuple(string str, int count, out float[] values) {
		values = null;
		string[] parts = str.Split('(');
		if(parts.Length < 2) return false;
		string[] tempArray = parts[1].Split(')')[0].Split(',');
		if(tempArray.Length < count) return false;
		float[] result = new float[count];
		for(int i = 0; i < count; i++) {
			if(!float.TryParse(tempArray[i], out result[i])) return false;
		}
		values = result;
		return true;
	}
	
	/// <summary>
	/// The field order must match the indices in ParseStringToPlayerInfo, and enums go out as
	/// integers. Only the part of mSkinName after its first underscore is sent, so "Skin_1" goes
	/// out as "1" and is read back as "Skin_1".
	/// </summary>
	public string ParsePlayerInfoToString() {
		string resultStr = string.Empty;
		resultStr = mHp.ToString() + '_' + 
					((int)mWeaponType).ToString() + '_' + 
					((int)mStatus).ToString() + '_' +
					mPosition.ToString("F6") + '_' + 
					mBodyRotation.ToString("F6") + '_' + 
					mGunRotation.ToString("F6") + '_' + 
					mId + '_' +  
					((int)mTeam).ToString() + '_' + 
					((int)mConnnectStatus) + '_' + 
					mNickName + '_' + 
					mFirePointPos.ToString("F6") +'_' +
					mKillNum.ToString() + '_' +
					mDeadNum.ToString() + '_' +
					mGameRoundTime.ToString() + '_' +
					((int)mActionStatus).ToString() + '_' +
					((int)mServerOrClient).ToString() + '_' +
					mWinOrLose.ToString()+ '_' +
					((int)mThemeType).ToString()+ '_'+
					mSkinName.Split('_')[1]	+ '_' + 
					((int)mTeamLogo).ToString();
		return resultStr;			
	}
	
	/// <summary>
	/// Any line with more than six fields gives its seventh field, unchecked; null or shorter input
	/// gives an empty string.
	/// </summary>
	public static string ParsePlayerIdFromString(string str) {
		if(str == null) return string.Empty;
		string[] sArray = str.Split('_');		
		if(sArray.Length <= 6) return string.Empty;
		return sArray[6];
	}
}
