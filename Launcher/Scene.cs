using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the scene's root objects with their components, the part Unity's scene file plays,
/// and finds objects in it by path. Call Engine.Reset() first.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Creates every root object, runs one frame so that the Starts of PlayerController and the
	/// parts it adds have run, then creates the Referee.
	/// </summary>
	public static void Build()
	{
		Root("Main Camera", new Vector3(0, 2, -7.5f)).AddComponent<Camera>().fieldOfView = 60;
		Root("EventSystem", Vector3.zero).AddComponent<EventSystem>();
		Root("Star", new Vector3(0, 0, 1)).AddComponent<ParticleSystem>();

		GameObject sound = Root("SoundManager", Vector3.zero);
		sound.AddComponent<SoundManager>();
		sound.AddComponent<SoundPlayer>();

		// The title camera looks at (-10, 1.3) from z = -5 (TitleCameraController.Set).
		GameObject title = Root("TitileCharacter", new Vector3(-10, 0, 0));
		Child(title, "Platform");
		GameObject chara = Child(title, "CharaRoot");
		GameObject titleGirl = Child(chara, "girl");
		titleGirl.AddComponent<Animator>();
		Child(titleGirl, "girl").AddComponent<MeshRenderer>();
		GameObject cat = Child(chara, "Cat");
		cat.AddComponent<Animator>();
		Child(cat, "Cat_Mouth_Neutral").AddComponent<MeshRenderer>();

		GameObject player = Root("Player", new Vector3(0, 1.5f, 0));
		GameObject girl = Child(player, "girl");
		girl.AddComponent<Animator>();
		Child(girl, "girl").AddComponent<MeshRenderer>();
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<BoxCollider>();
		player.AddComponent<PlayerController>();

		BuildStageEditor();

		Engine.Step();
		Root("Referee", Vector3.zero).AddComponent<Referee>();
	}

	/// <summary>
	/// StageEditor with its Canvas of twelve panels, all active, since StageEditorPanels finds
	/// them with GameObject.Find and then shows only the main panel.
	/// </summary>
	static void BuildStageEditor()
	{
		GameObject root = Root("StageEditor", Vector3.zero);
		StageEditor editor = root.AddComponent<StageEditor>();
		GameObject canvas = Child(root, "Canvas");
		canvas.AddComponent<Canvas>();

		GameObject main = Child(canvas, "MainPanel");
		Label(main, "ModeText", "");
		Label(main, "InfoText", "");
		AddButton(main, "Tool", editor.Show_ToolPanel);
		AddButton(main, "Parts", editor.Show_PartsPanel);
		AddButton(main, "Play", editor.StartEditGame);
		AddButton(main, "Save", editor.Show_SavePanel);
		AddButton(main, "Load", editor.Show_LoadPanel);
		AddButton(main, "Share", editor.Show_SharePanel);
		AddButton(main, "Exit", editor.EndStageEdit);

		GameObject tool = Child(canvas, "ToolPanel");
		AddButton(tool, "Camera", editor.ChangeMode_MoveCamera);
		AddButton(tool, "Select", editor.ChangeMode_Select);
		AddButton(tool, "Information", editor.ChangeMode_Information);
		AddButton(tool, "Move", editor.ChangeMode_Move);
		AddButton(tool, "Duplicate", editor.ChangeMode_Duplicate);
		AddButton(tool, "Put", editor.ChangeMode_Put);
		AddButton(tool, "Delete", editor.ChangeMode_Delete);
		AddButton(tool, "Zoom in", editor.ChangeMode_ZoomIn);
		AddButton(tool, "Zoom out", editor.ChangeMode_ZoomOut);
		AddButton(tool, "Back", editor.ChangeMode_MoveCamera);

		GameObject parts = Child(canvas, "PartsPanel");
		Child(parts, "ContentsPanel");
		AddButton(parts, "Cancel", editor.ChangeMode_MoveCamera);

		AddButton(Child(canvas, "PlayPanel"), "Stop", editor.EndEditGame);
		AddButton(Child(canvas, "SavePanel"), "Cancel", editor.ChangeMode_MoveCamera);
		AddButton(Child(canvas, "LoadPanel"), "Cancel", editor.ChangeMode_MoveCamera);

		// InfoPanelGenerator replaces this button's onClick.
		AddButton(Child(canvas, "InfoPanel"), "OK", null);

		// StageEditorPanels adds this button's listener.
		GameObject share = Child(canvas, "SharePanel");
		AddButton(share, "Get stage list", null);
		AddButton(share, "Put stage", editor.Show_PutStagePanel);
		AddButton(share, "Cancel", editor.ChangeMode_MoveCamera);

		Child(Child(canvas, "StageListPanel"), "ContentsPanel");

		GameObject dialog = Child(canvas, "DialogPanel");
		Label(dialog, "TitleText", "");
		Label(dialog, "MsgText", "");
		AddButton(dialog, "OK", editor.ChangeMode_MoveCamera);

		GameObject putStage = Child(canvas, "PutStagePanel");
		Child(putStage, "OwnerNameInputField").AddComponent<InputField>();
		Child(putStage, "StageNameInputField").AddComponent<InputField>();
		AddButton(putStage, "Put", editor.PutStage);
		AddButton(putStage, "Cancel", editor.ChangeMode_MoveCamera);

		GameObject result = Child(canvas, "ResultPanel");
		Label(result, "Text", "");
		AddButton(result, "Retry", editor.RetryGame);
		AddButton(result, "Stop", editor.EndEditGame);

		Child(root, "StageRoot");

		// No colliders: the cube sits under the pointer while putting (ObjectPutter).
		GameObject cube = Child(root, "TransparentCube");
		Child(cube, "Cube").AddComponent<MeshRenderer>();
		Child(cube, "CubeX").AddComponent<MeshRenderer>();
		Child(cube, "CubeY").AddComponent<MeshRenderer>();
	}

	static GameObject Root(string name, Vector3 position)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = position;
		return obj;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform, false);
		return obj;
	}

	static void Label(GameObject parent, string name, string text)
	{
		Child(parent, name).AddComponent<Text>().text = text;
	}

	/// <summary>
	/// A button named after its label ("Zoom in" gives ZoomInButton) with a child Text showing the
	/// label, its onClick wired to the action as the inspector does (none when null).
	/// </summary>
	static void AddButton(GameObject parent, string label, UnityAction action)
	{
		string name = "";
		foreach (string word in label.Split(' ')) {
			name += char.ToUpper(word[0]) + word.Substring(1);
		}
		GameObject obj = Child(parent, name + "Button");
		Button button = obj.AddComponent<Button>();
		Label(obj, "Text", label);
		if (action != null) {
			button.onClick.AddListener(action);
		}
	}

	//---------------------------
	// Paths
	//---------------------------

	/// <summary>
	/// Finds an object, active or not, by a path of segments from a root ("/StageEditor/Canvas").
	/// A segment matches a child by name, or else the child whose own Text or a direct child's
	/// Text reads that segment. Returns null when nothing matches.
	/// </summary>
	public static GameObject Find(string path)
	{
		List<GameObject> candidates = Engine.RootObjects();
		GameObject found = null;
		foreach (string segment in path.Split('/')) {
			if (segment.Length == 0) {
				continue;
			}
			found = Match(candidates, segment);
			if (found == null) {
				return null;
			}
			candidates = Children(found);
		}
		return found;
	}

	static GameObject Match(List<GameObject> objects, string segment)
	{
		foreach (GameObject obj in objects) {
			if (obj.name == segment) {
				return obj;
			}
		}
		foreach (GameObject obj in objects) {
			if (TextReads(obj, segment)) {
				return obj;
			}
			foreach (GameObject child in Children(obj)) {
				if (TextReads(child, segment)) {
					return obj;
				}
			}
		}
		return null;
	}

	static bool TextReads(GameObject obj, string segment)
	{
		Text text = obj.GetComponent<Text>();
		return text != null && text.text == segment;
	}

	/// <summary>
	/// The direct children of the object, active or not, in order.
	/// </summary>
	public static List<GameObject> Children(GameObject obj)
	{
		List<GameObject> children = new List<GameObject>();
		for (int i = 0; i < obj.transform.childCount; i++) {
			children.Add(obj.transform.GetChild(i).gameObject);
		}
		return children;
	}

	/// <summary>
	/// The object's path from its root, "/Root/Child".
	/// </summary>
	public static string PathOf(GameObject obj)
	{
		string path = "";
		for (Transform t = obj.transform; t != null; t = t.parent) {
			path = "/" + t.gameObject.name + path;
		}
		return path;
	}
}
