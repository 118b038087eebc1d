/*
 * Plays one game scene end to end through script-like commands. Each test starts a level with
 * Play, then drives it with Run strings for taps, touches, block moves and waits. It then checks
 * scene objects, label texts, saved preferences, playing audio sources and the host calls logged
 * in Output. Many tests place one wait just before a delay and another just after it, so the pair
 * brackets the moment a panel or state change appears. After a restart or reload, tests reread
 * playgame.getInstance(), because the scene then holds a new instance.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest {
	/// <summary>
	/// Reads the sprite of the star indicator named "xing" plus the index, so Star(0) looks up
	/// "xing0".
	/// </summary>
	static string Star (int i) {
		return SpriteName(Find("xing" + i).transform);
	}

	[Fact]
	public void StartingALevelLoadsItsPrefabAndShowsItsNumbersAndTheSavedBall () {
		playgame game = Play(6);
		Assert.True(Find("level_6(Clone)"));
		Assert.Equal(new[] { "6", "3", "30" }, new[] { Text("levelID"), Text("emit_count"), Text("targetScore") });
		Assert.True(Find("btn_qiu1").transform.FindChild("Sprite").gameObject.activeSelf);
		Assert.Contains("Android host: showBannerCenter()", Output);
		Assert.False(game.isPause);
	}

	/// <summary>
	/// Each row pairs a level with the ui_panel index of its first-play tip and the object tapped
	/// to close it. Only the "btn_rate" row expects a Rate() host call, which is why a bool is
	/// compared with Output.Contains.
	/// </summary>
	[Theory]
	[InlineData(4, 7, "closedRedTips")]
	[InlineData(13, 8, "closed_13")]
	[InlineData(25, 9, "closed_25")]
	[InlineData(5, 10, "btn_closed")]
	[InlineData(10, 10, "btn_rate")]
	public void FirstPlaysOfSomeLevelsShowATipThatPausesUntilClosed (int level, int panel, string close) {
		playgame game = Play(level);
		Assert.True(game.ui_panel[panel].activeSelf && game.isPause);
		Run("tap " + close);
		Assert.False(game.ui_panel[panel].activeSelf || game.isPause);
		Assert.Equal(close == "btn_rate", Output.Contains("Android host: Rate()"));
		// After a restart the tip stays hidden, so it appears on the first play only.
		Run("tap showPause", "tap restart", "wait 0.05");
		Assert.False(playgame.getInstance().ui_panel[panel].activeSelf || playgame.getInstance().isPause);
	}

	[Fact]
	public void ADragAimsTheBallAndItsReleaseLaunchesItAgainstTheDrag () {
		playgame game = Play(6);
		// A touch at 640 360 spawns the ball at world x 0. Dragging right by 72, 180 and 288
		// pixels steps the arrow through its three sprites, and the widest drag leaves the line at
		// scale 0.6.
		Run("touch began 640 360");
		GameObject ball = Find("qiu2(Clone)");
		Assert.Equal(0, ball.transform.position.x, 3);
		SpriteRenderer arrow = ball.transform.FindChild("jiantou1").GetComponent<SpriteRenderer>();
		Run("touch moved 712 360");
		Assert.Equal("jiantou1", arrow.sprite.name);
		Run("touch moved 820 360");
		Assert.Equal("jiantou2", arrow.sprite.name);
		Run("touch moved 928 360");
		Assert.Equal("jiantou3", arrow.sprite.name);
		Assert.Equal(0.6f, ball.transform.FindChild("line").localScale.x, 3);
		// Releasing a rightward drag sends the ball left with negative x velocity and makes its
		// collider solid. It also spends one shot (3 to 2) and takes 5 points.
		Run("touch ended 928 360");
		Assert.True(ball.GetComponent<Rigidbody2D>().velocity.x < -100);
		Assert.False(ball.GetComponent<CircleCollider2D>().isTrigger);
		Assert.Equal(new[] { "2", "-5" }, new[] { Text("emit_count"), Text("getScore") });
		Assert.Equal(1, game.qiu_2_count);
		Assert.True(Playing("addFouceSource"));
	}

	[Fact]
	public void ANewTouchLaunchesAWaitingBallAndTheLastShotPauses () {
		playgame game = Play(6);
		// Choosing the third ball saves qiuid 3, dims the first button to alpha 0.3 and shows the
		// third button's Sprite child.
		Run("tap btn_qiu3");
		Assert.Equal(3, Pref("qiuid"));
		Assert.Equal(0.3f, Find("btn_qiu1").GetComponent<UIButton>().defaultColor.a, 3);
		Assert.True(Find("btn_qiu3").transform.FindChild("Sprite").gameObject.activeSelf);
		Run("touch began 640 360", "touch moved 700 360");
		GameObject waiting = Find("qiu4(Clone)");
		// Starting a new touch launches the ball left waiting from the earlier drag.
		Launch(700);
		Assert.True(waiting.GetComponent<emitBallControl>().isemit);
		Assert.Equal(2, game.qiu_4_count);
		// With 3 shots, three launches bring emit_count to 0, and the game then pauses.
		Launch(700);
		Launch(700);
		Assert.Equal("0", Text("emit_count"));
		Assert.True(game.isPause);
	}

	[Fact]
	public void BlocksOffTheFieldScoreAndLightOrPutOutStarsAndTheCountdownWins () {
		playgame game = Play(6);
		// Pushing block1 off the field scores 40 against a target of 30. The target rises to 60,
		// the first star lights and the countdown appears.
		Run("move block1 25 0");
		Assert.Equal(new[] { "40", "60", "yx_xing" }, new[] { Text("getScore"), Text("targetScore"), Star(0) });
		Assert.Equal(2, game.levelCubeCount);
		Assert.True(Find("daojishi") && Playing("addScoreSource"));
		// Pushing block4 off takes away 30 points (40 to 10). The target falls back to 30, star 0
		// goes out and the countdown hides with its label reset to 3.
		Run("wait 1.1", "move block4 0 -20");
		Assert.Equal(new[] { "10", "30", "yx_xing_1", "3" }, new[] { Text("getScore"), Text("targetScore"), Star(0), game.daojishi.GetComponent<UILabel>().text });
		Assert.False(Find("daojishi"));
		Assert.True(Playing("minusScoreSource"));
		Assert.Equal(2, game.levelCubeCount);
		Run("move block2 0 20", "move block3 -25 0");
		Assert.Equal(new[] { "yx_xing", "yx_xing", "yx_xing" }, new[] { Star(0), Star(1), Star(2) });
		// Setting totalScore to 40 and calling refreshScore shows the stars follow the score: only
		// star 0 stays lit and the target reads 60.
		game.totalScore = 40;
		game.refreshScore();
		Assert.Equal(new[] { "yx_xing", "yx_xing_1", "yx_xing_1", "60" }, new[] { Star(0), Star(1), Star(2), Text("targetScore") });
		// The win comes about 3 seconds after the last scoring move: not yet at 2.9 s, but reached
		// by 3.1 s.
		Run("wait 2.9");
		Assert.False(game.isSuccess);
		Run("wait 0.2");
		Assert.True(game.isSuccess && Find("nextLevel") && Find("clickNext"));
		Assert.Equal(0, Pref("yindao"));
	}

	[Fact]
	public void ClearingAWonLevelSavesItsStarsOpensTheNextAndShowsTheWinPanel () {
		// Level 6 is saved as the newest level, so a two-star win stores level_6 = 2 and
		// maxStarCount = 2 and opens level 7.
		PlayerPrefs.SetInt("level", 6);
		playgame game = Play(6);
		Run("move block1 25 0", "move block2 25 0", "wait 3.1");
		Run("tap nextLevel");
		Assert.True(Find("win"));
		Assert.Equal(GameState._currentState.Win, GameState.m_currentState);
		Assert.Equal(new[] { 2, 2, 7 }, new[] { Pref("level_6"), Pref("maxStarCount"), Pref("level") });
		Assert.Contains("Android host: finishLevel(6)", Output);
		Assert.True(Playing("successSource"));
		Assert.False(Playing("menuBackgroundSource"));
		Assert.Equal(new[] { "yx_xing", "yx_xing", "yx_xing_1" }, new[] { SpriteName(Find("star0").transform), SpriteName(Find("star1").transform), SpriteName(Find("star2").transform) });
		// Tapping next again saves useLevel 7 and reloads the scene with level 7.
		Run("tap nextLevel", "wait 0.05");
		Assert.Equal(new[] { 7, 7 }, new[] { Pref("useLevel"), Pref("level") });
		Assert.Equal("7", Text("levelID"));
		Assert.True(Playing("menuBackgroundSource"));
	}

	[Fact]
	public void AWonLevelOutOfShotsShowsTheWinPanelTwoSecondsLater () {
		Play(6);
		Run("move block1 25 0", "move block2 25 0", "wait 3.1");
		// After a win, using the remaining shots brings up the win panel about 2 seconds later.
		Launch(700);
		Launch(700);
		Launch(700);
		Run("wait 1.9");
		Assert.False(Find("win"));
		Run("wait 0.2");
		Assert.True(Find("win"));
		Assert.Equal(2, Pref("level_6"));
	}

	[Theory]
	[InlineData(21, 0, 21, 0)]
	[InlineData(21, 44, 22, 1)]
	[InlineData(42, 0, 42, 0)]
	[InlineData(42, 102, 43, 1)]
	public void WinningLevel21Or42OpensTheNextOnlyWithEnoughStars (int level, int stars, int opened, int flag) {
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("maxStarCount", stars);
		Play(level);
		Run("move block1 25 0", "move block2 25 0", "move block3 25 0", "wait 3.1");
		Assert.Equal(opened, Pref("level"));
		Assert.Equal(flag, Pref(level == 21 ? "two" : "three"));
		Assert.Equal(flag == 1 ? "playgame" : "mainmenu", Engine.scene);
	}

	[Fact]
	public void AfterTheLastLevelNextGoesToTheMenuAndWinGoMenuToo () {
		// On level 60, Next leads to mainmenu, as winGoMenu does on any level.
		Play(60).btn_win_NextLevel();
		Run("wait 0.05");
		Assert.Equal("mainmenu", Engine.scene);
		Play(6).winGoMenu();
		Run("wait 0.05");
		Assert.Equal("mainmenu", Engine.scene);
	}

	[Fact]
	public void OutOfShotsWithoutAStarLosesAndTheGameOverPanelRestarts () {
		PlayerPrefs.SetInt("level", 6);
		playgame game = Play(6);
		// Three shots without scoring lose about 4 seconds later. The loss shows the game-over
		// panel and ad button and logs failLevel.
		Launch(700);
		Launch(700);
		Launch(700);
		Run("wait 3.9");
		Assert.False(Find("gameOver"));
		Run("wait 0.2");
		Assert.True(Find("gameOver") && Find("btn_ad") && Playing("loseSource"));
		Assert.Contains("Android host: failLevel(6)", Output);
		Assert.Equal(GameState._currentState.Dead, GameState.m_currentState);
		// Restart reloads about 1 second after the tap: the instance is the same at 0.9 s and
		// replaced at 1.1 s, with 3 shots back.
		Run("wait 1", "tap gameoverRestart", "wait 0.9");
		Assert.Equal(game, playgame.getInstance());
		Run("wait 0.2");
		Assert.NotEqual(game, playgame.getInstance());
		Assert.Equal("3", Text("emit_count"));
		playgame.getInstance().showGameOver();
		// Level 6 is the newest level here, so the ad button skips it and stores 7 for both
		// useLevel and level.
		Run("tap btn_ad", "wait 0.05");
		Assert.Equal(new[] { 7, 7 }, new[] { Pref("useLevel"), Pref("level") });
		Play(6).gameoverBack();
		Run("wait 0.05");
		Assert.Equal("mainmenu", Engine.scene);
	}

	[Theory]
	[InlineData(6, 6, true)]
	[InlineData(7, 6, false)]
	[InlineData(21, 21, false)]
	public void TheAdButtonShowsOnlyOnTheNewestLevelAndNeverOn21Or42 (int level, int played, bool shown) {
		PlayerPrefs.SetInt("level", level);
		playgame game = Play(played);
		game.showGameOver();
		Assert.Equal(shown, game.ui_panel[3].transform.FindChild("Sprite/btn_ad").gameObject.activeSelf);
	}

	[Fact]
	public void PauseSlidesInAndContinueSlidesItOutAndBackLeaves () {
		playgame game = Play(6);
		Run("tap showPause", "wait 1");
		Assert.True(game.isPause && Find("pause"));
		// Continue unpauses at once, but the pause panel stays until its slide-out ends between
		// 0.9 s and 1.1 s.
		Run("tap pause_Countine");
		Assert.False(game.isPause);
		Run("wait 0.9");
		Assert.True(Find("pause"));
		Run("wait 0.2");
		Assert.False(Find("pause"));
		Run("tap showPause", "tap back", "wait 0.05");
		Assert.Equal("mainmenu", Engine.scene);
	}

	[Fact]
	public void AnInterstitialComesOnTheFirstCallThenAfterThreeMoreCallsAnd45Seconds () {
		playgame game = Play(6);
		// Four calls in a row give only one interstitial. After 45.1 s the next call gives a
		// second one.
		for (int i = 0; i < 4; i++) {
			game.showAdmob();
		}
		Assert.Single(Regex.Matches(Output, "showInterstitial"));
		Run("wait 45.1");
		game.showAdmob();
		Assert.Equal(2, Regex.Matches(Output, "showInterstitial").Count);
		// After a further 45.1 s, the third interstitial comes only on the third call, so it needs
		// both enough calls and enough elapsed time.
		Run("wait 45.1");
		game.showAdmob();
		game.showAdmob();
		Assert.Equal(2, Regex.Matches(Output, "showInterstitial").Count);
		game.showAdmob();
		// Each of the three interstitials was requested with the argument 104.
		Assert.Equal(3, Regex.Matches(Output, "showInterstitial\\(104\\)").Count);
	}

	[Fact]
	public void InGameOptionsHelpAndTipPanels () {
		playgame game = Play(6);
		// Tapping sound and music stores 1 for each pref. Here 1 means off: the button sprite
		// reads "off" and the menu music stops.
		Run("tap clickOption", "tap sound", "tap backgroundMusic");
		Assert.Equal(new[] { 1, 1 }, new[] { Pref("sound"), Pref("music") });
		Assert.Equal("off", Find("sound").GetComponent<UIButton>().normalSprite);
		Assert.False(soundControl.getInstance().isSound || Playing("menuBackgroundSource"));
		Run("tap closedOption", "tap showPause", "tap pause_Help");
		Assert.True(Find("help") && !Find("options"));
		Run("tap closeHelp");
		Assert.False(Find("help"));
		// Panels 2 and 11 are opened directly so that their back buttons can be tested.
		game.ui_panel[2].SetActive(true);
		game.ui_panel[11].SetActive(true);
		Run("tap tishi_back", "tap noAD_back");
		Assert.False(Find("tip") || Find("noAD"));
	}

	[Fact]
	public void TheFirstPlayOfLevelOneWalksThroughTheTutorial () {
		// The tutorial pauses until btn_yindao is tapped. It then moves from the first pointer to
		// shouzhi2 within about a second and on to shouzhi3, leaving only the second ball button
		// at full alpha.
		playgame game = Play(1);
		Assert.True(game.isPause && Find("yindao_panel"));
		Run("tap btn_yindao");
		Assert.False(game.isPause || Find("yindao_panel"));
		Run("wait 1.05");
		Assert.True(Find("shouzhi2") && !Find("shouzhi"));
		Run("wait 0.2");
		Assert.Equal(1, game.btn_qiu[0].GetComponent<UIButton>().defaultColor.a);
		Run("wait 2");
		Assert.True(Find("shouzhi3") && !Find("shouzhi2"));
		Assert.Equal(new[] { 0.3f, 1, 0.3f, 0.3f }, System.Array.ConvertAll(game.btn_qiu, b => b.GetComponent<UIButton>().defaultColor.a));
	}

	[Fact]
	public void QiushowShowsTheWinPanelASecondLater () {
		playgame game = Play(6);
		// qiushow opens the win panel about a second later, between 0.95 s and 1.05 s, and leaves
		// that panel's TweenScale disabled.
		game.qiushow();
		Run("wait 0.95");
		Assert.False(Find("win"));
		Run("wait 0.1");
		Assert.True(Find("win"));
		Assert.False(game.ui_panel[4].GetComponent<TweenScale>().enabled);
	}
}
