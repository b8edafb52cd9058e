// Jobs F5-F10: cops and robbers moving, fighting, props, death, chat, skins (CRScene1; fighting online in CRScene2).
using System.Linq;
using UnityEngine;
using Xunit;

public class CRPlayTests : GameTest
{
	const string Ctrl = "UIRoot/Panel(Control)";

	static CRPlayer Me { get { return CRPlayer.mInstance; } }

	static Transform Camera { get { return Obj("ExampleCharacter/LookObject/Main Camera").transform; } }

	// A local game: Bob (2), the server, stands ahead of me (1000) at (3, 0, 6); I press Start and play in the start room.
	static void GameWithBob(int bobSkin = 1)
	{
		Player.Start("CRScene1");
		Run("tick");
		GameKitBinding.HostConnectPeer("2", "Bob");
		FromServer("", "", bobSkin);
		Run("click UIRoot/Panel(Lobby)/StartButton\ntick 2");
	}

	// The stick held for some frames, then let go.
	static void Stick(string xy, int frames) { Run("call VCAnalogJoystickBase.HostSetAxes stick " + xy + "\ntick " + frames + "\ncall VCAnalogJoystickBase.HostSetAxes stick 0 0"); }

	// Bob streams his info (silence would drop him) and sends me a message.
	static void FromServer(string method, string param, int bobSkin = 1)
	{
		GameKitBinding.HostReceive("2", "CRMultiplayerManager", "OtherPlayersInfoToLocation", CRRoundTests.Info("2", "Bob", x: 3, z: 6, soc: 0, skin: bobSkin));
		if (method != "") GameKitBinding.HostReceive("2", "ExampleCharacter", method, param);
	}

	[Fact]
	public void JoystickWalksTheViewFollowsASprintEndsALadderIsInstalledAndClimbedAJumpLandsAndADragTurns()
	{
		PlayerPrefs.SetInt("SprintPotionNum", 1);
		GameWithBob();
		Stick("1 0", 30);
		Assert.Equal(3f, Obj("ExampleCharacter").transform.position.x, 1);
		Assert.Equal(playerActionState.walk, CRJoyStickController.mInstance.actionState);
		Assert.Equal(Obj("ExampleCharacter").transform.position, Camera.position); // the view is the player's
		Run("click " + Ctrl + "/Potion/OpenPotionBtn\nclick " + Ctrl + "/Potion/UsePotionBtn");
		Stick("1 0", 17);
		Assert.Equal(0, GrowthManagerKit.GetCurSprintPotionNum());
		Assert.Equal(5.8f, Obj("ExampleCharacter").transform.position.x, 1); // 5.1 a second instead of 3
		// the server gives me a ladder; Use installs it in the slot ahead, the server shows it, and I climb it
		FromServer("PickUpOneProp", "4");
		Run("tick 2\nclick " + Ctrl + "/UseBtn\ntick");
		Assert.Contains(GameKitBinding.Sent, s => s.method == "OnLadderEnableProcessStr" && s.to.SequenceEqual(new[] { "2" }));
		string[] state = CRGameInfo.mInstance.ParseGameInfoToString().Split('@');
		state[2] = "1";
		GameKitBinding.HostReceive("2", "CRMultiplayerManager", "ServerGameInfoToLocation", string.Join("@", state));
		Stick("0 1", 16);
		Assert.Equal(playerActionState.onladder, CRJoyStickController.mInstance.actionState);
		Assert.True(Obj("ExampleCharacter").transform.position.y > 0.9f);
		float x = Obj("ExampleCharacter").transform.position.x;
		Stick("-1 0", 2); // the stick to the left moves me to the left on the ladder too
		Assert.True(Obj("ExampleCharacter").transform.position.x < x);
		// off the ladder I land; the sprint ends after 10 s; a jump lands too
		Stick("0 1", 15);
		Run("wait 10\nclick " + Ctrl + "/JumpBtn\ntick 10");
		Assert.True(Obj("ExampleCharacter").transform.position.y > 0.5f);
		Run("wait 2");
		Assert.Equal(0f, Obj("ExampleCharacter").transform.position.y);
		Assert.True(Obj("ExampleCharacter").GetComponent<CharacterController>().isGrounded);
		float z = Obj("ExampleCharacter").transform.position.z;
		Stick("0 1", 30);
		Assert.Equal(z + 3f, Obj("ExampleCharacter").transform.position.z, 1); // the sprint is over
		Run("click UIRoot/CommandBar/Command1");
		Assert.Equal(playerActionState.dance, CRJoyStickController.mInstance.actionState);
		Vector3 p = Obj("ExampleCharacter").transform.position; // a shot while walking keeps the walking speed
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0.01 1\nclick " + Ctrl + "/FireBtn\ntick\ncall VCAnalogJoystickBase.HostSetAxes stick 0 0");
		Assert.Equal(playerActionState.walkattack, CRJoyStickController.mInstance.actionState);
		Assert.Equal(0.1f, (Obj("ExampleCharacter").transform.position - p).magnitude, 3);
		// a drag on the right of the screen turns the player and its view
		Run("call Input.SetTouch 0 600 300 Moved\ntick\ncall Input.SetTouch 0 881.25 300 Moved\ntick\ncall Input.SetTouch 0 881.25 300 Ended\ntick");
		Assert.Equal(90f, Obj("ExampleCharacter").transform.eulerAngles.y, 1);
		Assert.Equal(1f, Obj("ExampleCharacter/LookObject/OldCamera").transform.forward.x, 2);
	}

	[Fact]
	public void FireHitsARobberAvatarOnlineAndDamageTakesArmourFirst()
	{
		Player.Start("Boot");
		Run("call PhotonNetwork.ConnectUsingSettings 1.0\ntick\ncall PhotonNetwork.CreateRoom Cops true true 8\ncall EngineHost.LoadScene CRScene2\ntick");
		int bob = PhotonNetwork.HostPlayerJoin("Bob");
		for (int i = 0; i < 2; i++) PhotonNetwork.HostRPC(bob, "OtherPlayersInfoToLocation", CRRoundTests.Info("2", "Bob", x: 0, z: 2, soc: 0));
		Run("click UIRoot/Panel(Lobby)/WWStartButton\ntick 2");
		Assert.Equal("Robber", Obj("Robber(Clone)").tag);
		Run("set ExampleCharacter CRUIEventInteract.enabled false\ntick\nset ExampleCharacter CRUIEventInteract.enabled true"); // the buttons still reach it
		Run("click " + Ctrl + "/FireBtn\ntick 2");
		var hit = PhotonNetwork.SentRPCs.Single(r => r.method == "TransOnlineMessageToObject" && (string)r.args[2] == "DamageToPlayerStrOnline");
		Assert.Equal(new[] { "2" }, (string[])hit.args[0]);
		PhotonNetwork.HostRPC(bob, "TransOnlineMessageToObject", "1|ExampleCharacter|PickUpOneProp|31|false");
		PhotonNetwork.HostRPC(bob, "TransOnlineMessageToObject", "1|ExampleCharacter|DamageToPlayerStrOnline|2@130|false");
		Assert.Equal(0f, Me.m_ArmorValue);
		Assert.Equal(70f, Me.getBlood());
	}

	[Fact]
	public void PropsComeFromTheServerFoodHealsAChestBoxAppearsAndTheHeldItemFollowsTheCounts()
	{
		GameWithBob();
		FromServer("PickUpOneProp", "20");
		Run("wait 1.1");
		Assert.True(Obj(Ctrl + "/Foods/1").activeSelf);
		FromServer("DamageToPlayerStrOnline", "2@50");
		Run("click " + Ctrl + "/Foods/1");
		Assert.Equal(100f, Me.getBlood()); // food 1 restores full blood
		Assert.Equal(0, Me.m_STPropFoods[0].PropNum);
		Stick("-1 0", 60); // Use knocks the house valve on the left
		Run("click " + Ctrl + "/UseBtn\ntick");
		Assert.Contains(GameKitBinding.Sent, s => s.method == "OnValveKnockProcessStr");
		// the first chest box appears after 5 s; a hit asks the server to open it
		Run("wait 2");
		Assert.True(Obj("PropBoxs/PropChestBox1/BeginLooking").GetComponent<MeshRenderer>().enabled);
		Stick("1 0", 150);
		Run("click " + Ctrl + "/FireBtn\ntick 2");
		Assert.Contains(GameKitBinding.Sent, s => s.method == "OnPropBoxOpenProcessStr" && s.data == (int)CRPropBoxID.PropChestBoxID1 + "@1000");
		FromServer("PickUpOneProp", "2");
		Run("tick 8");
		Assert.Equal("sword", Obj(Ctrl + "/PropBar/Prop1/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("1", Label(Ctrl + "/PropBar/Prop1/Label"));
		Assert.Equal("PropKuangS", Obj(Ctrl + "/PropBar/Prop1/Frame").GetComponent<UISprite>().spriteName);
		// the door opens: the props are emptied and the sword leaves the hand, so Use throws nothing
		GameKitBinding.HostReceive("2", "CRMultiplayerManager", "SetEntranceDoorOpenOrClose", "true");
		FromServer("", "");
		Run("tick 2\nclick " + Ctrl + "/UseBtn\ntick 2");
		Assert.Equal("hand", Me.GetComponentInChildren<CRWeaponManager>().SelectedWeapon.weaponName);
		Assert.DoesNotContain(GameKitBinding.Sent, s => s.method == "OnPropCreateProcessStr");
		FromServer("PickUpOneProp", "2");
		Run("tick 2\nclick " + Ctrl + "/UseBtn\ntick 2\nwait 0.5\nclick " + Ctrl + "/UseBtn\ntick 2");
		Assert.Single(GameKitBinding.Sent, s => s.method == "OnPropCreateProcessStr" && s.data.StartsWith((int)CRPropType.PropSword + "@"));
		Assert.Equal(0, Me.m_STProps[(int)CRPropType.PropSword].PropNum);
		// Bob gives me a valve and leaves, so I become the server; back from my spawn point (x 127) at the valve slot (x 3),
		// Use installs the valve there and Use again knocks it in its slot, which opens door 2
		FromServer("PickUpOneProp", "5");
		GameKitBinding.HostDisconnectPeer("2");
		Run("wait 1");
		Stick("-1 0", 1240);
		Run("click " + Ctrl + "/UseBtn\ntick 2\nclick " + Ctrl + "/UseBtn\ntick 2");
		Assert.Equal(CRDoorState.DoorOpen, Obj("Skookum-house1/doors/Door2").GetComponent<CRDoor>().m_Doorstate);
	}

	[Fact]
	public void AtZeroBloodTheControlsGiveWayChangeViewWatchesLivePlayersAndStrikesAreRefused()
	{
		GameWithBob();
		GameKitBinding.HostConnectPeer("3", "Ann");
		GameKitBinding.HostReceive("3", "CRMultiplayerManager", "OtherPlayersInfoToLocation", CRRoundTests.Info("3", "Ann", x: 8));
		Run("tick 2");
		Assert.Equal("Bob", Obj("Robber(Clone)/BloodBar/Name").GetComponent<TextMesh>().text);
		Assert.False(Obj("UIRoot/Panel(YouDie)/RespawnBtn").activeSelf);
		FromServer("PickUpOneProp", "3"); // a bow, whose shot from the spectator's view would reach Bob
		Run("tick 2\nclick " + Ctrl + "/FireBtn");
		FromServer("DamageToPlayerStrOnline", "2@150"); // killed as I strike: the strike is refused
		Run("tick 5");
		Assert.DoesNotContain(GameKitBinding.Sent, s => s.method == "DamageToPlayerStrOnline");
		Assert.Equal(CRLifeState.Died, Me.getLifeState());
		Assert.True(Obj("UIRoot/Panel(YouDie)/RespawnBtn").activeSelf);
		Assert.Equal(0f, Obj("UIRoot/Bars/BloodBar").GetComponent<UISprite>().fillAmount);
		Assert.False(Obj(Ctrl).activeSelf);
		Assert.Equal(new Vector3(3, 2, 2), Camera.position); // behind Bob
		Run("click UIRoot/ChangeViewBtn\ntick");
		Assert.Equal(new Vector3(8, 2, -4), Camera.position); // behind Ann
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0 1\ntick 10\nclick UIRoot/Panel(YouDie)/RespawnBtn");
		Assert.Equal(0f, Obj("ExampleCharacter").transform.position.z);
		Assert.False(Obj("UIRoot/Panel(YouDie)/RespawnBtn").activeSelf);
	}

	[Fact]
	public void QuickPhrasesAndTypedChatAreFilteredBroadcastAndShown()
	{
		GameWithBob();
		Run("click UIRoot/ChatBtn\nclick UIRoot/Panel(Chat)/Phrase5\ntick 2");
		Assert.Contains("New Player : Don't Kill Me Plz!", GameKitBinding.Sent.Select(s => s.data));
		Run("set UIRoot/Panel(Chat)/Input/Label UILabel.text you damn| cop\nsend UIRoot/Panel(Chat)/Input OnSubmit x\ntick 2");
		Assert.Contains("New Player : you **** cop", Label("UIRoot/Panel(ChatText)/ChatText"));
		Run("click UIRoot/ChatBtn");
		Assert.False(Obj("UIRoot/Panel(Chat)/Phrase5").activeSelf);
	}

	[Fact]
	public void TheChosenThemeShowsItsWeaponsAndTheSkinDressesTheHand()
	{
		GrowthManagerKit.UnlockTheme(CRThemeType.ThemeChristmas); // as the Christmas pack does
		GrowthManagerKit.SetCurTheme(CRThemeType.ThemeChristmas);
		GrowthManagerKit.AddCoins(1000);
		GrowthManagerKit.EnableSkinByName("Skin_3");
		GrowthManagerKit.SetCurSettedSkin("Skin_3");
		GameWithBob(5);
		string wm = "ExampleCharacter/LookObject/Main Camera/Weapon Camera/WeaponManager/";
		Assert.False(Obj(wm + "Sword/handother1/handright1/jian").GetComponent<MeshRenderer>().enabled);
		Assert.True(Obj(wm + "Sword/handother1/handright1/jianChristmas").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("SkinHead_3", Obj("ExampleCharacter").GetComponent<CRExampleSkin>().handmaterial.mainTexture.name);
		Assert.Equal("SkinBody_5", Obj("Robber(Clone)/Body/trunk/trunk_new").GetComponent<MeshRenderer>().sharedMaterial.name); // Bob wears his skin
		string[] state = CRGameInfo.mInstance.ParseGameInfoToString().Split('@'); // Bob, the server, has a club lying about
		state[5] = "7&(1.0, 0.0, 2.0)&" + (int)CRPropType.PropClub + "&(0.0, 0.0, 0.0, 1.0)";
		GameKitBinding.HostReceive("2", "CRMultiplayerManager", "ServerGameInfoToLocation", string.Join("@", state));
		Assert.NotNull(GameObject.Find("PropClubChristmas(Clone)"));
	}
}
