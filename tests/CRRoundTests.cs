// Jobs F1-F4: cops and robbers lobby, players and server, map state, round (CRScene1 local Wi-Fi, CRScene2 online).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the cops-and-robbers scenes through the engine player and the GameKit and Photon
/// bindings, then reads each outcome back from UI labels, sent messages and the live
/// CRMultiplayerManager.
/// </summary>
public class CRRoundTests : GameTest
{
	/// <summary>
	/// Prefix for every lobby widget path; it ends in a slash so child names append directly.
	/// </summary>
	const string Lobby = "UIRoot/Panel(Lobby)/";

	// A remote player's CRPlayerInfo line: team 2 robber / 1 cop, connect status 3 Ready / 5 InGame, life 1 alive / 2 dead,
	// server 0 / client 1.
	internal static string Info(string id, string nick, int conn = 5, int team = 2, int life = 1, float x = 5, int winOrLose = 255, int action = 0, int soc = 1, float z = 0, int skin = 1)
	{
		// Health follows life: 100 when alive and 0 when dead. x and z are concatenated before a
		// literal ".0", so the default x 5 and z 0 render as "(5.0, 0.0, 0.0)". Example:
		// Info("2000", nick) starts "100_0_1_(5.0, 0.0, 0.0)_" and carries id 2000, team 2 and
		// status 5 further on.
		return (life == 1 ? 100 : 0) + "_0_" + life + "_(" + x + ".0, 0.0, " + z + ".0)_(0.0, 0.0, 0.0, 1.0)_(0.0, 0.0, 0.0, 1.0)_" + id + "_" + team + "_"
			+ conn + "_" + nick + "_(0.0, 0.0, 0.0)_0_0_0_" + action + "_" + soc + "_" + winOrLose + "_0_" + skin + "_0";
	}

	/// <summary>
	/// Delivers an info line as if the given peer had sent it to OtherPlayersInfoToLocation on
	/// CRMultiplayerManager, the entry a real peer's broadcast reaches.
	/// </summary>
	static void PeerSends(string id, string info) { GameKitBinding.HostReceive(id, "CRMultiplayerManager", "OtherPlayersInfoToLocation", info); }

	/// <summary>
	/// Read afresh on each use, because a scene reload creates a new manager, as the quit and
	/// restart tests check with Assert.Same and Assert.NotSame.
	/// </summary>
	static CRMultiplayerManager Manager { get { return CRMultiplayerManager.mInstance; } }

	// Local game with me (1000) and two peers in game, started: I am the lowest id, so I elect the server (at random),
	// and the peers answer with their part as real peers do.
	static void LocalGameStarted()
	{
		Player.Start("CRScene1");
		// One tick lets the scene's objects start before any peer connects.
		Run("tick");
		GameKitBinding.HostConnectPeer("2000", "Bob");
		GameKitBinding.HostConnectPeer("3000", "Ann");
		PeerSends("2000", Info("2000", "Bob"));
		PeerSends("3000", Info("3000", "Ann", x: 8));
		Run("click " + Lobby + "StartButton\ntick 2");
		// The election happens on Start, so only now can each peer set its server-or-client field:
		// 0 when it is the elected serverPeerId, 1 otherwise, matching the local side's view.
		PeerSends("2000", Info("2000", "Bob", soc: Manager.serverPeerId == "2000" ? 0 : 1));
		PeerSends("3000", Info("3000", "Ann", x: 8, soc: Manager.serverPeerId == "3000" ? 0 : 1));
	}

	// Online game: I create the room (player 1) and load CRScene2; Bob (2) and Ann (3) join and stream their info.
	static void OnlineGameJoined()
	{
		Player.Start("Boot");
		// Connects, creates an eight-seat room named Cops and loads CRScene2 directly, so the
		// local player is Photon player 1.
		Run("call PhotonNetwork.ConnectUsingSettings 1.0\ntick\ncall PhotonNetwork.CreateRoom Cops true true 8\ncall EngineHost.LoadScene CRScene2\ntick");
		foreach (string nick in new[] { "Bob", "Ann" })
		{
			// HostPlayerJoin hands out the next player number, 2 and then 3, and that number
			// becomes the id inside the joiner's info line.
			int id = PhotonNetwork.HostPlayerJoin(nick);
			for (int i = 0; i < 2; i++) PhotonNetwork.HostRPC(id, "OtherPlayersInfoToLocation", Info(id.ToString(), nick));
		}
		Run("tick");
	}

	[Fact]
	public void LobbyShowsStatusAndPeersStartEntersTheGameAndRefreshReopensTheSession()
	{
		Player.Start("CRScene1");
		Run("tick");
		Assert.Equal("Status: Ready...", Label(Lobby + "StatusLabel"));
		Assert.Equal("Start", Label(Lobby + "StartButton/Label"));
		GameKitBinding.HostConnectPeer("2000", "Bob");
		// This peer is only Ready (status 3), not in game, so it counts toward the 2/16 server
		// label but its lobby slot still shows NA.
		PeerSends("2000", Info("2000", "Bob", conn: 3));
		Run("tick");
		Assert.Equal("Local Server - WiFi (2/16)", Label(Lobby + "ServerLabel"));
		Assert.Equal("Player_1: Select-Robber", Label(Lobby + "PlayerList/PlayerStatusLabel_1"));
		Assert.Equal("Player_2: NA", Label(Lobby + "PlayerList/PlayerStatusLabel_2"));
		Assert.Equal("Client", Label(Lobby + "IsServerLabel"));
		// Picking logo 2 must tick only its checkbox, clear logo 0's, and carry the choice to the
		// on-screen sprite and to myPlayerInfo.
		Run("click " + Lobby + "TeamLogo/Logo2");
		Assert.True(Obj(Lobby + "TeamLogo/Checkbox_TeamLogo_2").GetComponent<UICheckbox>().isChecked);
		Assert.False(Obj(Lobby + "TeamLogo/Checkbox_TeamLogo_0").GetComponent<UICheckbox>().isChecked);
		Assert.Equal("TeamLogo_2", Obj("UIRoot/TeamLogo").GetComponent<UISprite>().spriteName);
		Assert.Equal(CRTeamLogo.TeamLogo_2, Manager.myPlayerInfo.mTeamLogo);
		// Refresh drops the connected peer and opens a new session, so the count falls back to
		// 1/16; the session id is compared as a whole string.
		Run("click " + Lobby + "RefreshButton\ntick");
		Assert.Equal("Local Server - WiFi (1/16)", Label(Lobby + "ServerLabel"));
		Assert.Equal("13140204001", GameKitBinding.SessionId);
		// Start with no peers still enters the game: the status turns InGame and the lobby panel
		// is hidden.
		Run("click " + Lobby + "StartButton\ntick");
		Assert.Equal(CRConnectStatus.InGame, Manager.myPlayerInfo.mConnnectStatus);
		Assert.False(Obj("UIRoot/Panel(Lobby)").activeSelf);
	}

	[Fact]
	public void PlayersAreElectedAServerGetAvatarsAndAreRemovedOnLeaveOrSilence()
	{
		LocalGameStarted();
		string server = Manager.serverPeerId;
		// The server is drawn at random from all three ids, so the checks accept any of them and
		// derive the expected local role from the winner.
		Assert.Contains(server, new[] { "1000", "2000", "3000" });
		Assert.Equal(server == "1000" ? CRServerOrClient.Server : CRServerOrClient.Client, Manager.myPlayerInfo.mServerOrClient);
		// SetServerPlayer goes to every player, the local 1000 included; the recipients are sorted
		// before comparing, so their order does not matter.
		Assert.Contains(GameKitBinding.Sent, s => s.method == "SetServerPlayer" && s.data == server && s.to.OrderBy(x => x).SequenceEqual(new[] { "1000", "2000", "3000" }));
		Run("wait 1");
		// After a second the local player has broadcast its own line, found by parsing the id out
		// of each sent payload.
		Assert.Contains(GameKitBinding.Sent, s => s.method == "OtherPlayersInfoToLocation" && CRPlayerInfo.ParsePlayerIdFromString(s.data) == "1000");
		// Both peers joined as robbers (team 2), so two remote CRRobber avatars exist.
		Assert.Equal(2, GameObject.FindObjectsOfType(typeof(CRRobber)).Length);
		// Holds the joystick at 0.77 right for 30 ticks and releases it, then waits so the next
		// broadcast carries the stopped position.
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0.77 0\ntick 30\ncall VCAnalogJoystickBase.HostSetAxes stick 0 0\nwait 1");
		CRPlayerInfo mine = new GameObject("Sent").AddComponent<CRPlayerInfo>(); // where the others see me
		// Parses the latest outgoing line into a throwaway CRPlayerInfo; its x must match
		// ExampleCharacter to three decimals.
		Assert.True(mine.ParseStringToPlayerInfo(GameKitBinding.Sent.Last(s => s.method == "OtherPlayersInfoToLocation" && CRPlayerInfo.ParsePlayerIdFromString(s.data) == "1000").data));
		Assert.Equal(Obj("ExampleCharacter").transform.position.x, mine.mPosition.x, 3);
		// Switching the peer to team 1 with action 1 replaces its robber avatar with a Cop clone,
		// leaving one robber, and the clone's handother animation plays Walk.
		PeerSends("2000", Info("2000", "Bob", team: 1, action: 1, soc: Manager.serverPeerId == "2000" ? 0 : 1));
		Run("tick 6");
		GameObject bob = Obj("Cop(Clone)");
		Assert.Single(GameObject.FindObjectsOfType(typeof(CRRobber)));
		Assert.True(bob.transform.Find("Capsule/handother").GetComponent<Animation>().IsPlaying("Walk"));
		// A later line at x 9 moves the cop avatar there within a second, checked to one decimal.
		PeerSends("2000", Info("2000", "Bob", team: 1, x: 9, soc: Manager.serverPeerId == "2000" ? 0 : 1));
		Run("wait 1");
		Assert.Equal(9f, bob.transform.position.x, 1);
		// A disconnect removes the avatar within two ticks and posts a notice in the chat feed.
		GameKitBinding.HostDisconnectPeer("2000");
		Run("tick 2");
		Assert.Null(GameObject.Find("Cop(Clone)"));
		Assert.Contains("Bob Disconnected!", Label("UIRoot/Panel(ChatText)/ChatText")); // CRScene1's chat feed takes the messages
		// The other peer has sent nothing since the round began, so ten silent seconds drop it too
		// and the temporary player list empties.
		Run("wait 10");
		Assert.Equal(0, Manager.GetTmpAllPlayerInfoList().Count);
		Assert.Contains("Ann Disconnected!", Label("UIRoot/Panel(ChatText)/ChatText"));
	}

	[Fact]
	public void OnlinePlayersStreamTheirInfoAndTheLobbyListsThem()
	{
		OnlineGameJoined();
		Assert.Equal("Cops (3/8)", Label(Lobby + "ServerLabel"));
		Assert.Equal("Go", Label(Lobby + "WWStartButton/Label"));
		Assert.Equal("Bob", Label(Lobby + "WWPlayerList/PlayerStatusLabel_11"));
		Assert.Equal("Ann", Label(Lobby + "WWPlayerList/PlayerStatusLabel_12"));
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.method == "OtherPlayersInfoToLocation" && CRPlayerInfo.ParsePlayerIdFromString((string)r.args[0]) == "1");
		Run("click " + Lobby + "WWStartButton\ntick 2");
		Assert.NotEqual("null", Manager.serverPeerId);
		Assert.Equal(2, GameObject.FindObjectsOfType(typeof(CRRobber)).Length);
		PhotonNetwork.HostPlayerLeave(3);
		Run("tick");
		Assert.Single(GameObject.FindObjectsOfType(typeof(CRRobber)));
		Assert.Contains("Ann Disconnected!", Label("UIRoot/Panel(ChatText)/ChatText"));
	}

	[Fact]
	public void TheServerStreamsTheMapStateAndAClientAppliesIt()
	{
		LocalGameStarted();
		// Half a second gives a server time to broadcast the game info; that check runs only when
		// the local player won the election.
		Run("wait 0.5");
		if (Manager.myPlayerInfo.mServerOrClient == CRServerOrClient.Server)
			Assert.Contains(GameKitBinding.Sent, s => s.method == "ServerGameInfoToLocation" && s.data == Manager.myGameInfo.ParseGameInfoToString());
		// static valve & dynamic valve & ladder & prop box, 30 chest boxes & doors & loose props (index&position&type&rotation) & prop count
		string boxes = "1" + string.Concat(Enumerable.Repeat("_0", 30));
		// The state must come from a peer other than the local one, so when 1000 is the server the
		// sender is given as 2000 instead.
		GameKitBinding.HostReceive(Manager.serverPeerId == "1000" ? "2000" : Manager.serverPeerId, "CRMultiplayerManager", "ServerGameInfoToLocation",
			"0&1@1&1@1@" + boxes + "@1_0@4&(1.0, 0.0, 2.0)&1&(0.0, 0.0, 0.0, 1.0)_5&(3.0, 0.0, 2.0)&20&(0.0, 0.0, 0.0, 1.0)@6");
		// Ten ticks let the client apply every section; the valve, ladder, prop box and door
		// states are then read back from their scene objects.
		Run("tick 10");
		Assert.Equal(CRDoorValveState.DoorValveDown, Obj("Skookum-house1/Valve1").GetComponent<CRValve>().m_Doorvalvestate);
		Assert.True(Obj("ValveStaticBox/Slot2/Valve2").GetComponent<MeshRenderer>().enabled);
		Assert.True(Obj("LadderStaticBox/Ladder1").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(CRLifeState.Died, Obj("PropBoxs/PropBox1").GetComponent<CRPropBox>().PropBoxLifeState);
		Assert.Equal(CRDoorState.DoorOpen, Obj("Skookum-house1/doors/Door2").GetComponent<CRDoor>().m_Doorstate);
		CRGameInfo info = Manager.myGameInfo;
		// Loose props are rebuilt from their section in order: index 4 with type 1 becomes a
		// PropClub at (1, 0, 2), index 5 with type 20 becomes a PropFood1, and the trailing 6
		// becomes PropDynamicIndexCount.
		Assert.Equal(new[] { CRPropType.PropClub, CRPropType.PropFood1 }, info.props.Select(p => p.m_Proptype));
		Assert.Equal(new Vector3(1, 0, 2), info.props[0].transform.position);
		Assert.Equal(6, info.PropDynamicIndexCount);
		// a later state without the club removes it
		Manager.ServerGameInfoToLocation("0&1@1&1@1@" + boxes + "@1_0@5&(3.0, 0.0, 2.0)&20&(0.0, 0.0, 0.0, 1.0)@6");
		Run("tick");
		Assert.Equal(new[] { 5 }, info.props.Select(p => p.m_DynamicIndex));
		Assert.Null(GameObject.Find("PropClub(Clone)"));
	}

	[Fact]
	public void PortalOpensTheRoundForAllTimerRunsAndAnEscapedLastRobberWinsThenQuitReloads()
	{
		LocalGameStarted();
		// The entrance sits at (0, 0, 5); moving the character onto it is what opens the round.
		Assert.Equal(new Vector3(0, 0, 5), Obj("startroom/Entrance").transform.position);
		Assert.Equal("Enter the portal to start the game.", Label("UIRoot/Panel(HUD)/PortalLabel"));
		Run("set ExampleCharacter Transform.position [0,0,5]\ntick 2");
		// The opening is sent to both peers, the door flag becomes 1, and the local character is
		// moved beyond x 100.
		Assert.Contains(GameKitBinding.Sent, s => s.method == "SetEntranceDoorOpenOrClose" && s.to.Contains("2000") && s.to.Contains("3000"));
		Assert.Equal(1, Manager.mEDoorOpenOrClose);
		Assert.True(Obj("ExampleCharacter").transform.position.x > 100f);
		Run("wait 3");
		Assert.Equal("29 : 56", Label("UIRoot/Panel(HUD)/TimeLabel"));
		PeerSends("2000", Info("2000", "Bob", x: 0, z: 200)); // Bob's avatar, no rigid body, in the escape: no trigger
		Run("wait 1");
		// Both peers then report dead (life 2), so reaching the escape at z 200 makes the local
		// robber the winner: "win" is sent and mWinOrLose becomes 0.
		PeerSends("2000", Info("2000", "Bob", life: 2));
		PeerSends("3000", Info("3000", "Ann", life: 2));
		Run("set ExampleCharacter Transform.position [0,0,200]\ntick 2");
		Assert.Contains(GameKitBinding.Sent, s => s.method == "SetRobberWinOrLose" && s.data == "win");
		Assert.Equal(0, Manager.myPlayerInfo.mWinOrLose);
		PeerSends("2000", Info("2000", "Bob", life: 2, conn: 6, winOrLose: 0));
		PeerSends("3000", Info("3000", "Ann", life: 2, conn: 6, winOrLose: 0));
		// The YouWin label appears between 4.4 and 4.6 seconds after the end; the local round
		// counts one victory but pays no coins.
		Run("wait 4.4");
		Assert.False(Obj("UIRoot/Panel(YouWin)/Label").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("UIRoot/Panel(YouWin)/Label").activeSelf);
		Assert.Equal(1, UserDataController.GetVictoryRoundNum());
		Assert.Equal(0, GrowthManagerKit.GetCoins());
		Assert.DoesNotContain(Log, l => l.Contains("Exception"));
		CRMultiplayerManager round = Manager;
		// Quit reloads CRScene1 after about five seconds: the old manager is still in place at 4.9
		// seconds and replaced by 5.1.
		Run("click UIRoot/Panel(YouWin)/QuitButton\nwait 4.9");
		Assert.Same(round, Manager);
		Run("wait 0.2");
		Assert.NotSame(round, Manager);
		Assert.Equal("CRScene1", Application.loadedLevelName);
		Run("tick");
		// A second session in the reloaded scene, with one peer, must again spawn exactly one
		// robber and log no exception, so no state may carry over from the first round.
		GameKitBinding.HostConnectPeer("2000", "Bob");
		PeerSends("2000", Info("2000", "Bob"));
		Run("click " + Lobby + "StartButton\ntick 5");
		Assert.Single(GameObject.FindObjectsOfType(typeof(CRRobber)));
		Assert.DoesNotContain(Log, l => l.Contains("Exception"));
	}

	[Fact]
	public void OnlineWinPaysCoinsLoseWhileOthersLiveAndRestartReloads()
	{
		// Set before the scene loads, so the round clock starts from five minutes and reads 4 : 59
		// two ticks after Go.
		UserDataController.SetRoundTimeSetting(5);
		OnlineGameJoined();
		Run("click " + Lobby + "WWStartButton\ntick 2");
		Assert.Equal("4 : 59", Label("UIRoot/Panel(HUD)/TimeLabel"));
		Run("set ExampleCharacter Transform.position [0,0,5]\ntick");
		// Online, the door opening travels wrapped in a TransOnlineMessageToObject RPC whose third
		// argument names the method.
		Assert.Contains(PhotonNetwork.SentRPCs, r => r.method == "TransOnlineMessageToObject" && (string)r.args[2] == "SetEntranceDoorOpenOrClose");
		// Players 2 and 3 report dead, so the escape wins and the online round pays 20 coins.
		for (int id = 2; id <= 3; id++) PhotonNetwork.HostRPC(id, "OtherPlayersInfoToLocation", Info(id.ToString(), "P" + id, life: 2, winOrLose: 0));
		Run("set ExampleCharacter Transform.position [0,0,200]\ntick\nwait 4.6");
		Assert.True(Obj("UIRoot/Panel(YouWin)/Label").activeSelf);
		Assert.Equal(20, GrowthManagerKit.GetCoins());

		// next round: Bob is still alive when the round ends, so I lose
		Run("click UIRoot/Panel(YouWin)/QuitButton\nwait 5.1");
		for (int i = 0; i < 2; i++) PhotonNetwork.HostRPC(2, "OtherPlayersInfoToLocation", Info("2", "Bob"));
		// The recipient list 3,1,2 includes local player 1, so the door flag must read 1 after Go
		// even though the local player never reached the portal.
		PhotonNetwork.HostRPC(2, "TransOnlineMessageToObject", "3,1,2|CRMultiplayerManager|SetEntranceDoorOpenOrClose|null|false");
		Run("click " + Lobby + "WWStartButton\ntick 2");
		Assert.Equal(1, Manager.mEDoorOpenOrClose);
		// Player 2 still reports life 1 when the local player escapes, which turns the result into
		// YouLose and leaves the coins at 20.
		PhotonNetwork.HostRPC(2, "OtherPlayersInfoToLocation", Info("2", "Bob", winOrLose: 0));
		Run("set ExampleCharacter Transform.position [0,0,200]\ntick\nwait 4.6");
		Assert.True(Obj("UIRoot/Panel(YouLose)/Label").activeSelf);
		Assert.Equal(20, GrowthManagerKit.GetCoins());
		CRMultiplayerManager round = Manager;
		// Restart reloads the online scene, CRScene2, under a new manager.
		Run("click UIRoot/Panel(YouLose)/RestartButton\nwait 5.1");
		Assert.NotSame(round, Manager);
		Assert.Equal("CRScene2", Application.loadedLevelName);
	}

	[Fact]
	public void LosingThePhotonConnectionShowsTheLostConnectionPanel()
	{
		OnlineGameJoined();
		Assert.False(Obj("UIRoot/Panel(LostConnection)/Label").activeSelf);
		// Dropping the Photon connection shows the LostConnection label within two ticks.
		Run("call PhotonNetwork.Disconnect\ntick 2");
		Assert.True(Obj("UIRoot/Panel(LostConnection)/Label").activeSelf);
	}
}
