/*
 * Walks the screens around play (Top, ModeSelect, StageSelect, Tutorial and Clear). Handler names
 * go to GUIController and native callbacks to NativeCallback through the host's send command. The
 * tests then check the printed lines for scene changes, sounds and native calls, along with saved
 * flags and the objects present. Play.Start leaves the title loaded, which the tests that send to
 * GUIController straight away rely on. Play.Load sets GameManager's mode and stage before changing
 * scene, and save flags changed while a scene is up shape what the next load shows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZigZagNyampoo.Manager;
using Belravio.Campaign;

/// <summary>
/// The screens around the game: title, mode select, stage select, tutorial and clear.
/// </summary>
public class ScreenTests {
	[Fact]
	public void TitlePlaysItsMusic() {
		Assert.Contains("BGM bgm_others", Play.Start());
	}

	[Fact]
	public void RemoveADRewardRemovesTheBannerNowAndOnLaterTitleLoads() {
		Play.Start();
		// The reward callback saves RemovedAD and at once removes the banner and the button from
		// the loaded scene.
		Play.Run("send NativeCallback CompleteRemoveAD");
		Assert.True(PlayerPrefsManager.RemovedAD);
		Assert.Null(Play.Find("NendAD"));
		Assert.Null(Play.Find("ButtonRemoveAD"));
		// Reloading the title keeps them gone, because they are read from the saved flag.
		Play.Load("Top");
		Assert.Null(Play.Find("NendAD"));
		Assert.Null(Play.Find("ButtonRemoveAD"));
	}

	[Fact]
	public void TitleBackKeyAsksToQuitAndTheAnswerQuits() {
		Play.Start();
		Assert.Contains("native showQuitDialog()", Play.Run("back"));
		// Asking is not quitting: Engine.Quit stays false until the native answer comes back.
		Assert.False(Engine.Quit);
		Play.Run("send NativeCallback OnSelectedAppQuit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void IOSReleaseCallbackShowsTheADButton() {
		Play.Start();
		Assert.Null(Play.Find("ButtonAD"));
		Play.Run("send NativeCallback ComoleteIOSRelease");
		Assert.NotNull(Play.Find("ButtonAD"));
	}

	[Theory]
	[InlineData("OnClickStart", "scene ModeSelect")]
	[InlineData("OnClickRanking", "ranking:")]
	[InlineData("OnClickRemoveAD", "native removeAD(")]
	[InlineData("OnClickDeveloper", "native openDeveloper()")]
	public void TitleButtons(string method, string expected) {
		Play.Start();
		string printed = Play.Run("send GUIController " + method);
		// Every title button also plays the select sound.
		Assert.Contains("SE se_select_button", printed);
		Assert.Contains(expected, printed);
	}

	[Fact]
	public void ModeChoiceFollowsItsLocks() {
		Play.Start();
		Play.Load("ModeSelect");
		Assert.Contains("native showUnlocHardDialog(", Play.Run("send GUIController OnClickHard"));
		Assert.Contains("native showAlertDialog(ロック解放条件", Play.Run("send GUIController OnClickVeryHard"));
		// Locked modes only open native dialogs, and the scene stays ModeSelect.
		Assert.Equal("ModeSelect", Engine.LoadedScene);
		PlayerPrefsManager.UnlockHardMode = true;
		Assert.Contains("scene StageSelect", Play.Run("send GUIController OnClickHard"));
		Assert.Equal(GameMode.Hard, GameManager.Instance.Mode);
		Play.Load("ModeSelect");
		// 20 cleared Hard stages are enough to unlock VeryHard.
		PlayerPrefsManager.ClearedStageCountHard = 20;
		Assert.Contains("scene StageSelect", Play.Run("send GUIController OnClickVeryHard"));
		Assert.Equal(GameMode.VeryHard, GameManager.Instance.Mode);
		Play.Load("ModeSelect");
		Assert.Contains("scene StageSelect", Play.Run("send GUIController OnClickNormal"));
		Assert.Equal(GameMode.Normal, GameManager.Instance.Mode);
	}

	[Fact]
	public void ModeButtonsShowSavedProgress() {
		Play.Start();
		Play.Load("ModeSelect");
		// Locked buttons use the _lock sprite, are 47 wider (637 and 636 against 590 and 589) and
		// sit 24 to the left.
		AssertButton("ButtonHard", "button_hard_lock", 637, -24);
		AssertButton("ButtonVeryHard", "button_very_hard_lock", 636, -24);
		PlayerPrefsManager.UnlockHardMode = true;
		PlayerPrefsManager.ClearedStageCountHard = 20;
		// Reloading applies the new flags to both buttons.
		Play.Load("ModeSelect");
		AssertButton("ButtonHard", "button_hard", 590, 0);
		AssertButton("ButtonVeryHard", "button_very_hard", 589, 0);
	}

	private static void AssertButton(string name, string sprite, float width, float x) {
		Assert.Equal(sprite, Play.Get<Image>(name).sprite.name);
		Assert.Equal(width, Play.Get<RectTransform>(name).sizeDelta.x);
		Assert.Equal(x, Play.Get<RectTransform>(name).anchoredPosition.x);
	}

	[Fact]
	public void DebugUnlockAllOnlyInDebugBuildsAndNeverLowersTheCount() {
		Play.Start();
		Play.Load("ModeSelect");
		Assert.Null(Play.Find("ButtonDebugAllEnable"));
		Play.Start(debug: true);
		Play.Load("ModeSelect");
		Assert.NotNull(Play.Find("ButtonDebugAllEnable"));
		Play.Run("send GUIController OnClickDebugModeEnable", "wait 0");
		Assert.True(PlayerPrefsManager.UnlockHardMode);
		Assert.Equal(20, PlayerPrefsManager.ClearedStageCountHard);
		Assert.Equal("button_very_hard", Play.Get<Image>("ButtonVeryHard").sprite.name);
		PlayerPrefsManager.ClearedStageCountHard = 25;
		Play.Run("send GUIController OnClickDebugModeEnable");
		// The count is already above 20, so it stays 25: the debug unlock only raises it.
		Assert.Equal(25, PlayerPrefsManager.ClearedStageCountHard);
	}

	[Fact]
	public void UnlockCallbacksRefreshTheHardButton() {
		Play.Start();
		Play.Load("ModeSelect");
		Play.Run("send NativeCallback ComoleteIOSRelease");
		// ComoleteIOSRelease leaves Hard locked. Only CompleteUnlockHard unlocks it, and the
		// sprite changes without a reload.
		Assert.Equal("button_hard_lock", Play.Get<Image>("ButtonHard").sprite.name);
		Play.Run("send NativeCallback CompleteUnlockHard");
		Assert.True(PlayerPrefsManager.UnlockHardMode);
		Assert.Equal("button_hard", Play.Get<Image>("ButtonHard").sprite.name);
	}

	[Theory]
	[InlineData("ModeSelect", "send GUIController OnClickBack", "scene Top")]
	[InlineData("ModeSelect", "back", "scene Top")]
	[InlineData("StageSelect", "back", "scene ModeSelect")]
	[InlineData("Tutorial", "back", "scene StageSelect")]
	public void BackGoesToThePreviousScreen(string scene, string command, string expected) {
		Play.Start();
		Play.Load(scene);
		Assert.Contains(expected, Play.Run(command));
	}

	[Fact]
	public void StageChoiceIsLockedAboveTheModesMaximumAndShowsTheTutorialOnce() {
		Play.Start();
		Play.Load("StageSelect", GameMode.Hard);
		PlayerPrefsManager.MaxStageEnableNormal = 10;
		// Only Normal's maximum was raised to 10, so Hard keeps the default 3: stage 4 does
		// nothing and prints nothing.
		Assert.Equal("", Play.Run("send GUIController OnClickStage 4"));
		// While ShowedTutorial is false, a stage choice goes through the Tutorial first.
		Assert.Contains("scene Tutorial", Play.Run("send GUIController OnClickStage 3"));
		Assert.Equal(3, GameManager.Instance.Stage);
		PlayerPrefsManager.ShowedTutorial = true;
		Play.Load("StageSelect", GameMode.Normal);
		// With the tutorial seen and Normal's maximum at 10, stage 10 goes straight to Game.
		Assert.Contains("scene Game", Play.Run("send GUIController OnClickStage 10"));
		Assert.Equal(10, GameManager.Instance.Stage);
	}

	[Fact]
	public void TutorialContentsAreCappedAt1100AndStartMarksItShown() {
		Play.Start();
		Play.Load("Tutorial");
		Assert.Equal(1100, Play.Get<RectTransform>("Contents").rect.height);
		// 1080 is the screen width that Play.Start sets.
		Assert.Equal(1080, Play.Get<RectTransform>("Contents").rect.width);
		Assert.Contains("scene Game", Play.Run("send GUIController OnClickStart"));
		Assert.True(PlayerPrefsManager.ShowedTutorial);
	}

	[Fact]
	public void ClearPlaysSuccessAndShowsTheResultADAfterASecondUnlessADsAreRemoved() {
		Play.Start();
		Assert.Contains("SE se_result_success", Play.Load("Clear"));
		Assert.DoesNotContain("showResultAD", Play.Run("wait 0.9"));
		// The result ad comes between 0.9 and 1.1 seconds after the first frames.
		Assert.Contains("native showResultAD()", Play.Run("wait 0.2"));
		Assert.NotNull(Play.Find("ButtonNext"));
		Assert.Null(Play.Find("ImageLastStage"));
		PlayerPrefsManager.RemovedAD = true;
		Play.Load("Clear");
		Assert.DoesNotContain("showResultAD", Play.Run("wait 2"));
	}

	[Fact]
	public void LastStageHidesNextAndShowsCampaignOnlyDuringACampaign() {
		Play.Start();
		Play.Load("Clear", stage: 100);
		Assert.Null(Play.Find("ButtonNext"));
		Assert.NotNull(Play.Find("ImageLastStage"));
		Assert.Null(Play.Find("ButtonCampaign"));
		CampaignManager.Instance.StartTime = DateTime.Now.AddDays(-1);
		CampaignManager.Instance.EndTime = DateTime.Now.AddDays(1);
		// During a campaign, stage 99 still shows no campaign button; only the last stage, 100,
		// does.
		Play.Load("Clear", stage: 99);
		Assert.Null(Play.Find("ButtonCampaign"));
		Play.Load("Clear", stage: 100);
		Assert.NotNull(Play.Find("ButtonCampaign"));
		Play.Run("send GUIController OnClickCampaign");
		// The dialog is put under PanelOverlay, which must also be present.
		Assert.Equal("PanelOverlay", Play.Find("CampaignDialog(Clone)").transform.parent.gameObject.name);
		Assert.NotNull(Play.Find("PanelOverlay"));
	}

	[Theory]
	[InlineData(GameMode.Normal, "ふつうの12面をクリア！")]
	[InlineData(GameMode.Hard, "ちょいムズの12面をクリア！")]
	[InlineData(GameMode.VeryHard, "げきムズの12面をクリア！")]
	public void ClearSharesItsModeAndStage(GameMode mode, string text) {
		Play.Start();
		Play.Load("Clear", mode, 12);
		// The share text carries the mode's name and the stage number, as the three cases show.
		Assert.Contains("native shareFacebook(やった！٩( 'ω' )و" + text, Play.Run("send GUIController OnClickFacebook"));
		Assert.Contains("native shareTwitter(やった！٩( 'ω' )و" + text, Play.Run("send GUIController OnClickTwitter"));
	}

	[Fact]
	public void ClearNextGoesToTheFollowingStageAndTopToTheTitle() {
		Play.Start();
		Play.Load("Clear", stage: 5);
		Assert.Contains("scene Game", Play.Run("send GUIController OnClickNext"));
		// Next loads Game with the stage one higher, 5 to 6.
		Assert.Equal(6, GameManager.Instance.Stage);
		// Load defaults to stage 1 in Normal mode.
		Play.Load("Clear");
		Assert.Contains("scene Top", Play.Run("send GUIController OnClickTop"));
	}
}
