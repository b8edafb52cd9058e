/*
 * The player's own records, kept in PlayerPrefs so they outlive a restart: first use, rating and
 * recommend answers, won rounds, the nickname and room name, and the online round time in minutes.
 * The nickname lies under the same key the multiplayer managers use.
 */
using UnityEngine;

public static class UserDataController
{
	public const string NICKNAME_KEY = "LocalMultiplayerNickName";
	public const string ROOMNAME_KEY = "LocalMultiplayerRoomName";

	private static string[] tips;

	public static bool IsFirstUseApp()
	{
		return PlayerPrefs.GetInt("IsFirstUseApp", 1) == 1;
	}

	public static void SetIsFirstUseApp()
	{
		PlayerPrefs.SetInt("IsFirstUseApp", 0);
	}

	public static bool HasRatedInAppstore()
	{
		return PlayerPrefs.GetInt("HasRatedInAppstore", 0) == 1;
	}

	// Rated now or never to be asked again: either way the rating popup is done with.
	public static void VerifyAppstoreRating()
	{
		PlayerPrefs.SetInt("HasRatedInAppstore", 1);
	}

	public static bool HasDownloadedRecommend()
	{
		return PlayerPrefs.GetInt("HasDownloadedRecommend", 0) == 1;
	}

	public static void VerifyDownloadRecommend()
	{
		PlayerPrefs.SetInt("HasDownloadedRecommend", 1);
	}

	public static int GetVictoryRoundNum()
	{
		return PlayerPrefs.GetInt("VictoryRoundNum", 0);
	}

	public static void AddOneVictoryRoundNum()
	{
		PlayerPrefs.SetInt("VictoryRoundNum", GetVictoryRoundNum() + 1);
	}

	// One line of Resources/Tips.txt, picked at random.
	public static string GetRandomTips()
	{
		if (tips == null)
		{
			tips = (Resources.Load("Tips") as TextAsset).text.Replace("\r", "").Split(new char[] {'\n'}, System.StringSplitOptions.RemoveEmptyEntries);
		}
		return tips[Random.Range(0, tips.Length)];
	}

	public static string GetMyNickName()
	{
		return PlayerPrefs.GetString(NICKNAME_KEY, "New Player");
	}

	public static string GetMyRoomName()
	{
		return PlayerPrefs.GetString(ROOMNAME_KEY, "New Room");
	}

	public static int GetRoundTimeSetting()
	{
		return PlayerPrefs.GetInt("RoundTimeSetting", 15);
	}

	public static void SetRoundTimeSetting(int minutes)
	{
		PlayerPrefs.SetInt("RoundTimeSetting", minutes);
	}
}
