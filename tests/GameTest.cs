using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, empty prefs and the game's first state, with the example's
/// scenes and its host driving the game.
/// </summary>
public abstract class GameTest {
	StringWriter output = new StringWriter();

	protected GameTest () {
		Console.SetOut(output);
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameState.m_currentState = GameState._currentState.MainMenu;
		Host.Start();
	}

	protected string Output { get { return output.ToString(); } }

	protected void Run (params string[] commands) {
		foreach (string command in commands) {
			Host.Do(command);
		}
	}
}
