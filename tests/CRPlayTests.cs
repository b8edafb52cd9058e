// Jobs F5-F10: cops and robbers moving, fighting, props, death, chat, skins (CRScene1).
using System.Linq;
using UnityEngine;
using Xunit;

public class CRPlayTests : GameTest
{
	const string Ctrl = "UIRoot/Panel(Control)";

	static CRPlayer Me { get { return CRPlayer.mInstance; } }

	static void StartScene()
	{
		Player.Start("CRScene1");
		Run("tick 2\ncall GameKitBinding.HostConnectPeer 2 Bob");
	}

	[Fact]
	public void JoystickWalksJumpRaisesSprintPotionSpeedsUpAndLadderClimbs()
	{
		PlayerPrefs.SetInt("SprintPotionNum", 1);
		StartScene();
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0 1\ntick 30");
		Assert.Equal(3f, Obj("ExampleCharacter").transform.position.z, 1);
		Assert.Equal(playerActionState.walk, CRJoyStickController.mInstance.actionState);
		Run("click " + Ctrl + "/Potion/OpenPotionBtn\nclick " + Ctrl + "/Potion/UsePotionBtn\ntick 30");
		Assert.Equal(0, GrowthManagerKit.GetCurSprintPotionNum());
		Assert.True(Obj("ExampleCharacter").transform.position.z > 7.9f); // 5.1 a second instead of 3
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0 0\nclick " + Ctrl + "/JumpBtn\ntick 10");
		Assert.True(Obj("ExampleCharacter").transform.position.y > 0.5f);
		Run("wait 10");
		Assert.Equal(0f, Obj("ExampleCharacter").transform.position.y);
		Assert.True(Obj("ExampleCharacter").GetComponent<CharacterController>().isGrounded);
		float z = Obj("ExampleCharacter").transform.position.z;
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0 1\ntick 30\ncall VCAnalogJoystickBase.HostSetAxes stick 0 0");
		Assert.Equal(z + 3f, Obj("ExampleCharacter").transform.position.z, 1); // the sprint is over
		Run("new Ladder1 BoxCollider MeshRenderer CRLadder\nset Ladder1 BoxCollider.isTrigger true\nset Ladder1 CRLadder.isVisible true\nset Ladder1 Transform.localScale [1, 20, 1]");
		Obj("Ladder1").transform.position = Obj("ExampleCharacter").transform.position;
		Run("tick 2\ncall VCAnalogJoystickBase.HostSetAxes stick 0 1");
		Assert.True(Obj("ExampleCharacter").GetComponent<CRLadderPlayer>().latchedToLadder);
		float y = Obj("ExampleCharacter").transform.position.y;
		Run("tick 5");
		Assert.Equal(playerActionState.onladder, CRJoyStickController.mInstance.actionState);
		Assert.True(Obj("ExampleCharacter").transform.position.y > y + 0.3f); // 0.1 a frame, the sprint being over
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0 0\nclick UIRoot/CommandBar/Command1");
		Assert.Equal(playerActionState.dance, CRJoyStickController.mInstance.actionState);
	}

	[Fact]
	public void FireHitsARobberOnlineAndOpensAPropBoxAndDamageTakesArmourFirst()
	{
		StartScene();
		Run("new Robber2 BoxCollider CRPlayerInfo\nset Robber2 GameObject.tag Robber\nset Robber2 CRPlayerInfo.mId 2\nset Robber2 Transform.position [0, 0, 2]");
		Run("click " + Ctrl + "/FireBtn\ntick 2");
		var sent = GameKitBinding.Sent.Single(s => s.method == "DamageToPlayerStrOnline");
		Assert.Equal(new[] { "2" }, sent.to);
		Assert.Equal("ExampleCharacter", sent.obj);
		Run("set Robber2 GameObject.active false\nset ExampleCharacter CRPlayerInfo.mServerOrClient Server\nset PropBoxs/PropBox1 Transform.position [0, 0, 1.5]");
		Run("wait 0.5\nclick " + Ctrl + "/FireBtn\ntick 2");
		Assert.Equal(CRLifeState.Died, Obj("PropBoxs/PropBox1").GetComponent<CRPropBox>().PropBoxLifeState);
		Assert.Single(Obj("CRGameInfo").GetComponent<CRGameInfo>().props);
		Run("call GameKitBinding.HostReceive 2 ExampleCharacter PickUpOneProp 31\ncall GameKitBinding.HostReceive 2 ExampleCharacter DamageToPlayerStrOnline 2@130");
		Assert.Equal(0f, Me.m_ArmorValue);
		Assert.Equal(70f, Me.getBlood());
	}

	[Fact]
	public void WalkingIntoAPropPicksItUpThePropBarShowsItAndFoodIsEaten()
	{
		StartScene();
		Run("set ExampleCharacter CRPlayerInfo.mServerOrClient Server\ntick 2");
		Assert.Equal(1, Me.m_STPropFoods[0].PropNum); // the server's first food spawns where the player stands
		Run("wait 1.1");
		Assert.True(Obj(Ctrl + "/Foods/1").activeSelf);
		Run("call GameKitBinding.HostReceive 2 ExampleCharacter DamageToPlayerStrOnline 2@50\nclick " + Ctrl + "/Foods/1");
		Assert.Equal(80f, Me.getBlood());
		Assert.Equal(0, Me.m_STPropFoods[0].PropNum);
		Run("set CRMultiplayerManager CRMultiplayerManager.mEDoorOpenOrClose 1\ntick 2"); // the door opens: robbers start out
		GameObject sword = (GameObject)Object.Instantiate(Obj("PropSword"), Obj("ExampleCharacter").transform.position, Quaternion.identity);
		Run("tick 8");
		Assert.False(sword);
		Assert.Equal(1, Me.m_STProps[(int)CRPropType.PropSword].PropNum);
		Assert.Equal("sword", Obj(Ctrl + "/PropBar/Prop1/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal("1", Label(Ctrl + "/PropBar/Prop1/Label"));
		Assert.Equal("PropKuangS", Obj(Ctrl + "/PropBar/Prop1/Frame").GetComponent<UISprite>().spriteName);
		Run("click " + Ctrl + "/UseBtn\ntick 2");
		Assert.Equal(0, Me.m_STProps[(int)CRPropType.PropSword].PropNum);
		Assert.Contains(Obj("CRGameInfo").GetComponent<CRGameInfo>().props, p => p.m_Proptype == CRPropType.PropSword);
	}

	[Fact]
	public void AtZeroBloodTheDiePanelShowsAndTheBarsFollow()
	{
		StartScene();
		Assert.False(Obj("UIRoot/Panel(YouDie)/RespawnBtn").activeSelf);
		Run("call GameKitBinding.HostReceive 2 ExampleCharacter DamageToPlayerStrOnline 2@150\ntick 5");
		Assert.Equal(CRLifeState.Died, Me.getLifeState());
		Assert.True(Obj("UIRoot/Panel(YouDie)/RespawnBtn").activeSelf);
		Assert.Equal(0f, Obj("UIRoot/Bars/BloodBar").GetComponent<UISprite>().fillAmount);
		Run("call VCAnalogJoystickBase.HostSetAxes stick 0 1\ntick 10\nclick UIRoot/Panel(YouDie)/RespawnBtn");
		Assert.Equal(0f, Obj("ExampleCharacter").transform.position.z);
		Assert.False(Obj("UIRoot/Panel(YouDie)/RespawnBtn").activeSelf);
	}

	[Fact]
	public void QuickPhrasesAndTypedChatAreFilteredBroadcastAndShown()
	{
		StartScene();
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
		PlayerPrefs.SetInt("ThemeUnlocked_" + CRThemeType.ThemeChristmas, 1);
		GrowthManagerKit.SetCurTheme(CRThemeType.ThemeChristmas);
		GrowthManagerKit.AddCoins(1000);
		GrowthManagerKit.EnableSkinByName("Skin_3");
		GrowthManagerKit.SetCurSettedSkin("Skin_3");
		StartScene();
		string wm = "ExampleCharacter/LookObject/Main Camera/Weapon Camera/WeaponManager/";
		Assert.False(Obj(wm + "Sword/handother1/handright1/jian").GetComponent<MeshRenderer>().enabled);
		Assert.True(Obj(wm + "Sword/handother1/handright1/jianChristmas").GetComponent<MeshRenderer>().enabled);
		Assert.Equal("SkinHead_3", Obj("ExampleCharacter").GetComponent<CRExampleSkin>().handmaterial.mainTexture.name);
	}
}
