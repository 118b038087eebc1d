/*
 * Checks the menu's life counter. Key J spends a life and adds a time stamp to noDestroy's list,
 * and a stamp older than the recovery period gives one life back. Pending stamps are saved to the
 * prefs with the date and reloaded on the next start. The tests move time by rewriting stamps with
 * Ago instead of waiting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LifeTests : GameTest {
	static List<string> Stamps { get { return noDestroy._getInstance.timelist; } }

	/// <summary>
	/// The stamp is written in invariant HH:mm:ss, so Ago(31) taken at 12:00:40 gives 12:00:09, a
	/// stamp 31 seconds old.
	/// </summary>
	static string Ago (int seconds) {
		return DateTime.Now.AddSeconds(-seconds).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
	}

	/// <summary>The phone's locale, which the game sees once it runs.</summary>
	static void Locale (string name) {
		CultureInfo.CurrentCulture = new CultureInfo(name);
	}

	[Fact]
	public void EachSpentLifeIsStampedCountsDownAndRefillsOnceItsStampIsOlderThanTheCD () {
		Boot();
		Locale("en-US");
		Assert.Equal("15", Text("UL_life"));
		Run("key J", "key J");
		Assert.Equal("13", Text("UL_life"));
		Assert.Equal(2, Stamps.Count);
		// Both 29 and 30 are allowed because the clock may tick a second between the spend and the
		// read.
		Assert.Matches("^00:00:(29|30)$", Text("RecoverTime"));
		Stamps[0] = Ago(31);
		Run("wait 0.05");
		Assert.Equal("14", Text("UL_life"));
		Assert.Matches("^00:00:(29|30)$", Text("RecoverTime"));
		Stamps[0] = Ago(31);
		Run("wait 0.05");
		Assert.Equal(new[] { "15", "" }, new[] { Text("UL_life"), Text("RecoverTime") });
		Assert.Empty(Stamps);
		Assert.Equal(15, Pref("life"));
	}

	[Fact]
	public void LivesAreCappedAtFifteenAndNoneIsSpentAtZero () {
		Boot();
		// K gives a life back and drops its stamp, so J, K, K ends at the cap of 15 with no
		// stamps. Sixteen presses of J then stop at 0 with 15 stamps, one for each life actually
		// spent.
		Run("key J", "key K", "key K");
		Assert.Equal("15", Text("UL_life"));
		Assert.Empty(Stamps);
		for (int i = 0; i < 16; i++) {
			Run("key J");
		}
		Assert.Equal("0", Text("UL_life"));
		Assert.Equal(15, Stamps.Count);
	}

	[Theory]
	[InlineData("quit")]
	[InlineData("pause")]
	[InlineData("key Escape")]
	public void PendingStampsAreSavedWithTheDate (string command) {
		Boot();
		Run("key J", command);
		Assert.Equal(1, Pref("timecount"));
		Assert.Equal(Stamps[0], PlayerPrefs.GetString("timeRecord_0"));
		Assert.Equal(new[] { DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd") }, new[] { PlayerPrefs.GetString("YY"), PlayerPrefs.GetString("DD") });
		Assert.Equal(command == "key Escape", Output.Contains("Android host: showExit()"));
	}

	[Fact]
	public void TheNextStartReloadsLivesGivesALifeForEachPassedStampAndRefillsOnANewDay () {
		Boot();
		// The boot ran under the base class's fi-FI culture; from here on the game runs under
		// de-DE.
		Locale("de-DE");
		Run("key J", "key J");
		Stamps[0] = Ago(40);
		Stamps[1] = Ago(5);
		string next = Ago(10);
		Run("quit");
		Restart();
		Locale("de-DE");
		Run("wait 5");
		Assert.Equal("", Text("UL_life"));
		Run("wait 1");
		Assert.Equal("14", Text("UL_life"));
		Assert.Equal(new[] { next }, Stamps);
		Run("quit");
		// A saved day that differs from today's makes the next start refill all 15 lives and drop
		// every stamp.
		PlayerPrefs.SetString("DD", "0");
		Restart();
		Run("wait 6");
		Assert.Equal("15", Text("UL_life"));
		Assert.Empty(Stamps);
	}

	[Fact]
	public void FocusReloadsTheLivesOnlyWhileTheReloadHasNotRunSinceTheStart () {
		Boot();
		Run("key J", "quit");
		Restart();
		// Single frames stop right as the menu opens, before the timed reload. An early focus must
		// leave Ischeck false, and the later focus events must not add a second reload.
		while (Engine.scene != "mainmenu") {
			Host.Frames(1);
		}
		Run("focus");
		Assert.False(noDestroy._getInstance.Ischeck);
		Run("wait 1.1", "focus", "focus", "wait 1.1");
		Assert.Equal("14", Text("UL_life"));
		Assert.Single(Stamps);
	}

	[Fact]
	public void TheAnalyticsSessionOpensPausesAndClosesOnQuit () {
		Boot();
		Run("pause", "quit");
		string resumed = "Umeng: session resumed, app key stand-in-app-key, channel stand-in-channel";
		Assert.Equal(new[] { resumed, "Umeng: session paused", "Umeng: session closed" }, Output.Split('\n').Where(l => l.StartsWith("Umeng")));
	}
}
