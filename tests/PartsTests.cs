/*
 * Checks the game's parts inside a level or the menu: the ball's bump sound and trail, the boom
 * bar and its explosion, the blocks, the spawners, the loading spinner, soundControl, the rules
 * title, the ads wrapper and the Android bridge. The physics stub detects no contact, so the tests
 * send collisions with the host's hit command and set velocities by hand.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest {
	[Fact]
	public void ALaunchedBallBumpsOnFastImpactsLeavesAFadingTrailAndGoesBelowTheField () {
		Play(6);
		Launch(700);
		GameObject ball = Find("qiu2(Clone)");
		// Speeds 9 and 11 lie on either side of the bump threshold, so only the faster hit plays
		// bumpSource.
		ball.GetComponent<Rigidbody2D>().velocity = new Vector2(9, 0);
		Run("hit qiu2(Clone) block1");
		Assert.False(Playing("bumpSource"));
		ball.GetComponent<Rigidbody2D>().velocity = new Vector2(11, 0);
		Run("hit qiu2(Clone) block1");
		Assert.True(Playing("bumpSource"));
		GameObject trail = Find("canying");
		// The trail has no parent, so it stays where the ball left it. Its sprite has faded to
		// alpha 0 by 0.2 s, and the trail is gone by 0.5 s.
		Assert.Null(trail.transform.parent);
		Run("wait 0.2");
		Assert.Equal(0, trail.GetComponentInChildren<SpriteRenderer>().color.a);
		Run("wait 0.3");
		Assert.False(trail);
		Assert.True(ball);
		Run("move qiu2(Clone) 0 -15.5");
		Assert.False(ball);
	}

	/// <summary>
	/// boomdi sets the bar off even at rest, and bottombar does not even at speed 9. The ball does
	/// it at speed 4 but not at 2, and block1 does it at bar speed 4 but not at 2.
	/// </summary>
	[Theory]
	[InlineData("boomdi", 0, 0, true)]
	[InlineData("bottombar", 0, 9, false)]
	[InlineData("qiu2(Clone)", 4, 0, true)]
	[InlineData("qiu2(Clone)", 2, 9, false)]
	[InlineData("block1", 0, 4, true)]
	[InlineData("block1", 0, 2, false)]
	public void TheBoomBarGoesOffOnItsTriggersAndGoesFifteenFramesLater (string other, float ballSpeed, float barSpeed, bool goesOff) {
		Play(2);
		Run("touch began 640 360");
		Find("qiu2(Clone)").GetComponent<Rigidbody2D>().velocity = new Vector2(ballSpeed, 0);
		GameObject bar = Find("boomBar");
		bar.GetComponent<Rigidbody2D>().velocity = new Vector2(barSpeed, 0);
		Run("hit boomBar " + other, "wait 0.2");
		Assert.Equal(goesOff, (bool)Find("boom"));
		// Going off sets the effector's force to 1000, hides the bar's sprite and shows the boom's
		// third frame; the bar itself is destroyed within the next 0.05 s.
		Assert.Equal(goesOff ? 1000 : 0, bar.GetComponent<PointEffector2D>().forceMagnitude);
		Assert.Equal(goesOff ? 0 : 1, bar.GetComponent<SpriteRenderer>().color.a);
		if (goesOff) {
			Assert.Equal("baozha_3", Find("boom").GetComponent<SpriteRenderer>().sprite.name);
		}
		Run("wait 0.05");
		Assert.Equal(goesOff, !bar);
	}

	[Fact]
	public void TheExplosionPlaysItsSevenFramesThenHides () {
		Play(2);
		// boom starts inactive, and GameObject.Find skips inactive objects, so it is reached
		// through its parent.
		GameObject boom = Find("boomBar").transform.FindChild("boom").gameObject;
		boom.SetActive(true);
		Run("wait 0.47");
		Assert.Equal("baozha_7", boom.GetComponent<SpriteRenderer>().sprite.name);
		Run("wait 0.1");
		Assert.False(boom.activeSelf);
	}

	[Fact]
	public void BlocksFallOnceHitUnlessKinematicGetLightOnFlyBarsAndPlayFrictionOnce () {
		Play(3);
		Run("wait 0.5");
		Rigidbody2D body = Find("block1").GetComponent<Rigidbody2D>();
		// block1 starts with a gravity scale of 0 and gets 1 once hit. The kinematic block3 stays
		// at y 0.
		Assert.Equal(0, body.gravityScale);
		Assert.True(Find("block3").GetComponent<Rigidbody2D>().isKinematic);
		Run("hit block1 block2", "hit block3 block2");
		Assert.Equal(1, body.gravityScale);
		Collision2D bar = new Collision2D(Find("flyBar(Clone)").GetComponent<Collider2D>());
		// While a fly bar's contact lasts, the block weighs 0.1; when the contact ends, its mass
		// goes back to 1.
		body.SendMessage("OnCollisionStay2D", bar);
		Assert.Equal(0.1f, body.mass);
		body.SendMessage("OnCollisionExit2D", bar);
		Assert.Equal(1, body.mass);
		body.velocity = new Vector2(11, 0);
		Run("wait 0.02");
		Assert.True(Playing("frictionSource"));
		Source("frictionSource").Stop();
		Run("wait 0.02");
		Assert.False(Playing("frictionSource"));
		Assert.Equal(0, Find("block3").transform.position.y);
	}

	[Fact]
	public void SpawnersMakeRisingBarsAndFallingMenuCubesUntilTheirTimeIsUp () {
		Boot();
		// A cube falls under menuCubes by 0.45 s and is gone 2 s later.
		Run("wait 0.45");
		GameObject cube = Find("flyMenuCube(Clone)");
		Assert.Equal(Find("menuCubes").transform, cube.transform.parent);
		Assert.True(cube.GetComponent<Rigidbody>().velocity.y < 0);
		Run("wait 2");
		Assert.False(cube);
		mainMenu.getInstance().gotoLevel(3);
		Run("wait 0.5");
		Transform spawner = Find("spawner").transform;
		// In level 3 the spawner holds five bars by 0.5 s. The first lies within 2.5 units of the
		// spawner's x, is tagged flybar and rises.
		Assert.Equal(5, spawner.childCount);
		Transform first = spawner.GetChild(0);
		Assert.True(Mathf.Abs(first.position.x - spawner.position.x) <= 2.5f);
		Assert.Equal("flybar", first.gameObject.tag);
		Assert.True(first.GetComponent<flyBar>().lifetime && first.GetComponent<Rigidbody2D>().velocity.y > 0);
		Run("wait 2");
		Assert.False(first.gameObject);
		first = spawner.GetChild(0);
		// A bar above y 20.1 is destroyed at once, however much lifetime it has left.
		first.position = new Vector3(0, 20.1f, 0);
		Run("wait 0.02");
		Assert.False(first.gameObject);
	}

	[Fact]
	public void TheSpinnerStepsThroughItsThirteenSprites () {
		UISprite spinner = Find("loading").GetComponent<UISprite>();
		List<string> seen = new List<string>();
		while (seen.Count < 14) {
			string before = spinner.spriteName;
			Host.Frames(1);
			if (spinner.spriteName != before) {
				seen.Add(spinner.spriteName);
			}
		}
		// Range(2, 12) yields loading_2 to loading_13, so the spinner is expected to wrap from 13
		// back to 1.
		Assert.Equal(Enumerable.Range(2, 12).Select(i => "loading_" + i).Concat(new[] { "loading_1", "loading_2" }), seen);
	}

	[Fact]
	public void SoundControlPlaysMusicAndEffectsOnlyWhenSwitchedOn () {
		PlayerPrefs.SetInt("level", 1);
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("sound", 1);
		Boot();
		soundControl sound = soundControl.getInstance();
		// With music and sound prefs at 1, the music and effects stay silent until openMusic and
		// openSound.
		Assert.False(Playing("menuBackgroundSource"));
		sound.playAddScore();
		sound.playBump();
		Assert.False(Playing("addScoreSource") || Playing("bumpSource"));
		sound.openSound();
		sound.playDaojishi();
		Assert.True(Playing("daojishiSource"));
		sound.stopDaojishi();
		Assert.False(Playing("daojishiSource"));
		sound.openMusic();
		// backgroundMusicTurnOff stays true after LSclosedMusic stops the music; only closedMusic
		// clears it.
		Assert.True(Playing("menuBackgroundSource") && sound.backgroundMusicTurnOff);
		sound.LSclosedMusic();
		Assert.True(!Playing("menuBackgroundSource") && sound.backgroundMusicTurnOff);
		sound.openMusic();
		sound.closedMusic();
		Assert.False(Playing("menuBackgroundSource") || sound.backgroundMusicTurnOff);
	}

	[Theory]
	[InlineData("fr-FR", "Règles")]
	[InlineData("de-DE", "Regeln")]
	[InlineData("ko-KR", "규칙")]
	[InlineData("en-US", "Rules")]
	public void TheRulesTitleFollowsTheSystemLanguage (string culture, string title) {
		// systemLanguage maps the UI culture by its English name. en-US becomes English, which is
		// not in the enum, so it reads Unknown and the English title must show.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		Boot();
		Run("tap btn_Help");
		Assert.Equal(title, Text("rulesTitle"));
	}

	[Fact]
	public void TheAdsWrapperFindsNoAdReadyAndItsRepairShowChangesNothing () {
		Boot();
		// The wrapper reports that it is set up but never that an ad is ready. AdsShowRepair
		// therefore only logs, and the scene and useLevel stay as they were.
		Assert.True(UnityAdsEvent.IsAdsInit());
		Assert.False(UnityAdsEvent.IsAdsReady || UnityAdsEvent.IsAdsShow());
		UnityAdsEvent.AdsShowRepair();
		Assert.EndsWith("Advertisement is not ready\n", Output);
		Assert.Equal("mainmenu", Engine.scene);
		Assert.Equal(1, Pref("useLevel"));
	}

	[Fact]
	public void TheAndroidBridgeReachesTheHostUnderEachCallsName () {
		// Each call must print exactly one host line, in call order; PAUSE shows interstitial 101.
		UseAndroidMethod.DisplayInterstitial(UseAndroidMethod.PAUSE);
		UseAndroidMethod.closeBanner();
		UseAndroidMethod.showBannerCenter();
		UseAndroidMethod.showBannerLeft();
		UseAndroidMethod.pay();
		UseAndroidMethod.facebook();
		UseAndroidMethod.Exit();
		UseAndroidMethod.rate();
		UseAndroidMethod.googlePlayPay("buy_42_unlock");
		UseAndroidMethod.startLevel("3");
		UseAndroidMethod.finishLevel("4");
		UseAndroidMethod.failLevel("5");
		string[] calls = { "showInterstitial(101)", "closeBanner()", "showBannerCenter()", "showBannerLeft()", "pay()", "facebook()", "showExit()", "Rate()", "googlePlayPay(buy_42_unlock)", "startLevel(3)", "finishLevel(4)", "failLevel(5)" };
		Assert.Equal(calls.Select(c => "Android host: " + c), Output.Split('\n').Where(l => l.StartsWith("Android host")));
	}
}
