using System;
using System.IO;
using UnityEngine;
using Xunit;
using ZigZagNyampoo.Manager;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does and types its commands; each call returns what was printed.
/// </summary>
static class Play {
	private static readonly StringWriter output = new StringWriter();

	public static string Start(bool debug = false, string saveFile = null) {
		Console.SetOut(output);
		Screen.width = 1080;
		Screen.height = 1920;
		Host.Start(debug, saveFile);
		return Run("wait 0");
	}

	public static string Run(params string[] lines) {
		foreach (string line in lines) Host.Run(line);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>
	/// Loads a scene as Application.LoadLevel does, then runs its first frame.
	/// </summary>
	public static string Load(string scene, GameMode mode = GameMode.Normal, int stage = 1) {
		GameManager.Instance.Mode = mode;
		GameManager.Instance.Stage = stage;
		Application.LoadLevel(scene);
		return Run("wait 0", "wait 0");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}
