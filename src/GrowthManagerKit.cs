/*
 * The player's growth, kept in PlayerPrefs: coins (the balance UserDataKit holds), the 20 skins of
 * Resources/SkinList.txt (name,display name,price,head material,body material; a skin priced 0 is
 * unlocked from the start), the theme packs, the sprint potions, and the nickname and room name
 * that UserDataController reads.
 */
using UnityEngine;

public static class GrowthManagerKit
{
	private static string[][] skinRows;

	public static int GetCoins()
	{
		return UserDataKit.GetCoins();
	}

	public static void AddCoins(int num)
	{
		PlayerPrefs.SetInt(UserDataKit.COINS_KEY, GetCoins() + num);
	}

	private static string[][] SkinRows()
	{
		if (skinRows == null)
		{
			string[] lines = (Resources.Load("SkinList") as TextAsset).text.Replace("\r", "").Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
			skinRows = new string[lines.Length][];
			for (int i = 0; i < lines.Length; i++)
			{
				skinRows[i] = lines[i].Split(',');
			}
		}
		return skinRows;
	}

	public static string[] GetAllSkinNameList()
	{
		string[][] rows = SkinRows();
		string[] names = new string[rows.Length];
		for (int i = 0; i < rows.Length; i++)
		{
			names[i] = rows[i][0];
		}
		return names;
	}

	// A fresh copy each call; an unknown name gives the first skin, the one every player starts in.
	public static GSkinItemInfo GetSkinItemInfoByName(string name)
	{
		string[][] rows = SkinRows();
		string[] row = rows[0];
		foreach (string[] r in rows)
		{
			if (r[0] == name) row = r;
		}
		GSkinItemInfo info = new GSkinItemInfo();
		info.mName = row[0];
		info.mNameDisplay = row[1];
		info.mPrice = int.Parse(row[2]);
		info.mHeadMaterialName = row[3];
		info.mBodyMaterialName = row[4];
		info.mIsEnabled = PlayerPrefs.GetInt(info.mName + "_Enabled", info.mPrice == 0 ? 1 : 0) == 1;
		return info;
	}

	public static GSkinItemInfo GetCurSettedSkinInfo()
	{
		return GetSkinItemInfoByName(PlayerPrefs.GetString("CurSettedSkin", SkinRows()[0][0]));
	}

	// Unlocks a skin for its price; fails when the coins fall short. An unlocked skin costs nothing more.
	public static bool EnableSkinByName(string name)
	{
		GSkinItemInfo info = GetSkinItemInfoByName(name);
		if (info.mName != name) return false;
		if (info.mIsEnabled) return true;
		if (GetCoins() < info.mPrice) return false;
		UserDataKit.SubCoins(info.mPrice);
		PlayerPrefs.SetInt(name + "_Enabled", 1);
		return true;
	}

	public static bool SetCurSettedSkin(string name)
	{
		GSkinItemInfo info = GetSkinItemInfoByName(name);
		if (info.mName != name || !info.mIsEnabled) return false;
		PlayerPrefs.SetString("CurSettedSkin", name);
		return true;
	}

	public static CRThemeType GetCurTheme()
	{
		return (CRThemeType)PlayerPrefs.GetInt("CurTheme", (int)CRThemeType.ThemeNormal);
	}

	// Only an unlocked theme can be worn.
	public static void SetCurTheme(CRThemeType type)
	{
		if (IsThemeUnlocked(type)) PlayerPrefs.SetInt("CurTheme", (int)type);
	}

	public static bool IsThemeUnlocked(CRThemeType type)
	{
		return type == CRThemeType.ThemeNormal || PlayerPrefs.GetInt("ThemeUnlocked_" + type, 0) == 1;
	}

	public static void UnlockTheme(CRThemeType type)
	{
		PlayerPrefs.SetInt("ThemeUnlocked_" + type, 1);
	}

	public static int GetCurSprintPotionNum()
	{
		return PlayerPrefs.GetInt("SprintPotionNum", 0);
	}

	public static void AddSprintPotions(int num)
	{
		PlayerPrefs.SetInt("SprintPotionNum", GetCurSprintPotionNum() + num);
	}

	public static bool UseOneSprintPotion()
	{
		int num = GetCurSprintPotionNum();
		if (num <= 0) return false;
		PlayerPrefs.SetInt("SprintPotionNum", num - 1);
		return true;
	}

	public static string GetMyNickName()
	{
		return UserDataController.GetMyNickName();
	}

	// An empty name is not saved, so an emptied name field gets the saved name back.
	public static void SetMyNickName(string name)
	{
		if (name != string.Empty) PlayerPrefs.SetString(UserDataController.NICKNAME_KEY, name);
	}

	public static string GetMyRoomName()
	{
		return UserDataController.GetMyRoomName();
	}

	public static void SetMyRoomName(string name)
	{
		PlayerPrefs.SetString(UserDataController.ROOMNAME_KEY, name);
	}
}
