/*
 * Coins and weapon levels, kept in PlayerPrefs. The weapon levels (1 to 3) lie under the keys
 * "AK", "M4", "Deagle" and "Rifle", which the multiplayer manager reads too. The coins are the one
 * balance of the game, shared with GrowthManagerKit.
 */
using UnityEngine;

public static class UserDataKit
{
	public enum Weapon_Type
	{
		AK,
		M4,
		Deagle,
		Rifle,
	}

	public const string COINS_KEY = "Coins";

	public static int GetCoins()
	{
		return PlayerPrefs.GetInt(COINS_KEY, 0);
	}

	public static void SubCoins(int num)
	{
		PlayerPrefs.SetInt(COINS_KEY, GetCoins() - num);
	}

	public static int GetWeaponLevel(Weapon_Type type)
	{
		return PlayerPrefs.GetInt(type.ToString(), 1);
	}

	public static void SetWeaponLevel(Weapon_Type type, int level)
	{
		PlayerPrefs.SetInt(type.ToString(), Mathf.Clamp(level, 1, 3));
	}
}
