// Jobs D1-D5: the multiplayer select screen, local Wi-Fi start, online room creation (CRScene2 too), room list, ping.
using UnityEngine;
using Xunit;

public class SelectTests : GameTest
{
	/// <summary>
	/// Path prefixes for the select panel. The room list and room create panels both sit inside the
	/// world-wide panel, so their paths build on WW.
	/// </summary>
	const string S = "UIRoot/Panel(Select)/", WW = S + "WorldWidePanel/", List = WW + "RoomChoicePanel/", Create = WW + "RoomCreatePanel/";

	/// <summary>
	/// Starts the select scene and gives it one tick, so its start-up code has run before any click
	/// is scripted.
	/// </summary>
	static void Open() { Player.Start("MultiplayerSelect"); Run("tick"); }

	/// <summary>
	/// Reads the name of the texture a UITexture shows, which tells the tests which guide page is
	/// on screen.
	/// </summary>
	static string Texture(string path) { return Obj(path).GetComponent<UITexture>().mainTexture.name; }

	[Fact]
	public void SelectScreenSwitchesPanelsTurnsGuidePagesAndLoadsAMap()
	{
		Open();
		Run("click " + S + "ChoicePanel/LocalBtn");
		Assert.True(Obj(S + "LocalPanel").activeSelf);
		Assert.False(Obj(S + "ChoicePanel").activeSelf);
		// Back on the local panel must bring back the choice panel before the world-wide button
		// can be clicked. Leaving the world-wide panel again must not leave a Photon connection
		// open.
		Run("click " + S + "LocalPanel/BackBtn\nclick " + S + "ChoicePanel/WorldWideBtn");
		Assert.True(Obj(WW + "RoomChoicePanel").activeInHierarchy);
		Run("click " + WW + "BackBtn");
		Assert.True(Obj(S + "ChoicePanel").activeSelf);
		Assert.False(PhotonNetwork.connected);
		Run("click " + S + "GuideBtn");
		Assert.True(Obj("UIRoot/Panel(Guide)").GetComponent<UIPanel>().enabled);
		Assert.False(Obj("UIRoot/Panel(Select)").GetComponent<UIPanel>().enabled);
		// The guide pages wrap: Next from Guide_2 gives Guide_1, and Pre from Guide_1 goes back to
		// Guide_2.
		Run("click UIRoot/Panel(Guide)/NextBtn");
		Assert.Equal("Guide_2", Texture("UIRoot/Panel(Guide)/GuideTexture"));
		Run("click UIRoot/Panel(Guide)/NextBtn");
		Assert.Equal("Guide_1", Texture("UIRoot/Panel(Guide)/GuideTexture"));
		Run("click UIRoot/Panel(Guide)/PreBtn");
		Assert.Equal("Guide_2", Texture("UIRoot/Panel(Guide)/GuideTexture"));
		Run("click UIRoot/Panel(Guide)/BackBtn");
		Assert.True(Obj("UIRoot/Panel(Select)").GetComponent<UIPanel>().enabled);
		// The loading label is set at once on the click, but the level only changes after the
		// following tick.
		Run("click " + S + "FreeRun4Btn");
		Assert.Equal("Loading...", Label(S + "LoadingLabel"));
		Run("tick");
		Assert.Equal("FreeRun4", Application.loadedLevelName);
		Assert.NotNull(CNRMultiplayerManager.mInstance);
	}

	[Fact]
	public void LocalStartLoadsTheChosenMapWhoseManagerOpensItsGameKitSession()
	{
		Open();
		// Pre from the starting map shows FreeRun10. Two Next clicks from there land on FreeRun4,
		// which is the map the start button loads.
		Run("click " + S + "ChoicePanel/LocalBtn\nclick " + S + "LocalPanel/PreBtn");
		Assert.Equal("FreeRun10", Label(S + "LocalPanel/MapLabel"));
		Run("click " + S + "LocalPanel/NextBtn\nclick " + S + "LocalPanel/NextBtn\nclick " + S + "LocalPanel/StartBtn");
		Run("tick 2");
		Assert.Equal("FreeRun4", Application.loadedLevelName);
		Assert.Equal("13141001004", GameKitBinding.SessionId);
		// A peer joining on the host side is what makes the manager report a connection. Loading
		// the map alone only opens the session.
		Run("call GameKitBinding.HostConnectPeer p2 Bob");
		Assert.True(GameKitManager.isConnected());
	}

	[Fact]
	public void OnlineRoomIsCreatedWithTheChosenSettingsAndItsMapLoaded()
	{
		Open();
		Run("click " + S + "ChoicePanel/WorldWideBtn\ntick\nclick " + List + "CreateBtn\ntick");
		// The name is typed as My_Room, but the lobby later shows "MyRoom_CRScene2 (1/7)". The
		// typed name loses its underscore, then gets "_" plus the map, then players/max.
		Run("set " + Create + "RoomNameLabel UILabel.text My_Room\ntick");
		Run("click " + Create + "MapPreBtn\nclick " + Create + "MaxSubBtn\nclick " + Create + "TimeSubBtn");
		Assert.Equal("CRScene2", Label(Create + "MapLabel"));
		Assert.Equal("7", Label(Create + "MaxPlayersLabel"));
		Assert.Equal("10 min", Label(Create + "RoundTimeLabel"));
		Run("click " + Create + "StartBtn\ntick 3");
		Assert.Equal("CRScene2", Application.loadedLevelName);
		Assert.Equal("MyRoom_CRScene2 (1/7)", Label("UIRoot/Panel(Lobby)/ServerLabel"));
		// The round time shows as minutes and seconds with no zero padding, so a 10 min round
		// reads "10 : 0".
		Assert.Equal("10 : 0", Label("UIRoot/Panel(HUD)/TimeLabel"));
	}

	[Fact]
	public void RoomListFiltersByPlayerLimitRefusesFullOrClosedRoomsAndJoins()
	{
		Open();
		// Each room is added as name, players, max players, open flag: Ann shows "1/4". Bob is
		// full at 8/8 and Cid is closed, so both must be refused.
		Run(@"click " + S + @"ChoicePanel/WorldWideBtn
call PhotonNetwork.HostAddRoom Ann_FreeRun5_1 1 4 true
call PhotonNetwork.HostAddRoom Bob_FreeRun6_1 8 8 true
call PhotonNetwork.HostAddRoom Cid_FreeRun7_1 1 6 false
call PhotonNetwork.HostAddRoom Dan_FreeRun8_1 2 16 true
tick");
		// With no filter set, all four rooms are listed, including the full and closed ones.
		Assert.Equal(4, Obj(List + "Grid").transform.childCount);
		Assert.Equal("1/4", Label(List + "Grid/Ann_FreeRun5_1/Players"));
		// The Name cell holds only the part of the room name before the first underscore.
		Assert.Equal("Ann", Label(List + "Grid/Ann_FreeRun5_1/Name"));
		foreach (string full in new[] { "Bob_FreeRun6_1", "Cid_FreeRun7_1" })
		{
			// The tip label is reset to "-" first, so the assertion proves that this click wrote
			// the refusal.
			Run("set " + List + "TipLabel UILabel.text -\nclick " + List + "Grid/" + full + "\ntick");
			Assert.Equal("The room is full or closed!", Label(List + "TipLabel"));
			Assert.Null(PhotonNetwork.room);
		}
		// Checking Filter2_4 after Filter5_10 clears Filter5_10, so the two checkboxes act as one
		// group.
		Run("click " + List + "Filter5_10\ntick");
		Assert.True(Obj(List + "Filter5_10").GetComponent<UICheckbox>().isChecked);
		// Eve is added after the filter is set, so the list must be rebuilt from new room data.
		// Under Filter2_4 only Ann (max 4) and Eve (max 3) stay, in that order. Bob (8), Cid (6)
		// and Dan (16) drop out.
		Run("click " + List + "Filter2_4\ntick\ncall PhotonNetwork.HostAddRoom Eve_FreeRun9_1 0 3 true\ntick");
		Assert.False(Obj(List + "Filter5_10").GetComponent<UICheckbox>().isChecked);
		Assert.True(Obj(List + "Filter2_4").GetComponent<UICheckbox>().isChecked);
		Assert.Equal(new[] { "Ann_FreeRun5_1", "Eve_FreeRun9_1" }, Names(List + "Grid"));
		// Joining Ann's room raises its count from 1 to 2 and loads the level named after the
		// owner part, here FreeRun5_1.
		Run("click " + List + "Grid/Ann_FreeRun5_1\ntick 2");
		Assert.Equal("FreeRun5_1", Application.loadedLevelName);
		Assert.Equal(2, PhotonNetwork.room.playerCount);
	}

	/// <summary>
	/// Child names come back in transform order, so comparing arrays checks the room order as well.
	/// </summary>
	static string[] Names(string path)
	{
		var names = new System.Collections.Generic.List<string>();
		foreach (Transform t in Obj(path).transform) names.Add(t.name);
		return names.ToArray();
	}

	[Fact]
	public void PingShowsItsSpriteByBand()
	{
		Open();
		// Each 64-tick wait lets the sprite refresh. The default ping shows ping_5, 250 shows
		// ping_3, 500 shows ping_1 and a disconnect shows ping_0.
		Run("click " + S + "ChoicePanel/WorldWideBtn\ntick 64");
		Assert.Equal("ping_5", Obj(WW + "PingSprite").GetComponent<UISprite>().spriteName);
		Run("call PhotonNetwork.HostSetPing 250\ntick 64");
		Assert.Equal("ping_3", Obj(WW + "PingSprite").GetComponent<UISprite>().spriteName);
		Run("call PhotonNetwork.HostSetPing 500\ntick 64");
		Assert.Equal("ping_1", Obj(WW + "PingSprite").GetComponent<UISprite>().spriteName);
		Run("call PhotonNetwork.Disconnect\ntick 64");
		Assert.Equal("ping_0", Obj(WW + "PingSprite").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void RoomCreationKeepsSettingsInBoundsAndReportsRefusals()
	{
		Open();
		// Start is clicked with no tick after opening, so the client is not yet connected and no
		// room may be made.
		Run("click " + S + "ChoicePanel/WorldWideBtn\nclick " + List + "CreateBtn\nclick " + Create + "StartBtn");
		Assert.Equal("Not connected to the server, please try again!", Label(Create + "TipLabel"));
		Assert.Empty(PhotonNetwork.Rooms);
		// Eight steps down and up pin max players at its floor of 2 and round time at its ceiling
		// of 30 min. Twenty steps the other way pin them at 20 and 5 min.
		for (int i = 0; i < 8; i++) Run("click " + Create + "MaxSubBtn\nclick " + Create + "TimeAddBtn");
		Assert.Equal("2", Label(Create + "MaxPlayersLabel"));
		Assert.Equal("30 min", Label(Create + "RoundTimeLabel"));
		for (int i = 0; i < 20; i++) Run("click " + Create + "MaxAddBtn\nclick " + Create + "TimeSubBtn");
		Assert.Equal("20", Label(Create + "MaxPlayersLabel"));
		Assert.Equal("5 min", Label(Create + "RoundTimeLabel"));
		// A room with owner part "New" already exists when the name New is typed. The create
		// request is refused, the create panel stays open and the scene does not change.
		Run("tick\ncall PhotonNetwork.HostAddRoom New_FreeRun3_1 1 8 true\nset " + Create + "RoomNameLabel UILabel.text New\ntick\nclick " + Create + "StartBtn\ntick 2");
		Assert.Equal("Create room failed, please use another room name!", Label(Create + "TipLabel"));
		Assert.True(Obj(Create).activeInHierarchy);
		Assert.Equal("MultiplayerSelect", Application.loadedLevelName);
	}
}
