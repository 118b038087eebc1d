/*
 * Checks the main menu scene: the level select with its stars, locks and scroll page, the option
 * switches, the help and tip panels, and the buttons that call the Android host. Purchases unlock
 * only when messageSuccess brings back the product name. Prefs are set before Boot wherever the
 * menu reads them as it loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Returns the button's own sprite, then the sprites of stars 3, 2 and 1, in that order.
	/// </summary>
	static string[] Stars (int level) {
		Transform button = Find("level" + level).transform;
		return new[] { SpriteName(button), SpriteName(button.FindChild("xing3")), SpriteName(button.FindChild("xing2")), SpriteName(button.FindChild("xing1")) };
	}

	[Fact]
	public void LevelButtonsShowTheirStarsAndLocksAndAPickStartsTheLevel () {
		// Levels 1 to 4 are open; level_1, level_2 and level_3 hold 3, 1 and 2 stars, and
		// maxStarCount 7 gives the 7/180 label.
		PlayerPrefs.SetInt("level", 4);
		PlayerPrefs.SetInt("level_1", 3);
		PlayerPrefs.SetInt("level_2", 1);
		PlayerPrefs.SetInt("level_3", 2);
		PlayerPrefs.SetInt("maxStarCount", 7);
		Boot();
		Run("tap play");
		Assert.Equal("7/180", Text("xingCount"));
		Assert.Equal(GameState._currentState.SelectLevel, GameState.m_currentState);
		Assert.False(Find("main"));
		// yx_xing is a won star and yx_xing_1 an empty one. Stars fill from xing3, so level 2's
		// single star lights xing3 only.
		Assert.Equal(new[] { "vvv", "yx_xing", "yx_xing", "yx_xing" }, Stars(1));
		Assert.Equal(new[] { "vvv", "yx_xing", "yx_xing_1", "yx_xing_1" }, Stars(2));
		Assert.Equal(new[] { "vvv", "yx_xing", "yx_xing", "yx_xing_1" }, Stars(3));
		Assert.Equal(new[] { "btn_level", "yx_xing_1", "yx_xing_1", "yx_xing_1" }, Stars(4));
		Assert.True(Find("level4").transform.FindChild("Label").gameObject.activeSelf);
		Transform locked = Find("level5").transform;
		Assert.True(locked.FindChild("lock").gameObject.activeSelf && !locked.FindChild("Label").gameObject.activeSelf);
		// A tap on the locked level 5 stays in the menu and never calls startLevel.
		Run("tap level5", "wait 0.1");
		Assert.Equal("mainmenu", Engine.scene);
		Run("tap level2", "wait 0.1");
		Assert.Equal("playgame", Engine.scene);
		Assert.Equal(2, Pref("useLevel"));
		Assert.Contains("Android host: startLevel(2)", Output);
		Assert.DoesNotContain("startLevel(5)", Output);
	}

	/// <summary>
	/// The pages hold 21 levels each and are 1269.6 apart: level 21 is on page 0 at x 0, level 22
	/// on page 1 at -1269.6, and level 43 on page 2 at -2539.2.
	/// </summary>
	[Theory]
	[InlineData(21, 0f)]
	[InlineData(22, -1269.6f)]
	[InlineData(43, -2539.2f)]
	public void TheLevelSelectScrollsToThePageOfTheLastLevelPlayed (int useLevel, float x) {
		Boot();
		PlayerPrefs.SetInt("useLevel", useLevel);
		Run("tap play");
		Assert.Equal(x, Find("_scrollView").transform.localPosition.x, 2);
		Run("tap selectLevelBack");
		Assert.True(Find("main") && !Find("levelSelect"));
		Assert.Equal(GameState._currentState.MainMenu, GameState.m_currentState);
		// A return to mainmenu from the PlayGame state must open straight onto the level select,
		// on the same page.
		GameState.m_currentState = GameState._currentState.PlayGame;
		Application.LoadLevel("mainmenu");
		Run("wait 0.05");
		Assert.True(Find("levelSelect") && !Find("main"));
		Assert.Equal(x, Find("_scrollView").transform.localPosition.x, 2);
	}

	[Fact]
	public void OptionsShowTheSavedSwitchesAndFlipSoundAndMusic () {
		// A sound pref of 1 shows the switch as off at x -24; one tap writes 0 and moves the
		// switch to +24.
		PlayerPrefs.SetInt("level", 1);
		PlayerPrefs.SetInt("sound", 1);
		Boot();
		Run("tap clickOption");
		Assert.Equal("off", Find("sound").GetComponent<UIButton>().normalSprite);
		Assert.Equal(-24, Find("sound").transform.FindChild("Sprite").localPosition.x);
		Assert.Equal("on", Find("backgroundMusic").GetComponent<UIButton>().normalSprite);
		// Music has no pref yet and shows on. One tap writes music 1 and stops the menu music, and
		// a second tap starts it again.
		Run("tap sound", "tap backgroundMusic");
		Assert.Equal(new[] { 0, 1 }, new[] { Pref("sound"), Pref("music") });
		Assert.Equal(24, Find("sound").transform.FindChild("Sprite").localPosition.x);
		Assert.True(soundControl.getInstance().isSound);
		Assert.False(Playing("menuBackgroundSource"));
		Run("tap backgroundMusic");
		Assert.True(Playing("menuBackgroundSource"));
		// btn_music also switches the music: m1 while it is off, m2 while it is on, and the m2 tap
		// writes music back to 0.
		Run("tap btn_music");
		Assert.Equal("m1", mainMenu.getInstance().btn_music.normalSprite);
		Assert.False(Playing("menuBackgroundSource"));
		Run("tap btn_music");
		Assert.Equal("m2", mainMenu.getInstance().btn_music.normalSprite);
		Assert.Equal(0, Pref("music"));
		Run("tap closedOption");
		Assert.False(Find("options"));
	}

	[Fact]
	public void HelpAndTipPanelsOpenAndClose () {
		Boot();
		Run("tap btn_Help");
		Assert.True(Find("rules"));
		Run("tap gameRulesBack");
		Assert.False(Find("rules"));
		// Panels 4 and 5 get no opening tap in this test, so they are turned on through UI_Panel.
		mainMenu.getInstance().UI_Panel[4].SetActive(true);
		mainMenu.getInstance().UI_Panel[5].SetActive(true);
		Run("tap tishi_back", "tap noAD_back");
		Assert.False(Find("adTip") || Find("noAD"));
	}

	[Fact]
	public void ShareRateAndTheAdButtonCallTheHost () {
		Boot();
		// The ad button must show interstitial 104 and then start level 2, with level and useLevel
		// both set to 2.
		Run("tap facebook", "tap rate", "tap unityAD", "wait 0.05");
		Assert.Contains("Android host: facebook()\nAndroid host: Rate()\nAndroid host: showInterstitial(104)", Output);
		Assert.Equal(new[] { 2, 2 }, new[] { Pref("level"), Pref("useLevel") });
		Assert.Equal("playgame", Engine.scene);
	}

	[Fact]
	public void PurchasesAskTheHostAndUnlockOnlyWhenItAnswersPaid () {
		Boot();
		// The buy taps only ask the host. Each messageSuccess sets level to 42 or 60 and hides
		// only that product's button.
		Run("tap play", "tap tishi_2", "tap tishi_3", "wait 0.1");
		Assert.Contains("Android host: googlePlayPay(buy_42_unlock)\nAndroid host: googlePlayPay(buy_60_unlock)", Output);
		Assert.Equal(1, Pref("level"));
		Assert.True(Find("tishi_2") && Find("tishi_3"));
		mainMenu.getInstance().messageSuccess("buy_42_unlock");
		Run("wait 0.05");
		Assert.Equal(new[] { 42, 1, 1 }, new[] { Pref("level"), Pref("pay"), Pref("two") });
		Assert.True(!Find("tishi_2") && Find("tishi_3") && Find("btn_pay"));
		mainMenu.getInstance().messageSuccess("buy_60_unlock");
		Run("wait 0.05");
		Assert.Equal(new[] { 60, 1 }, new[] { Pref("level"), Pref("three") });
		Assert.False(Find("tishi_3"));
	}
}
