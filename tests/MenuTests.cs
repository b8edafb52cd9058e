// Jobs A1-A3: start, terms on first use, rating and recommend popups.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up flow from empty PlayerPrefs: the loading tip, the first-use terms, then the rating and
/// recommend popups on later launches.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void StartShowsATipThenLoadsTheMainMenuAfterTwoSeconds()
	{
		Player.Start("LoadingToMenu");
		Run("tick");
		// The tip must be one whole line of Resources/Tips.txt beside the test binaries.
		Assert.Contains(Label("UIRoot/TipLabel"), File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Tips.txt")));
		// 1.8 s after start the loading scene is still up; by 2.1 s MainMenu has loaded.
		Run("wait 1.8");
		Assert.Equal("LoadingToMenu", Application.loadedLevelName);
		Run("wait 0.3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TermsShowOnFirstUseOnlyUntilAcceptedAndAgreementReopensThem()
	{
		Player.Start("MainMenu");
		Run("tick");
		Assert.True(Obj("UIRoot/TermsPopPanel").activeSelf);
		Assert.False(Obj("UIRoot/MainMenuPanel").activeSelf);
		Run("click UIRoot/TermsPopPanel/AcceptBtn");
		Assert.False(Obj("UIRoot/TermsPopPanel").activeSelf);
		Assert.True(Obj("UIRoot/MainMenuPanel").activeSelf);
		// Reset and restart act as a new launch; the acceptance survives it, so the terms stay
		// hidden.
		EngineHost.Reset();
		Player.Start("MainMenu");
		Run("tick");
		Assert.False(Obj("UIRoot/TermsPopPanel").activeSelf);
		// The second launch shows the rating popup; dismissing it for good frees the menu, and
		// AgreementBtn reopens the terms with an OK button.
		Run("click UIRoot/RatingPopPanel/NeverRemindBtn\nclick UIRoot/MainMenuPanel/AgreementBtn");
		Assert.True(Obj("UIRoot/TermsPopPanel").activeSelf);
		Assert.Equal("OK", Label("UIRoot/TermsPopPanel/AcceptBtn/AcceptLabel"));
	}

	[Fact]
	public void RatingThenRecommendPopupShowOnLaterStartsUntilAnsweredAndOpenTheStore()
	{
		Player.Start("MainMenu");
		Run("tick\nclick UIRoot/TermsPopPanel/AcceptBtn");
		Assert.False(Obj("UIRoot/RatingPopPanel").activeSelf);
		// Each later launch shows the next pending prompt: rating until it is answered with
		// RatingNowBtn, then recommend until DownloadBtn. Each answer hides the prompt and shows
		// the menu.
		foreach (string answer in new[] { "RatingPopPanel/RemindLaterBtn", "RatingPopPanel/RatingNowBtn", "RecommendPopPanel/CloseBtn", "RecommendPopPanel/DownloadBtn" })
		{
			EngineHost.Reset();
			Player.Start("MainMenu");
			Run("tick");
			Assert.True(Obj("UIRoot/" + answer).activeInHierarchy);
			Assert.False(Obj("UIRoot/MainMenuPanel").activeSelf);
			Run("click UIRoot/" + answer);
			Assert.True(Obj("UIRoot/MainMenuPanel").activeSelf);
			Assert.False(Obj("UIRoot/" + answer).activeInHierarchy);
		}
		Assert.True(UserDataController.HasRatedInAppstore());
		// Only RatingNowBtn and DownloadBtn open store pages, logged in that order.
		Assert.Equal(new[] { "OpenURL: https://itunes.apple.com/app/id100000001?mt=8", "OpenURL: https://itunes.apple.com/app/id100000002?mt=8" }, Log.FindAll(l => l.StartsWith("OpenURL")));
		EngineHost.Reset();
		Player.Start("MainMenu");
		Run("tick");
		Assert.True(Obj("UIRoot/MainMenuPanel").activeSelf);
	}
}
