// Jobs E1-E4: the shooter's multiplayer maps over GameKit (FreeRun3) and Photon (FreeRun3_1).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Shooter multiplayer scenarios on the same GameKit and Photon bindings, checked through
/// CNRMultiplayerManager, PlayerLogic and the HUD.
/// </summary>
public class MultiplayerShooterTests : GameTest
{
	const string Lobby = "UIRoot/Panel(Lobby)/";

	// A remote player's PlayerInfo string: id, team (1 cop, 2 robber), connect status (3 ready, 5 in game);
	// state is "hp_weapon_status" (status 2 walk, 4 dead).
	static string Info(string id, int team, int status, string name, string pos = "(3, 0, 4)", int kills = 0, string state = "100_1_2")
	{
		// The default state 100_1_2 is full health, weapon 1 and walking; "0_1_4" reports the
		// player dead, which the avatar test uses.
		return state + "_" + pos + "_(0, 0, 0, 1)_(0, 0, 0, 1)_" + id + "_" + team + "_" + status + "_" + name + "_(0, 0, 0)_" + kills + "_0_5_1_1_1_1";
	}

	static void Peer(string id, int team, int status, string name, string pos = "(3, 0, 4)")
	{
		// Connects the peer only the first time its id is seen, so repeated calls just deliver a
		// new info line.
		if (!GameKitManager.connectedPeers.Contains(id)) GameKitBinding.HostConnectPeer(id, name);
		GameKitBinding.HostReceive(id, "CNRMultiplayerManager", "OtherPlayersInfoToLocation", Info(id, team, status, name, pos));
	}

	// Local Wi-Fi map, in the game as a robber.
	static void PlayLocalAsRobber()
	{
		Player.Start("FreeRun3");
		// Picks the robber team and starts; the tick lets the game take over from the lobby.
		Run("tick\nclick " + Lobby + "RobberBtn\nclick " + Lobby + "StartBtn\ntick");
	}

	// Online map in a Photon room with remote players 2 and 3 (cops, in game); returns after the lobby's Go.
	static void PlayOnline(bool go = true)
	{
		Player.Start("FreeRun3_1");
		// Connecting and creating the room each get a tick; the two joiners become Photon players
		// 2 and 3, both cops in game.
		PhotonNetwork.ConnectUsingSettings("1.0");
		Run("tick");
		PhotonNetwork.CreateRoom("Fun_FreeRun3_1", true, true, 8);
		Run("tick");
		foreach (string n in new[] { "Bob", "Ann" })
		{
			int id = PhotonNetwork.HostPlayerJoin(n);
			PhotonNetwork.HostRPC(id, "OtherPlayersInfoToLocationOnline", Info(id.ToString(), 1, 5, n));
			PhotonNetwork.HostRPC(id, "OtherPlayersInfoToLocationOnline", Info(id.ToString(), 1, 5, n));
		}
		// The online lobby test reads the room count and the player labels after these 32 ticks.
		Run("tick 32");
		if (go) Run("click " + Lobby + "GoBtn\ntick");
	}

	/// <summary>
	/// Read afresh each time, since a scene load creates a new manager.
	/// </summary>
	static CNRMultiplayerManager M { get { return CNRMultiplayerManager.mInstance; } }

	[Fact]
	public void LocalLobbySelectsTeamStartsCancelsListsPeersAndRefreshes()
	{
		Player.Start("FreeRun3");
		Run("tick");
		Assert.Equal("13141001003", GameKitBinding.SessionId);
		Assert.Equal("Quick Start", Label(Lobby + "StartBtn/Label"));
		Assert.Equal("Status: In Role Select...", Label(Lobby + "Status"));
		// A ready robber peer is listed but is not in game, so its slot shows NA.
		Peer("p2", 2, 3, "Bob");
		// Choosing Cop gives CopBtn the selected sprite (the S variant) and turns Quick Start into
		// Start.
		Run("click " + Lobby + "CopBtn\ntick");
		Assert.Equal("ButtonNullS_2", Obj(Lobby + "CopBtn/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("ButtonNull_2", Obj(Lobby + "RobberBtn/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("Start", Label(Lobby + "StartBtn/Label"));
		Assert.Equal("Local Server - WiFi (2/16)", Label(Lobby + "Server"));
		Assert.Equal("Player_1: Select-Robber", Label(Lobby + "PlayerList/PlayerStatusLabel_1"));
		Assert.Equal("Player_2: NA", Label(Lobby + "PlayerList/PlayerStatusLabel_2"));
		// The first Start click puts the player in WaitForOtherPlayers; the second makes the lobby
		// report Ready.
		Run("click " + Lobby + "StartBtn");
		Assert.Equal(ConnectStatus.WaitForOtherPlayers, M.myPlayerInfo.mConnnectStatus);
		Run("click " + Lobby + "StartBtn\ntick");
		Assert.Equal("Status: Ready...", Label(Lobby + "Status"));
		// Refresh resets the status to ConnectedToServer and forgets every peer; a later Start
		// still enters the game with a team other than Nil.
		Run("click " + Lobby + "RefreshBtn\ntick");
		Assert.Equal(ConnectStatus.ConnectedToServer, M.myPlayerInfo.mConnnectStatus);
		Assert.Empty(GameKitManager.connectedPeers);
		Run("click " + Lobby + "StartBtn\ntick");
		Assert.Equal(ConnectStatus.InGame, M.myPlayerInfo.mConnnectStatus);
		Assert.NotEqual(TeamType.Nil, M.myPlayerInfo.mTeam);
		Assert.False(Obj("UIRoot/Panel(Lobby)").activeSelf);
	}

	[Fact]
	public void OnlineLobbyRefusesAnUnbalancedTeamChangeWithATipThatClears()
	{
		PlayOnline(false);
		Assert.Equal("Fun_FreeRun3_1 (3/8)", Label(Lobby + "Room"));
		Assert.Equal("Go", Label(Lobby + "GoBtn/Label"));
		// Two cops are in the room, so switching to robber is accepted and the local player is
		// listed in the robber column at label 11.
		Run("click " + Lobby + "RobberBtn\ntick");
		Assert.Equal(TeamType.Robber, M.myPlayerInfo.mTeam);
		Assert.Equal("Bob : Kill-0 | Dead-0", Label(Lobby + "PlayerList/PlayerStatusLabel_1"));
		Assert.Equal("New Player : Kill-0 | Dead-0", Label(Lobby + "PlayerList/PlayerStatusLabel_11"));
		// Going back to cop would leave three cops and no robber, so the change is refused and the
		// tip shows.
		Run("click " + Lobby + "CopBtn");
		Assert.Equal(TeamType.Robber, M.myPlayerInfo.mTeam);
		Assert.Equal("Change team error: too many cops!", Label(Lobby + "TeamTip"));
		// The tip clears within 300 ticks and reappears on the next refused attempt.
		Run("tick 300");
		Assert.Equal("", Label(Lobby + "TeamTip"));
		Run("tick 300\nclick " + Lobby + "CopBtn\ntick"); // tried again after a long wait, the tip shows again
		Assert.Equal("Change team error: too many cops!", Label(Lobby + "TeamTip"));
		Run("click " + Lobby + "GoBtn\ntick");
		Assert.False(Obj("UIRoot/Panel(Lobby)").activeSelf);
		Assert.Equal("-Robber-", Label("UIRoot/HUD/Team"));
		// Going to the hall from the pause panel also leaves the Photon room.
		Run("click UIRoot/HUD/PauseBtn\nclick UIRoot/Panel(Pause)/HallBtn\ntick");
		Assert.Equal("MultiplayerSelect", Application.loadedLevelName);
		Assert.Null(PhotonNetwork.room);
	}

	[Fact]
	public void LocalPeersInfoSpawnsAndMovesItsAvatarUntilSilenceRemovesIt()
	{
		Player.Start("FreeRun3");
		// The nickname field strips underscores and saves the result.
		Run("tick\nset " + Lobby + "NickName UILabel.text Mr_X\ntick");
		Assert.Equal("MrX", PlayerPrefs.GetString("LocalMultiplayerNickName"));
		Run("click " + Lobby + "RobberBtn\nclick " + Lobby + "StartBtn\ntick");
		Peer("p2", 1, 5, "Bob");
		Run("tick");
		GameObject avatar = Obj("Cop(Clone)");
		// A line at x 20 moves the cop avatar past x 19 within 30 ticks; its name bar reads
		// team-nick and faces the local LookObject within 1°.
		Peer("p2", 1, 5, "Bob", "(20, 0, 0)");
		Run("tick 30");
		Assert.True(avatar.transform.position.x > 19f);
		Transform bar = avatar.transform.Find("BloodBar");
		Assert.Equal("Cop-Bob", bar.Find("Name").GetComponent<TextMesh>().text);
		Assert.True(Vector3.Angle(bar.forward, Obj("ExampleCharacter/LookObject").transform.position - bar.position) < 1f);
		// State 0_1_4 plays dead and empties the blood bar; the next normal line plays pushuphand.
		GameKitBinding.HostReceive("p2", "CNRMultiplayerManager", "OtherPlayersInfoToLocation", Info("p2", 1, 5, "Bob", "(20, 0, 0)", 0, "0_1_4"));
		Run("tick");
		Assert.True(avatar.transform.Find("Body").animation.IsPlaying("dead"));
		Assert.Equal(0f, bar.Find("Blood").localScale.x);
		Peer("p2", 1, 5, "Bob", "(20, 0, 0)");
		Run("tick");
		Assert.True(avatar.transform.Find("Body").animation.IsPlaying("pushuphand"));
		// The latest broadcast carries the saved nickname and the robber team.
		PlayerInfo mine = PlayerInfo.StringToPlayerInfo(GameKitBinding.Sent.Last(s => s.method == "OtherPlayersInfoToLocation").data);
		Assert.Equal("MrX", mine.mNickName);
		Assert.Equal(TeamType.Robber, mine.mTeam);
		Assert.Equal("Bob : Kill-0 | Dead-0", Label("UIRoot/HUD/Scoreboard/PlayerStatusLabel_1"));
		Assert.Equal("MrX : Kill-0 | Dead-0", Label("UIRoot/HUD/Scoreboard/PlayerStatusLabel_11"));
		Assert.Equal("Time - 9 : 55", Label("UIRoot/HUD/Time"));
		// 300 silent ticks drop the peer: its avatar is destroyed, which Unity's overloaded ==
		// reports as null, and the HUD message notes the disconnect.
		Run("tick 300");
		Assert.True(avatar == null);
		Assert.Contains("Bob Disconnected!", Label("UIRoot/HUD/Msg"));
	}

	[Fact]
	public void OnlineInfoIsStreamedByRpcAndALeavingPlayersAvatarGoes()
	{
		PlayOnline();
		// The local line carries Photon id 1, the current team, status 5 and the default nickname
		// New Player.
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.method == "OtherPlayersInfoToLocationOnline" && ((string)r.args[0]).Contains("_1_" + (int)M.myPlayerInfo.mTeam + "_5_New Player_"));
		Assert.Equal(2, Object.FindObjectsOfType(typeof(NetPlayerController)).Length);
		PhotonNetwork.HostPlayerLeave(3);
		Run("tick");
		Assert.Single(Object.FindObjectsOfType(typeof(NetPlayerController)));
		// After the move, 40 ticks let a new RPC carry the position.
		Run("set ExampleCharacter Transform.position [1.234,0,2.345]\ntick 40");
		PlayerInfo mine = PlayerInfo.StringToPlayerInfo((string)PhotonNetwork.SentRPCs.Last(r => r.method == "OtherPlayersInfoToLocationOnline").args[0]);
		Assert.Equal(1.234f, mine.mPosition.x, 3); // where the others see me
	}

	[Fact]
	public void HitsBetweenPlayersGoToTheHitPlayerAndCostBlood()
	{
		PlayLocalAsRobber();
		Peer("p2", 1, 5, "Bob");
		// Damaging the cop avatar sends PlayerDamageStrOnline only to its peer, as "<local
		// id>@<amount>".
		Run("tick\nsend Cop(Clone) OnDamaged int:25");
		Assert.Contains(GameKitBinding.Sent, s => s.to != null && s.to.SequenceEqual(new[] { "p2" }) && s.obj == "ExampleCharacter" && s.method == "PlayerDamageStrOnline" && s.data == GameKitBinding.LocalPeerId + "@25");
		// Incoming damage applies at once: 100 − 30 = 70. The next 80 takes blood below zero and
		// kills, the second 80 arrives while dead so deadNum stays 1, and the kill is credited
		// back to the sender with AddKillNumOnline.
		GameKitBinding.HostReceive("p2", "ExampleCharacter", "PlayerDamageStrOnline", "p2@30");
		Assert.Equal(70, PlayerLogic.mInstance.blood);
		GameKitBinding.HostReceive("p2", "ExampleCharacter", "PlayerDamageStrOnline", "p2@80");
		GameKitBinding.HostReceive("p2", "ExampleCharacter", "PlayerDamageStrOnline", "p2@80");
		Assert.Equal(1, PlayerLogic.mInstance.deadNum);
		Assert.Contains(GameKitBinding.Sent, s => s.to != null && s.to.SequenceEqual(new[] { "p2" }) && s.method == "AddKillNumOnline");
		Run("tick");
		// After a tick the broadcast status is dead; after RESPAWN_WAIT the player is idle again
		// with 100 blood at one of EnemyPosition5 to 8.
		Assert.Equal(PlayerStatus.dead, PlayerInfo.StringToPlayerInfo(GameKitBinding.Sent.Last(s => s.method == "OtherPlayersInfoToLocation").data).mStatus);
		Run("wait " + PlayerLogic.RESPAWN_WAIT);
		Assert.Equal(PlayerStatus.idle, PlayerLogic.mInstance.mStatus);
		Assert.Equal(100, PlayerLogic.mInstance.blood);
		Assert.Contains(new[] { 5, 6, 7, 8 }, i => PlayerLogic.mInstance.transform.position == Obj("EnemyPositionBloodMap/EnemyPosition" + i).transform.position);
		// A credited kill raises killedNum, is announced as a chat message and adds to the stored
		// local kill count.
		GameKitBinding.HostReceive("p2", "ExampleCharacter", "AddKillNumOnline", "p2");
		Assert.Equal(1, PlayerLogic.mInstance.killedNum);
		Assert.Contains(GameKitBinding.Sent, s => s.method == "AddMessageOnline" && s.data.EndsWith("New Player Kill Bob"));
		Assert.Equal(1, M.GetLocalMultiplayerKillData());
	}

	[Fact]
	public void OnlineHitsTravelAsTransMessageToObjectForTheNamedPlayerOnly()
	{
		PlayOnline();
		Obj("Cop(Clone)").SendMessage("OnDamaged", 25);
		// Online, the same hit becomes TransMessageToObject with recipient list ["2"] and data
		// "1@25", where 1 is the local id.
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.method == "TransMessageToObject" && ((string[])r.args[0])[0] == "2" && (string)r.args[3] == "1@25");
		// The leading field names the target player: the message for 3 is ignored and the one for
		// 1 costs 30 blood.
		PhotonNetwork.HostRPC(2, "TransMessageToObject", "3|ExampleCharacter|PlayerDamageStrOnline|2@30|false");
		Assert.Equal(100, PlayerLogic.mInstance.blood);
		PhotonNetwork.HostRPC(2, "TransMessageToObject", "1|ExampleCharacter|PlayerDamageStrOnline|2@30|false");
		Assert.Equal(70, PlayerLogic.mInstance.blood);
		// A kill credited online adds to the worldwide kill count, not the local one.
		PhotonNetwork.HostRPC(2, "TransMessageToObject", "1|ExampleCharacter|AddKillNumOnline|2|false");
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.method == "AddMessageOnline" && ((string)r.args[0]).EndsWith("New Player Kill Bob"));
		Assert.Equal(1, M.GetWorldwideMultiplayerKillData());
	}

	[Fact]
	public void TypedChatIsBroadcastAndChatFromOthersShowsInTheFeed()
	{
		PlayOnline();
		// Submitting the chat input broadcasts "nick : text".
		Run("set UIRoot/ChatInput/Label UILabel.text hello all\nsend UIRoot/ChatInput OnSubmit hello all");
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.method == "AddMessageOnline" && (string)r.args[0] == "New Player : hello all");
		PhotonNetwork.HostRPC(3, "AddMessageOnline", "Ann : hi");
		// The feed keeps the messages in arrival order with a blank line between them.
		Run("tick 6");
		Assert.EndsWith("New Player : hello all\n\nAnn : hi", Label("UIRoot/HUD/Msg"));
		Assert.Equal(4 * 32f, Obj("UIRoot/HUD/MsgBack").transform.localScale.y); // the feed's back is as high as its four lines
	}

	[Fact]
	public void ScoreboardKeepsCopsOutOfTheRobbersColumn()
	{
		PlayLocalAsRobber();
		// Eleven cop peers fill the cop column only up to label 10, because label 11 stays with
		// the local robber, so the eleventh cop is shown at 10.
		for (int i = 1; i <= 11; i++) Peer("c" + i, 1, 5, "Cop" + i);
		Run("tick");
		Assert.Equal("New Player : Kill-0 | Dead-0", Label("UIRoot/HUD/Scoreboard/PlayerStatusLabel_11"));
		Assert.Equal("Cop11 : Kill-0 | Dead-0", Label("UIRoot/HUD/Scoreboard/PlayerStatusLabel_10"));
	}

	[Fact]
	public void MalformedInfoAndDataFromUnknownPeersAreIgnored()
	{
		PlayLocalAsRobber();
		GameKitBinding.HostConnectPeer("p2", "Bob");
		GameKitBinding.HostConnectPeer("p3", "Eve");
		// p3 sends a line claiming id p9 and p2 sends a truncated line; neither may spawn an
		// avatar, and p9 never enters the player list.
		GameKitBinding.HostReceive("p3", "CNRMultiplayerManager", "OtherPlayersInfoToLocation", Info("p9", 1, 5, "Ghost"));
		GameKitBinding.HostReceive("p2", "CNRMultiplayerManager", "OtherPlayersInfoToLocation", "100_1_2_broken");
		Run("tick");
		Assert.Empty(Object.FindObjectsOfType(typeof(NetPlayerController)));
		Assert.DoesNotContain(M.otherPlayersInfoList, p => p.mId == "p9");
	}
}
