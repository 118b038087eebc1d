using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The host's part of the phone: it starts the player on the scenes, runs frames and turns the
/// typed commands into the player's input (see the README for the commands).
/// </summary>
public static class Host {
	/// <summary>Frames at 60 a second of real time, as the game's clock readings expect.</summary>
	public static bool paced;
	static Stopwatch watch = Stopwatch.StartNew();

	/// <summary>Runs the game in the Android player's culture and loads the first scene.</summary>
	public static void Start () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Application.LoadLevel("loading");
		Engine.Frame();
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			long start = watch.ElapsedMilliseconds;
			Engine.Frame();
			int rest = 1000 / 60 - (int)(watch.ElapsedMilliseconds - start);
			if (paced && rest > 0) {
				Thread.Sleep(rest);
			}
		}
	}

	/// <summary>Runs one command; false once it was quit.</summary>
	public static bool Do (string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		GameObject target = words.Length > 1 && words[0] != "touch" && words[0] != "key" ? GameObject.Find(words[1]) : null;
		switch (words[0]) {
		case "wait":
			Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
			return true;
		case "touch":
			TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true);
			Input.SetTouch(phase, float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
			GameObject area = GameObject.Find("clickArea");
			if (phase == TouchPhase.Began && area != null) {
				area.SendMessage("OnMouseDown");
			}
			break;
		case "key":
			Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			break;
		case "pause":
			Engine.Broadcast("OnApplicationPause", true);
			break;
		case "focus":
			Engine.Broadcast("OnApplicationFocus", true);
			break;
		case "look":
			Console.WriteLine("scene: " + Engine.scene);
			foreach (GameObject root in words.Length > 1 ? new[] { target } : Engine.Roots().ToArray()) {
				if (root != null) {
					Print(root.transform, 0);
				}
			}
			return true;
		case "quit":
			Engine.Broadcast("OnApplicationQuit");
			return false;
		case "tap":
		case "move":
		case "hit":
			if (target == null) {
				Console.WriteLine("no active object " + words[1]);
				return true;
			}
			BoxCollider box = target.GetComponent<BoxCollider>();
			if (words[0] == "tap" && (box == null || box.enabled)) {
				target.SendMessage("OnClick");
			} else if (words[0] == "move") {
				target.transform.position = new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture), target.transform.position.z);
			} else if (words[0] == "hit") {
				GameObject other = GameObject.Find(words[2]);
				if (other != null) {
					target.SendMessage("OnCollisionEnter2D", new Collision2D(other.GetComponent<Collider2D>()));
				}
			}
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			return true;
		}
		Frames(1);
		return true;
	}

	// An active object as its name, then its label's text, sprite or button sprite.
	static void Print (Transform t, int depth) {
		if (!t.gameObject.activeSelf) {
			return;
		}
		string line = new string(' ', 2 * depth) + t.name;
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		UIButton button = t.GetComponent<UIButton>();
		if (label != null) {
			line += " \"" + label.text + "\"";
		}
		if (sprite != null) {
			line += " [" + sprite.spriteName + "]";
		}
		if (button != null && !string.IsNullOrEmpty(button.normalSprite)) {
			line += " <" + button.normalSprite + ">";
		}
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) {
			Print(t.GetChild(i), depth + 1);
		}
	}
}
