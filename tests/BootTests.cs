/*
 * Drives the game from a fresh start through both logo screens into the main menu. It checks the
 * values a first run writes to the prefs, and that a restart on the same prefs file reads back
 * values saved before the quit.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest {
	[Fact]
	public void BootFadesBothLogosThenOpensTheMainMenuWithFirstRunValues () {
		Run("wait 3.5");
		Assert.Equal("loading", Engine.scene);
		Assert.True(Find("logo").activeSelf);
		Run("wait 1");
		Assert.Equal("mainmenu", Engine.scene);
		Assert.True(Playing("menuBackgroundSource"));
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Pref("level"), Pref("useLevel"), Pref("yindao"), Pref("qiuid") });
		Assert.True(mainMenu.getInstance().UI_Panel[2].activeSelf);
		Assert.True(Find("tishi_2") && Find("tishi_3"));
	}

	[Fact]
	public void ASecondStartKeepsTheSavedValues () {
		Boot();
		PlayerPrefs.SetInt("level", 5);
		PlayerPrefs.SetInt("yindao", 0);
		Run("quit");
		// Restart drops everything held in memory but keeps the prefs file, so level 5 and yindao
		// 0 can only come back from disk.
		Restart();
		Boot();
		Assert.Equal(new[] { 5, 0, 1 }, new[] { Pref("level"), Pref("yindao"), Pref("useLevel") });
	}
}
