using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game's scene as the Launcher does, with a save folder of its own, and drives it
/// with the Launcher's typed commands.
/// </summary>
public static class TestGame
{
	public static string DataPath;

	/// <summary>
	/// A fresh scene; keepData starts it over the previous test's saved data (a restart).
	/// </summary>
	public static void Start(bool keepData = false)
	{
		if (!keepData || DataPath == null) {
			DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		}
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
		Engine.Reset();
		Scene.Build();
		Engine.Step(5);
	}

	/// <summary>
	/// A scene started as Start does, then the title's start and the mode select's edit: the stage editor.
	/// </summary>
	public static void Edit(bool keepData = false)
	{
		Start(keepData);
		Run("frames 20", "click 320 110", "frames 10", "click 320 290", "frames 10");
	}

	/// <summary>
	/// The click on the stage select's button of a stage (1 to 12, four a row from the top left).
	/// </summary>
	public static string StageButton(int stage)
	{
		return "click " + (96 + 150 * ((stage - 1) % 4)) + " " + (614 - 150 * ((stage - 1) / 4));
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) {
			Program.Run(command);
		}
	}

	public static bool Logged(string text)
	{
		return Engine.Log.Exists(line => line.Contains(text));
	}

	public static T Get<T>(string path) where T : Component
	{
		GameObject obj = Scene.Find(path);
		Assert.True(obj != null, "no object at " + path);
		return obj.GetComponent<T>();
	}

	/// <summary>
	/// The shown GUITexture names and GUIText texts under the views.
	/// </summary>
	public static List<string> Shown()
	{
		List<string> shown = new List<string>();
		Collect(Scene.Find("/ViewController"), shown);
		return shown;
	}

	static void Collect(GameObject obj, List<string> shown)
	{
		if (!obj.activeInHierarchy) return;
		GUITexture texture = obj.GetComponent<GUITexture>();
		if (texture != null && texture.texture != null) shown.Add(texture.texture.name);
		GUIText text = obj.GetComponent<GUIText>();
		if (text != null) shown.Add(text.text);
		foreach (GameObject child in Scene.Children(obj)) Collect(child, shown);
	}
}
