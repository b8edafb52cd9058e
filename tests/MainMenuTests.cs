// Jobs A4-A9: menu navigation, nickname and room name, look sensitivity, leaderboards, more games, menu sounds.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	// The menu past its terms, rating and recommend popups.
	static void StartMenu(string scene = "MainMenu")
	{
		PlayerPrefs.SetInt("IsFirstUseApp", 0);
		UserDataController.VerifyAppstoreRating();
		UserDataController.VerifyDownloadRecommend();
		EngineHost.Reset();
		Player.Start(scene);
		Run("tick");
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesThroughTheLoadingPanelWhereTheGameUsesIt()
	{
		var direct = new Dictionary<string, string> {
			{ "StoreBtn", "StoreScene" }, { "SinglePlayerBtn", "SingleplayerSelect" }, { "MultiplayerBtn", "MultiplayerSelect" },
			{ "CRLocalBtn", "LocalMultiplayerSelect" }, { "CRWorldwideBtn", "MultiplayerSelect" }, { "MoreGameBtn", "MoreGame" } };
		foreach (var b in direct)
		{
			StartMenu();
			Run("click UIRoot/MainMenuPanel/" + b.Key + "\ntick");
			Assert.Equal(b.Value, Application.loadedLevelName);
		}
		StartMenu();
		Run("click UIRoot/MainMenuPanel/CNRBtn\nwait 0.4");
		Assert.True(Obj("UIRoot/LoadingPanel").activeSelf);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal("CRScene1", Application.loadedLevelName);

		var modes = new List<UIMenuDirector.SceneModTag>();
		UIMenuDirector.GameModSelectEventHandler record = modes.Add;
		UIMenuDirector.OnModSelect += record;
		foreach (var m in new[] { ("Mod1Btn", "FreeRun"), ("Mod2Btn", "FreeRun2"), ("MainmenuBtn", "LoadingToMenu") })
		{
			StartMenu("SingleplayerSelect");
			Run("click UIRoot/" + m.Item1 + "\nwait 0.5");
			Assert.Equal(m.Item2, Application.loadedLevelName);
		}
		UIMenuDirector.OnModSelect -= record;
		Assert.Equal(new[] { UIMenuDirector.SceneModTag.SceneModTag_1, UIMenuDirector.SceneModTag.SceneModTag_2 }, modes);

		StartMenu("SingleplayerSelect");
		Run("new UIRoot/HallBtn UIButtonEventKit\nset UIRoot/HallBtn UIButtonEventKit.buttonName GotoHall\nclick UIRoot/HallBtn\ntick");
		Assert.Equal("MultiplayerSelect", Application.loadedLevelName);
	}

	[Fact]
	public void NickAndRoomNameFieldsDropUnderscoresSaveTheNameAndAnEmptiedNameComesBack()
	{
		StartMenu();
		Assert.Equal("New Player", Label("UIRoot/MainMenuPanel/NickNameInput/Label"));
		Run("set UIRoot/MainMenuPanel/NickNameInput/Label UILabel.text Cop_Bob\nset UIRoot/MainMenuPanel/RoomNameInput/Label UILabel.text My_Room\ntick");
		Assert.Equal("CopBob", Label("UIRoot/MainMenuPanel/NickNameInput/Label"));
		Assert.Equal("CopBob", PlayerPrefs.GetString("LocalMultiplayerNickName"));
		Assert.Equal("MyRoom", UserDataController.GetMyRoomName());
		Run("set UIRoot/MainMenuPanel/RoomNameInput/Label UILabel.text _\nset UIRoot/MainMenuPanel/NickNameInput/Label UILabel.text _\ntick");
		Assert.Equal("MyRoom", Label("UIRoot/MainMenuPanel/RoomNameInput/Label"));
		Assert.Equal("CopBob", Label("UIRoot/MainMenuPanel/NickNameInput/Label"));
		StartMenu();
		Assert.Equal("CopBob", Label("UIRoot/MainMenuPanel/NickNameInput/Label"));
		Assert.Equal("MyRoom", Label("UIRoot/MainMenuPanel/RoomNameInput/Label"));
	}

	[Fact]
	public void SensitivitySliderStoresOnePlusSixTimesItsValueAndADragTurnsTheViewByIt()
	{
		StartMenu();
		Assert.Equal(2.2f / 6f, Obj("UIRoot/MainMenuPanel/SensitivitySlider").GetComponent<UISlider>().sliderValue, 4);
		Assert.False(PlayerPrefs.HasKey("Sensitivity"));
		Run("set UIRoot/MainMenuPanel/SensitivitySlider UISlider.sliderValue 0.5\ntick");
		Assert.Equal(4f, PlayerPrefs.GetFloat("Sensitivity"));
		StartMenu();
		Assert.Equal(0.5f, Obj("UIRoot/MainMenuPanel/SensitivitySlider").GetComponent<UISlider>().sliderValue, 4);
		Input.SetTouches(new Touch(0, new Vector2(600, 300), TouchPhase.Moved));
		Run("tick");
		Input.SetTouches(new Touch(0, new Vector2(610, 305), TouchPhase.Moved));
		Run("tick");
		Assert.Equal(4f, Obj("MenuView").transform.localEulerAngles.y, 3);
		Assert.Equal(360f - 2f, Obj("MenuView/LookObject").transform.localEulerAngles.x, 3);
	}

	[Fact]
	public void LeaderboardShowsTheAllTimeBoardReportsWinsOnFrame128AndTheLocalBoardFades()
	{
		GameCenterBinding.ReportedScores.Clear();
		PlayerPrefs.SetInt("VictoryRoundNum", 5);
		StartMenu();
		Assert.True(GameCenterBinding.isPlayerAuthenticated());
		Run("click UIRoot/MainMenuPanel/LeaderboardBtn\ntick 126");
		Assert.Equal(GameCenterLeaderboardTimeScope.AllTime, GameCenterBinding.LastLeaderboardShown);
		Assert.Empty(GameCenterBinding.ReportedScores);
		Run("tick 200");
		Assert.Equal(5, Assert.Single(GameCenterBinding.ReportedScores).score);
		Assert.False(Obj("UIRoot/Panel(LocalLeaderboard)").activeSelf);
		Run("click UIRoot/MainMenuPanel/InnerLeaderboardBtn\nwait 0.2");
		UIPanel board = Obj("UIRoot/Panel(LocalLeaderboard)").GetComponent<UIPanel>();
		Assert.InRange(board.alpha, 0.3f, 0.7f);
		Run("wait 0.25");
		Assert.Equal(1f, board.alpha);
		Run("click UIRoot/Panel(LocalLeaderboard)/BackBtn\nwait 0.1");
		Assert.Equal(0f, board.alpha);
		Assert.False(board.gameObject.activeSelf);
	}

	[Fact]
	public void MoreGamesOpensDownloadAndMailLinksAndGoesBackToTheMenu()
	{
		StartMenu("MoreGame");
		Run("click UIRoot/DownloadCNRFpsBtn\nclick UIRoot/SendEmailBtn\nclick UIRoot/MainMenuBtn\ntick");
		Assert.Equal(new[] { "https://itunes.apple.com/app/id100000003?mt=8", "mailto:feedback@studio.example?subject=FromSurvivalGames&body=" }, EngineHost.OpenedUrls);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSoundPlaysOneOfItsClipsOnlyOnEvery32ndFrame()
	{
		Random.seed = 7;
		StartMenu();
		AudioSource source = Obj("MenuSound").GetComponent<AudioSource>();
		Run("tick 30");
		Assert.Empty(source.Played);
		Run("tick 640");
		Assert.InRange(source.Played.Count, 1, 21);
		Assert.All(source.Played, c => Assert.Contains(c, new[] { "MenuSound1", "MenuSound2", "MenuSound3" }));
	}
}
