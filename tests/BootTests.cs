using UnityEngine;
using Xunit;

public class BootTests : GameTest {
	[Fact]
	public void BootFadesBothLogosThenOpensTheMainMenuWithFirstRunValues () {
		Run("wait 6");
		Assert.Equal("mainmenu", Engine.scene);
		Assert.True(soundControl.getInstance().backgroundMusicTurnOff);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("useLevel"), PlayerPrefs.GetInt("yindao"), PlayerPrefs.GetInt("qiuid") });
		Assert.True(mainMenu.getInstance().UI_Panel[2].activeSelf);
		Assert.Contains("Umeng: session resumed", Output);
	}
}
