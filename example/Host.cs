// The console host, the program's start. It does the engine's part and no more: it registers the
// scenes' builders, loads Top, then runs one typed command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static void Main(string[] args) {
		Start(args.Contains("--debug"), "playerprefs.txt");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	/// <summary>
	/// A new start of the game: a development build or not, save data in the file (none: in memory).
	/// </summary>
	public static void Start(bool debug, string saveFile) {
		Engine.Reset();
		Debug.isDebugBuild = debug;
		PlayerPrefs.Open(saveFile);
		Scenes.Register();
		Engine.Load("Top");
	}

	/// <summary>
	/// Runs one command, then at least one frame.
	/// </summary>
	public static void Run(string line) {
		string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		switch (words.FirstOrDefault()) {
		case "tap":
			Input.tap = true;
			break;
		case "back":
			Input.back = true;
			break;
		case "wait":
			seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
			break;
		case "send":
			GameObject target = words.Length > 2 ? GameObject.Find(words[1]) : null;
			if (target == null) {
				Console.WriteLine("no active object " + string.Join(" ", words.Skip(1)));
			} else {
				target.SendMessage(words[2], words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : (object)words[3]);
			}
			break;
		case "suspend":
			Engine.Broadcast("OnApplicationPause", true);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: tap, back, wait SECONDS, send OBJECT METHOD [ARG], suspend, show");
			break;
		}
		do {
			seconds -= Engine.FrameLength;
			Engine.Frame();
		} while (seconds > 0.0001f && !Engine.Quit);
	}

	private static void Show() {
		Console.WriteLine("[" + Engine.LoadedScene + "]");
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)) {
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Console.WriteLine("  " + go.name + (text == null ? "" : " \"" + text.text + "\"") + (image == null || image.sprite == null ? "" : " [" + image.sprite.name + "]"));
		}
	}
}
