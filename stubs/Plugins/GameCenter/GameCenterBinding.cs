// Stand-in for the Prime31 GameCenter plug-in (sign-in service): sign-in succeeds; shown boards and
// reported scores are recorded and logged.
using System.Collections.Generic;

public enum GameCenterLeaderboardTimeScope { Today, Week, AllTime }

public static class GameCenterBinding
{
	public static bool Authenticated;
	public static GameCenterLeaderboardTimeScope? LastLeaderboardShown;
	public static readonly List<(long score, string leaderboardId)> ReportedScores = new List<(long, string)>();

	public static void authenticateLocalPlayer() { Authenticated = true; }
	public static bool isPlayerAuthenticated() { return Authenticated; }
	public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope scope) { LastLeaderboardShown = scope; UnityEngine.Debug.Log("GameCenter: leaderboard shown, " + scope); }
	public static void reportScore(long score, string leaderboardId) { ReportedScores.Add((score, leaderboardId)); UnityEngine.Debug.Log("GameCenter: score " + score + " reported to " + leaderboardId); }
}
