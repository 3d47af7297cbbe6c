/*
 * Runs the game without a window. Main resets Engine and builds the scene. A background thread
 * then feeds standard-input lines into a BlockingCollection, and the main loop either runs a
 * waiting line through Run or, if none arrives by the next 20 ms deadline, steps one frame. Run
 * drops "#" comments, picks the action by the first word, and prints bad input as an error instead
 * of throwing. Commands reach scene objects by slash paths through Scene.Find, and Show, Tree and
 * AllObjects walk the hierarchy depth-first to print its state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game: builds the scene, runs one frame every 20 ms of real time and reads typed
/// commands from standard input, one a line, until the input ends or "quit".
/// </summary>
public static class Program
{
	const int FRAME_MS = 20;

	public static int Main()
	{
		Engine.Reset();
		Scene.Build();

		BlockingCollection<string> lines = new BlockingCollection<string>();
		// ReadLine blocks, so it runs on its own thread and the frame loop keeps its timing.
		// CompleteAdding at end of input is what lets the loop see IsCompleted and stop.
		Thread reader = new Thread(() => {
			string line;
			while ((line = Console.In.ReadLine()) != null) {
				lines.Add(line);
			}
			lines.CompleteAdding();
		});
		// A background thread still blocked in ReadLine does not keep the process alive after Main
		// returns.
		reader.IsBackground = true;
		reader.Start();

		Stopwatch clock = Stopwatch.StartNew();
		long nextFrame = FRAME_MS;
		while (true) {
			string line;
			// For example, with nextFrame 20 and 15 ms elapsed it waits 5 ms. With 25 ms elapsed
			// it waits 0, so TryTake only checks for a line that is already queued.
			int wait = (int)Math.Max(0, nextFrame - clock.ElapsedMilliseconds);
			if (lines.TryTake(out line, wait)) {
				if (!Run(line)) {
					return 0;
				}
			} else if (lines.IsCompleted) {
				return 0;
			} else {
				Step(1);
			}
			// The next frame comes a full frame later, so lines that are already waiting (piped
			// input) all run before it.
			nextFrame = clock.ElapsedMilliseconds + FRAME_MS;
		}
	}

	/// <summary>
	/// Runs one command line; false on "quit".
	/// </summary>
	public static bool Run(string line)
	{
		// Everything from the first '#' is dropped, so "frames 5 # settle" runs as "frames 5".
		int comment = line.IndexOf('#');
		if (comment >= 0) {
			line = line.Substring(0, comment);
		}
		line = line.Trim();
		if (line.Length == 0) {
			return true;
		}
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// rest keeps inner spaces, so "ui /StageEditor/Canvas/ToolPanel/Zoom in" passes the whole
		// path.
		string rest = line.Substring(words[0].Length).Trim();
		try {
			switch (words[0]) {
			case "quit":
				return false;
			case "frames":
				Step(int.Parse(words[1]));
				break;
			case "click":
				// The first frame sees the button held and the second sees it released, so scripts
				// get both the press and the release.
				Mouse(words, true);
				Step(1);
				Engine.MouseHeld = false;
				Step(1);
				break;
			case "press":
			case "drag":
				Mouse(words, true);
				break;
			case "release":
				Mouse(words, false);
				break;
			case "button":
				// Any word other than "down" counts as up.
				Engine.SetButton(words[1], words[2] == "down");
				break;
			case "key":
				Engine.SetKey(Enum.Parse<KeyCode>(words[1], true), words[2] == "down");
				break;
			case "ui":
				Ui(rest);
				break;
			case "type":
				// The first space ends the path, so this path cannot hold a space. With no text
				// after it, the field is cleared.
				int space = rest.IndexOf(' ');
				InputField field = Get<InputField>(space < 0 ? rest : rest.Substring(0, space));
				if (field != null) {
					field.text = space < 0 ? "" : rest.Substring(space + 1);
				}
				break;
			case "slide":
				// The last space ends the path, so this path may hold spaces. With no space,
				// Substring(0, -1) throws an ArgumentOutOfRangeException, which the
				// ArgumentException filter below reports.
				int last = rest.LastIndexOf(' ');
				Slider slider = Get<Slider>(rest.Substring(0, last));
				if (slider != null) {
					slider.value = float.Parse(rest.Substring(last + 1), CultureInfo.InvariantCulture);
				}
				break;
			case "screen":
				Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
				break;
			case "language":
				Application.systemLanguage = Enum.Parse<SystemLanguage>(words[1], true);
				break;
			case "show":
				Show();
				break;
			case "tree":
				Tree(rest);
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine("Error in \"" + line + "\": " + e.Message);
		} catch (Exception e) {
			Console.WriteLine("Error in \"" + line + "\": " + e);
		}
		return true;
	}

	/// <summary>
	/// A frame that throws is printed with its frame count instead of ending the command loop.
	/// </summary>
	static void Step(int frames)
	{
		try {
			Engine.Step(frames);
		} catch (Exception e) {
			Console.WriteLine("Error in frame " + Time.frameCount + ": " + e);
		}
	}

	static void Mouse(string[] words, bool held)
	{
		Engine.MousePosition = new Vector3(
			float.Parse(words[1], CultureInfo.InvariantCulture),
			float.Parse(words[2], CultureInfo.InvariantCulture),
			0);
		Engine.MouseHeld = held;
	}

	/// <summary>
	/// The component at the path, or null after printing why there is none.
	/// </summary>
	static T Get<T>(string path) where T : Component
	{
		GameObject obj = Scene.Find(path);
		if (obj == null) {
			Console.WriteLine("No object at " + path);
			return null;
		}
		T component = obj.GetComponent<T>();
		if (component == null) {
			Console.WriteLine("No " + typeof(T).Name + " on " + Scene.PathOf(obj));
		}
		return component;
	}

	/// <summary>
	/// Clicks the Button, or flips the Toggle, at the path as the pointer would: only when it is
	/// shown and interactable.
	/// </summary>
	static void Ui(string path)
	{
		GameObject obj = Scene.Find(path);
		if (obj == null) {
			Console.WriteLine("No object at " + path);
			return;
		}
		if (!obj.activeInHierarchy) {
			Console.WriteLine("Not shown: " + Scene.PathOf(obj));
			return;
		}
		Button button = obj.GetComponent<Button>();
		Toggle toggle = obj.GetComponent<Toggle>();
		if (button == null && toggle == null) {
			Console.WriteLine("No Button or Toggle on " + Scene.PathOf(obj));
			return;
		}
		// When an object has both components, its Button is the one checked and used.
		if (!(button != null ? (Selectable)button : toggle).interactable) {
			Console.WriteLine("Not interactable: " + Scene.PathOf(obj));
			return;
		}
		// The flag is cleared in finally, so a handler that throws cannot leave it set.
		Engine.PointerOverUI = true;
		try {
			if (button != null) {
				button.onClick.Invoke();
			} else {
				toggle.isOn = !toggle.isOn;
			}
		} finally {
			Engine.PointerOverUI = false;
		}
	}

	/// <summary>
	/// Prints what is on screen: GUITextures, GUITexts and uGUI Texts that are shown, what OnGUI
	/// drew in the last frame, and the player's position.
	/// </summary>
	static void Show()
	{
		foreach (GameObject obj in AllObjects()) {
			if (!obj.activeInHierarchy) {
				continue;
			}
			GUITexture texture = obj.GetComponent<GUITexture>();
			if (texture != null && texture.enabled) {
				Console.WriteLine("GUITexture " + Scene.PathOf(obj) + ": "
					+ (texture.texture == null ? "(none)" : texture.texture.name.Length == 0 ? "(unnamed)" : texture.texture.name) + " " + Str(texture.pixelInset));
			}
			GUIText guiText = obj.GetComponent<GUIText>();
			if (guiText != null && guiText.enabled) {
				Console.WriteLine("GUIText " + Scene.PathOf(obj) + " " + Str(obj.transform.position) + ": " + guiText.text);
			}
			Text text = obj.GetComponent<Text>();
			// Texts and InputFields are listed whether or not the component is enabled, unlike the
			// GUITexture and GUIText checks above.
			if (text != null) {
				Console.WriteLine("Text " + Scene.PathOf(obj) + ": " + text.text);
			}
			InputField field = obj.GetComponent<InputField>();
			if (field != null) {
				Console.WriteLine("InputField " + Scene.PathOf(obj) + ": " + field.text);
			}
		}
		foreach (string record in Engine.GuiRecords) {
			Console.WriteLine("GUI " + record);
		}
		GameObject player = Scene.Find("/Player");
		if (player != null) {
			Console.WriteLine("Player " + Str(player.transform.position));
		}
	}

	/// <summary>
	/// Prints the object's children, all levels down, with their local positions; the roots when
	/// the path is empty.
	/// </summary>
	static void Tree(string path)
	{
		List<GameObject> children = Engine.RootObjects();
		// Trim('/') makes "/" and "" both mean the roots.
		if (path.Trim('/').Length > 0) {
			GameObject obj = Scene.Find(path);
			if (obj == null) {
				Console.WriteLine("No object at " + path);
				return;
			}
			Console.WriteLine(Scene.PathOf(obj) + " " + Str(obj.transform.position));
			children = Scene.Children(obj);
		}
		PrintTree(children, "  ");
	}

	static void PrintTree(List<GameObject> objects, string indent)
	{
		foreach (GameObject obj in objects) {
			Console.WriteLine(indent + obj.name + " " + Str(obj.transform.localPosition) + (obj.activeSelf ? "" : " (inactive)"));
			PrintTree(Scene.Children(obj), indent + "  ");
		}
	}

	/// <summary>
	/// Children are pushed in reverse, so pops come out in pre-order, the order Tree prints. For
	/// example, roots A and B, with C under A, yield A, C, B.
	/// </summary>
	static IEnumerable<GameObject> AllObjects()
	{
		Stack<GameObject> stack = new Stack<GameObject>();
		List<GameObject> roots = Engine.RootObjects();
		for (int i = roots.Count - 1; i >= 0; i--) {
			stack.Push(roots[i]);
		}
		while (stack.Count > 0) {
			GameObject obj = stack.Pop();
			yield return obj;
			List<GameObject> children = Scene.Children(obj);
			for (int i = children.Count - 1; i >= 0; i--) {
				stack.Push(children[i]);
			}
		}
	}

	static string Str(float value)
	{
		// "0.##" keeps at most two decimals, so 1.234 prints "1.23" and 2 prints "2". The
		// invariant culture keeps '.' as the separator.
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static string Str(Vector3 v)
	{
		return "(" + Str(v.x) + ", " + Str(v.y) + ", " + Str(v.z) + ")";
	}

	static string Str(Rect r)
	{
		return "(" + Str(r.x) + ", " + Str(r.y) + ", " + Str(r.width) + ", " + Str(r.height) + ")";
	}
}
