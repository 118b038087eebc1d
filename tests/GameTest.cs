using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, empty prefs and the game's first state, on a machine whose
/// locale writes the clock as H.mm.ss, with the example's scenes and its host driving the game.
/// </summary>
public abstract class GameTest {
	StringWriter output = new StringWriter();

	protected GameTest () {
		Console.SetOut(output);
		CultureInfo.CurrentCulture = new CultureInfo("fi-FI");
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Start();
	}

	static void Start () {
		GameState.m_currentState = GameState._currentState.MainMenu;
		Host.Start();
	}

	protected string Output { get { return output.ToString(); } }

	protected void Run (params string[] commands) {
		foreach (string command in commands) {
			Host.Do(command);
		}
	}

	/// <summary>From loading, past both logos, into the main menu.</summary>
	protected void Boot () {
		Run("wait 5");
	}

	/// <summary>Forgets all in memory as a new process would, then starts as Program does, on the same prefs file.</summary>
	protected void Restart () {
		Engine.Reset();
		Start();
	}

	protected playgame Play (int level) {
		Boot();
		mainMenu.getInstance().gotoLevel(level);
		Run("wait 0.05");
		return playgame.getInstance();
	}

	/// <summary>A drag on the field from its middle to x, and the launch.</summary>
	protected void Launch (int x) {
		Run("touch began 640 360", "touch moved " + x + " 360", "touch ended " + x + " 360");
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static int Pref (string key) {
		return PlayerPrefs.GetInt(key);
	}

	protected static string Text (string name) {
		return Find(name).GetComponent<UILabel>().text;
	}

	protected static string SpriteName (Transform t) {
		return t.GetComponent<UISprite>().spriteName;
	}

	/// <summary>One of soundControl's sources, by its (private) field.</summary>
	protected static AudioSource Source (string name) {
		FieldInfo f = typeof(soundControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
		return (AudioSource)f.GetValue(soundControl.getInstance());
	}

	protected static bool Playing (string source) {
		return Source(source).isPlaying;
	}
}
