/*
 * Fills the parts palette with section headings and one button per placeable prefab, stacked top
 * to bottom in the content panel. A click gives the prefab name to the ObjectPutter and then puts
 * the editor into put mode, so the putter has its prefab before the mode changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartsButtonGenerator : MonoBehaviour {

	GameObject partsPanel;
	StageEditor stageEditor;
	ObjectPutter objectPutter;
	GameObject buttonPrefab;
	GameObject textPrefab;

	float posY;

	public void Init(GameObject partsPanel, StageEditor stageEditor, ObjectPutter objectPutter) {
		
		// Items go into the ContentsPanel child, not into the panel passed in.
		this.partsPanel = partsPanel.transform.Find ("ContentsPanel").gameObject;
		this.stageEditor = stageEditor;
		this.objectPutter = objectPutter;

		buttonPrefab = PrefabUtil.LoadResource ("StageEditor/PartsButton");
		textPrefab = PrefabUtil.LoadResource ("StageEditor/PartsText");

		RectTransformUtil.SetLocalPosition (
			this.partsPanel,
			new Vector3 (
				0,
				-800,
				0
			)
		);

		// Each heading and button steps down 80 from 1080. With 4 headings and 22 buttons, the
		// last item ends at -920.
		posY = 1080;

		CreateText ("--- Floor ---");

		CreateButton("Floor");
		CreateButton("Floor_block_01");
		CreateButton("Floor_block_02");
		CreateButton("Floor_Stone");
		CreateButton("Floor_Stop");
		CreateButton("InvisibleFloor");
		CreateButton("MoveFloorVertical");
		CreateButton("Wall");
		CreateButton("Wall_Brick");

		CreateText ("--- Enemy ---");

		CreateButton("BatHorizontal");
		CreateButton("BatVertical");
		CreateButton("Prickle");
		CreateButton("Pumpkin");
		CreateButton("Torch");
		CreateButton("TorchHorizontal");
		CreateButton("TorchRotator");

		CreateText ("--- Gimmick ---");

		CreateButton("Bouncing");
		CreateButton("Clock");
		CreateButton("Coin");
		CreateButton("Cyclone");
		CreateButton("Roller");

		CreateText ("--- Goal ---");

		CreateButton("Goal");
	}


	void CreateButton(string prefabName) {

		GameObject button = StageEditorUtil.CreateInstanceForUGUI(buttonPrefab, partsPanel);
		button.transform.FindChild ("Text").GetComponent<Text> ().text = prefabName;
		PositionUtil.SetLocalPositionY (button.transform, posY);
		posY -= 80;

		// prefabName is a parameter, so each lambda keeps its own name rather than sharing one.
		button.GetComponent<Button> ().onClick.AddListener (() => {
			ChangeMode_Put(prefabName);
		});
	}

	void CreateText(string text) {

		GameObject textObj = StageEditorUtil.CreateInstanceForUGUI(textPrefab, partsPanel);
		textObj.GetComponent<Text> ().text = text;
		PositionUtil.SetLocalPositionY (textObj.transform, posY);
		posY -= 80;
	}

	void ChangeMode_Put(string prefabName) {
		objectPutter.LoadPrefab (prefabName);
		stageEditor.ChangeMode_Put ();
	}
}
