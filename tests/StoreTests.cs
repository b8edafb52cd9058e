// Jobs B1-B8: skins, store pages, theme packs, in-app purchases, skin export, upload page, model turning, weapon upgrade.
using System.IO;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	const string Skin = "UIRoot/StorePanel/SkinPage/", Coins = "UIRoot/StorePanel/Panel(Coins)/", Equip = "UIRoot/StorePanel/EquipPage/";

	/// <summary>
	/// Starts the store scene and ticks once so its start-up code has run.
	/// </summary>
	void Store() { Player.Start("StoreScene"); Run("tick"); }

	[Fact]
	public void SkinUnlockNeedsCoinsThenTakesThemAndEquipsTheSkin()
	{
		Store();
		// Left from the starting skin shows King. Two Right clicks from King reach Soldier, locked
		// at 1000 coins.
		Run($"click {Skin}LeftSkinBtn");
		Assert.Equal("King", Label(Skin + "NameLabel"));
		Run($"click {Skin}RightSkinBtn\nclick {Skin}RightSkinBtn\nclick {Skin}SetSkinBtn");
		Assert.Equal(("Soldier", "1000", "Unlock"), (Label(Skin + "NameLabel"), Label(Skin + "PriceLabel"), Label(Skin + "SetSkinBtn/Label")));
		Assert.True(Obj("UIRoot/StorePanel/SkinTipPanel").activeSelf);
		// The tip text holds CRLF line breaks. With too few coins it turns red and no enabled key
		// is saved for the skin.
		Assert.Equal("You need get 1000 coins\r\n\r\n to unlock!", Label("UIRoot/StorePanel/SkinTipPanel/TipLabel"));
		Assert.Equal(Color.red, Obj("UIRoot/StorePanel/SkinTipPanel/TipLabel").GetComponent<UILabel>().color);
		Assert.False(PlayerPrefs.HasKey("Skin_2_Enabled"));
		// With 1500 coins the unlock takes 1000, leaving 500, turns the button to Set and hides
		// the lock sprite. A second click equips Skin_2.
		Run($"click UIRoot/StorePanel/SkinTipPanel/CloseSkinTipBtn\ncall PlayerPrefs.SetInt Coins 1500\nclick {Skin}SetSkinBtn");
		Assert.Equal(500, UserDataKit.GetCoins());
		Assert.Equal("Set", Label(Skin + "SetSkinBtn/Label"));
		Assert.Equal(0f, Obj(Skin + "LockSprite").GetComponent<UISprite>().alpha);
		Run($"click {Skin}SetSkinBtn");
		Assert.Equal("Equipped", Label(Skin + "SetSkinBtn/Label"));
		Assert.Equal("Skin_2", GrowthManagerKit.GetCurSettedSkinInfo().mName);
		// Reading renderer.material gives a per-renderer copy, whose name Unity suffixes with "
		// (Instance)".
		Assert.Equal("SkinBody_2 (Instance)", Obj("RoleModel/Body1").renderer.material.name);
	}

	[Fact]
	public void PageButtonsSwitchPanelsAndTabSpritesAndBackLeavesTheStore()
	{
		Store();
		// Paths that contain spaces are quoted in the command text.
		Run("click \"UIRoot/StorePanel/Tabs/Image Button(CoinPage)\"");
		Assert.True(Obj("UIRoot/StorePanel/Panel(Coins)").activeSelf);
		Assert.False(Obj("UIRoot/StorePanel/SkinPage").activeSelf);
		Assert.False(Obj("RoleModel").activeSelf);
		Assert.Equal("CoinPageBtn_S", Obj("UIRoot/StorePanel/Tabs/Image Button(CoinPage)/Background").GetComponent<UISprite>().spriteName);
		Run("click \"UIRoot/StorePanel/Tabs/Image Button(SkinPage)\"");
		Assert.True(Obj("UIRoot/StorePanel/SkinPage").activeSelf);
		Assert.False(Obj("UIRoot/StorePanel/Panel(Coins)").activeSelf);
		Assert.Equal("ProfileInfo_S", Obj("UIRoot/StorePanel/Tabs/Image Button(SkinPage)/Background").GetComponent<UISprite>().spriteName);
		// Start disables the theme tab; what it does when it is sent the click:
		Run("send UIRoot/StorePanel/Tabs/EquipPageBtn OnClick");
		// The trailing slash is trimmed so the path names the equip page object itself.
		Assert.True(Obj(Equip.TrimEnd('/')).activeSelf);
		Assert.False(Obj("UIRoot/StorePanel/SkinPage").activeSelf);
		// King, left of the start skin, is locked here too. The tip's GetCoins button closes the
		// tip and opens the coins page.
		Run($"click \"UIRoot/StorePanel/Tabs/Image Button(SkinPage)\"\nclick {Skin}LeftSkinBtn\nclick {Skin}SetSkinBtn\nclick UIRoot/StorePanel/SkinTipPanel/GetCoinsBtn");
		Assert.True(Obj("UIRoot/StorePanel/Panel(Coins)").activeSelf);
		Assert.False(Obj("UIRoot/StorePanel/SkinTipPanel").activeSelf);
		Run("click UIRoot/StorePanel/Tabs/BackBtn\ntick");
		Assert.Equal("LoadingToMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ThemePacksCycleWithPictureLockAndEquipTheCurrentTheme()
	{
		// The potion count is set before the store opens so its label reads " x 3" at start.
		PlayerPrefs.SetInt("SprintPotionNum", 3);
		Store();
		Assert.Equal(" x 3", Label(Equip + "PotionNumLabel"));
		// Right shows the Christmas pack, locked and not equipped. Right again shows the equipped
		// normal theme. Left returns to Christmas, whose unlock button leads to the coins page.
		Run($"click {Equip}RightPackBtn");
		Assert.Equal("ThemeChristmasPic", Obj(Equip + "ThemeTexture").GetComponent<UITexture>().mainTexture.name);
		Assert.True(Obj(Equip + "UnlockThemeBtn").activeSelf);
		Assert.Equal(0f, Obj(Equip + "EquippedSprite").GetComponent<UISprite>().alpha);
		Run($"click {Equip}RightPackBtn");
		Assert.Equal("ThemeNormalPic", Obj(Equip + "ThemeTexture").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal(1f, Obj(Equip + "EquippedSprite").GetComponent<UISprite>().alpha);
		Run($"click {Equip}LeftPackBtn\nclick {Equip}UnlockThemeBtn");
		Assert.True(Obj("UIRoot/StorePanel/Panel(Coins)").activeSelf);
	}

	[Fact]
	public void PurchaseFailsUnpaidInRedAndClearsAndAPaidOneCreditsThePack()
	{
		Store();
		Run($"click \"UIRoot/StorePanel/Tabs/Image Button(CoinPage)\"\nclick {Coins}PotionpackSmall\ntick");
		Assert.Equal("Purchase processing...", Label(Coins + "StatusLabel"));
		// One tick after the click the status shows processing and exactly one request has been
		// made, for the small potion pack id.
		Assert.Equal("com.game.potionpack.small", Assert.Single(Unibiller.Requested).Id);
		Run("tick");
		// With the default store the next tick reports the purchase as unpaid, in red. The message
		// clears after about six seconds.
		Assert.Equal("Purchase failed : " + Unibiller.Unpaid, Label(Coins + "StatusLabel"));
		Assert.Equal(Color.red, Obj(Coins + "StatusLabel").GetComponent<UILabel>().color);
		Run("wait 6.1");
		Assert.Equal("", Label(Coins + "StatusLabel"));
		// A store callback returning null makes the purchase go through.
		Unibiller.Store = item => null;
		// Buying Item8 requests com.game.coins8, credits 160000 coins and plays exactly one of the
		// two coin sounds.
		Run($"click {Coins}Item8\ntick 2");
		Assert.Equal("com.game.coins8", Unibiller.Requested[1].Id);
		Assert.Equal("Purchase successful!", Label(Coins + "StatusLabel"));
		Assert.Equal(160000, GrowthManagerKit.GetCoins());
		Assert.Contains(Assert.Single(Obj("Directors").audio.Played), new[] { "CoinSound1", "CoinSound2" });
		for (int i = 1; i < 8; i++) Run($"click {Coins}Item{i}");
		Run($"click {Coins}PotionpackBig\nclick {Coins}ChristmasPack\ntick 2");
		// Items 1 to 7, both potion packs and the Christmas pack together add 128700 coins.
		Assert.Equal(160000 + 128700, GrowthManagerKit.GetCoins());
		// After the reset the store still shows 10 potions and the Christmas theme can be equipped
		// without unlocking, so the purchases outlast the reset.
		EngineHost.Reset();
		Store();
		Assert.Equal(" x 10", Label(Equip + "PotionNumLabel"));
		Run($"click {Equip}LeftPackBtn\nclick {Equip}EquipThemeBtn");
		Assert.False(Obj(Equip + "UnlockThemeBtn").activeSelf);
		Player.Start("CRScene1");
		Run("tick 2");
		string hand = "ExampleCharacter/LookObject/Main Camera/Weapon Camera/WeaponManager/Sword/handother1/handright1/";
		// With the Christmas theme equipped, CRScene1 hides the plain sword mesh and shows the
		// Christmas one.
		Assert.False(Obj(hand + "jian").GetComponent<MeshRenderer>().enabled);
		Assert.True(Obj(hand + "jianChristmas").GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void ExportWritesThePngAndReenablesTheButton()
	{
		Store();
		Run($"click {Skin}ExportSkinBtn");
		// The click writes the PNG at once while the button is disabled and the status reads
		// Exporting.
		Assert.Equal("Staus: Exporting...", Label(Skin + "ExportStatus"));
		Assert.False(Obj(Skin + "ExportSkinBtn").GetComponent<UIImageButton>().isEnabled);
		byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "CurSkin.png"));
		// The first four bytes of every PNG file signature.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
		// Success shows after about two seconds and the button comes back a second later.
		// Switching skin disables export again.
		Run("wait 2.1");
		Assert.Equal("Staus: Export Success!", Label(Skin + "ExportStatus"));
		Run("wait 1");
		Assert.True(Obj(Skin + "ExportSkinBtn").GetComponent<UIImageButton>().isEnabled);
		Run($"click {Skin}RightSkinBtn");
		Assert.False(Obj(Skin + "ExportSkinBtn").GetComponent<UIImageButton>().isEnabled);
	}

	[Fact]
	public void SkinUploadOpensTheWebViewAndCloseUndoesIt()
	{
		Store();
		Run($"click {Skin}SkinUploadBtn");
		// The upload button shows a web view on an https address and hides the store panel. Close
		// reverses both and hides itself.
		Assert.True(WebMediator.Visible);
		Assert.StartsWith("https://", WebMediator.Url);
		Assert.False(Obj("UIRoot/StorePanel").activeSelf);
		Run("click UIRoot/CloseWebViewBtn");
		Assert.False(WebMediator.Visible);
		Assert.True(Obj("UIRoot/StorePanel").activeSelf);
		Assert.False(Obj("UIRoot/CloseWebViewBtn").activeSelf);
	}

	[Fact]
	public void FingerDragTurnsTheRoleModel()
	{
		Store();
		Run("call FingerGestures.HostDragBegin 100 100 100 100\ncall FingerGestures.HostDrag 140 100 40 0");
		// A 40-pixel drag to the right leaves the role model at 340 degrees of yaw.
		Assert.Equal(340f, Obj("RoleModel").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void WeaponUpgradeAsksToVerifyChargesAndRaisesTheLevelOrShowsTips()
	{
		const string W = "UIRoot/Panel(Weapons)/";
		Player.Start("MainMenu");
		Run("tick");
		Assert.Equal(("AK47", "4000", "Logo_AK"), (Label(W + "AKEntry/Name"), Label(W + "AKEntry/Price"), Obj(W + "AKEntry/Logo").GetComponent<UISprite>().spriteName));
		// Without enough coins the upgrade opens the tips panel and not the verify panel.
		Run($"click {W}Upgrade_Rifle");
		Assert.True(Obj("UIRoot/Panel(Tips)/TipsOKBtn").activeSelf);
		Assert.False(Obj("UIRoot/Panel(Verify)/VerifyOKBtn").activeSelf);
		Run($"click UIRoot/Panel(Tips)/TipsOKBtn\ncall PlayerPrefs.SetInt Coins 1200\nclick {W}Upgrade_Rifle");
		Assert.False(Obj("UIRoot/Panel(Tips)/TipsOKBtn").activeSelf);
		// With 1200 coins the verify panel asks for 1000. Cancel leaves 1200 coins and level 1,
		// while OK leaves 200 coins and level 2.
		Assert.Equal("Cost 1000 coins to upgrade?", Label("UIRoot/Panel(Verify)/Label(Verify)"));
		Run("click UIRoot/Panel(Verify)/CancelBtn");
		Assert.Equal((1200, 1), (UserDataKit.GetCoins(), UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Rifle)));
		Run($"click {W}Upgrade_Rifle\nclick UIRoot/Panel(Verify)/VerifyOKBtn");
		Assert.Equal((200, 2), (UserDataKit.GetCoins(), UserDataKit.GetWeaponLevel(UserDataKit.Weapon_Type.Rifle)));
		// At level 2 the Rifle_2 cell shows the Null sprite and the Rifle_3 cell still shows
		// PanelBack.
		Assert.Equal("Null", Obj(W + "Rifle_2").GetComponent<UISprite>().spriteName);
		Assert.Equal("PanelBack", Obj(W + "Rifle_3").GetComponent<UISprite>().spriteName);
		Assert.False(Obj("UIRoot/Panel(Verify)/VerifyOKBtn").activeSelf);
		// The coins button opens the coins panel and hides the AK upgrade button.
		Run($"click {W}CoinsBtn");
		Assert.True(Obj("UIRoot/Panel(Coins)/Label").activeSelf);
		Assert.False(Obj(W + "Upgrade_AK").activeSelf);
	}

	[Fact]
	public void SprintPotionCannotBeUsedAtZero()
	{
		// At zero potions UseOneSprintPotion returns false and the count stays 0. With one potion
		// the first use succeeds and the second fails.
		Assert.False(GrowthManagerKit.UseOneSprintPotion());
		Assert.Equal(0, GrowthManagerKit.GetCurSprintPotionNum());
		PlayerPrefs.SetInt("SprintPotionNum", 1);
		Assert.True(GrowthManagerKit.UseOneSprintPotion());
		Assert.False(GrowthManagerKit.UseOneSprintPotion());
	}
}
