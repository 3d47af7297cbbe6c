/*
 * Builds the eight load-slot buttons on the load panel and shows each slot's saved stage name. A
 * click loads that slot through the StageEditor and then switches to camera-move mode.
 * SetStageName refreshes the labels and relies on Init having filled nameText.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadButtonGenerator : MonoBehaviour {

	GameObject loadPanel;
	StageEditor stageEditor;
	GameObject buttonPrefab;

	float posY;

	Text[] nameText = new Text[8];

	public void Init(GameObject loadPanel, StageEditor stageEditor) {

		this.loadPanel = loadPanel;
		this.stageEditor = stageEditor;

		buttonPrefab = PrefabUtil.LoadResource ("StageEditor/LoadBtnPanel");

		// Rows start at 300 and step down 80, so the eighth row sits at -260.
		posY = 300;

		// The shown numbers 1 to 8 map to slot indices 0 to 7.
		nameText [0] = CreateButton ("1", new UnityEngine.Events.UnityAction (Load_00));
		nameText [1] = CreateButton ("2", new UnityEngine.Events.UnityAction (Load_01));
		nameText [2] = CreateButton ("3", new UnityEngine.Events.UnityAction (Load_02));
		nameText [3] = CreateButton ("4", new UnityEngine.Events.UnityAction (Load_03));
		nameText [4] = CreateButton ("5", new UnityEngine.Events.UnityAction (Load_04));
		nameText [5] = CreateButton ("6", new UnityEngine.Events.UnityAction (Load_05));
		nameText [6] = CreateButton ("7", new UnityEngine.Events.UnityAction (Load_06));
		nameText [7] = CreateButton ("8", new UnityEngine.Events.UnityAction (Load_07));
	}

	public void SetStageName() {

		for (int i = 0; i < 8; i++) {
			
			string name = stageEditor.GetStageName (i);
			// A slot with no name leaves its label as it was.
			if (name == null) {
				continue;
			}

			nameText [i].text = name;
		}
	}


	Text CreateButton(string numText, UnityEngine.Events.UnityAction action ) {

		GameObject button = StageEditorUtil.CreateInstanceForUGUI(buttonPrefab, loadPanel);
		button.transform.Find ("NumText").GetComponent<Text> ().text = numText;

		PositionUtil.SetLocalPositionY (button.transform, posY);
		posY -= 80;

		Button.ButtonClickedEvent click = new Button.ButtonClickedEvent ();
		click.AddListener (action);
		// Listeners run in the order they were added, so the load happens before the mode change.
		click.AddListener (ChangeMode_Move);

		button.transform.Find ("Button").GetComponent<Button> ().onClick = click;

		// The returned Text is the name label that SetStageName fills later.
		return button.transform.Find ("Text").GetComponent<Text> ();
	}

	void ChangeMode_Move() {
		stageEditor.ChangeMode_MoveCamera ();
	}

	void Load_00() {
		stageEditor.Load (0);
	}

	void Load_01() {
		stageEditor.Load (1);
	}

	void Load_02() {
		stageEditor.Load (2);
	}

	void Load_03() {
		stageEditor.Load (3);
	}

	void Load_04() {
		stageEditor.Load (4);
	}

	void Load_05() {
		stageEditor.Load (5);
	}

	void Load_06() {
		stageEditor.Load (6);
	}

	void Load_07() {
		stageEditor.Load (7);
	}
}
