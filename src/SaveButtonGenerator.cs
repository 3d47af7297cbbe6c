/*
 * Builds the eight save-slot rows, each with a number, a name field and a save button. A click
 * saves to that slot under the text typed in its field, then switches the editor to camera-move
 * mode. SetStageName fills the fields with the names the StageEditor reports.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveButtonGenerator : MonoBehaviour {

	GameObject savePanel;
	StageEditor stageEditor;
	GameObject buttonPrefab;

	float posY;

	InputField[] inputField = new InputField[8];

	public void Init(GameObject savePanel, StageEditor stageEditor) {

		this.savePanel = savePanel;
		this.stageEditor = stageEditor;

		buttonPrefab = PrefabUtil.LoadResource ("StageEditor/SaveBtnPanel");

		// Rows start at 300 and step down 80, so the eighth row sits at -260.
		posY = 300;

		// Labels 1 to 8 map to slot indices 0 to 7 through Save_00 to Save_07.
		inputField[0] = CreateButton ("1", new UnityEngine.Events.UnityAction (Save_00));
		inputField[1] = CreateButton ("2", new UnityEngine.Events.UnityAction (Save_01));
		inputField[2] = CreateButton ("3", new UnityEngine.Events.UnityAction (Save_02));
		inputField[3] = CreateButton ("4", new UnityEngine.Events.UnityAction (Save_03));
		inputField[4] = CreateButton ("5", new UnityEngine.Events.UnityAction (Save_04));
		inputField[5] = CreateButton ("6", new UnityEngine.Events.UnityAction (Save_05));
		inputField[6] = CreateButton ("7", new UnityEngine.Events.UnityAction (Save_06));
		inputField[7] = CreateButton ("8", new UnityEngine.Events.UnityAction (Save_07));
	}

	public void SetStageName() {

		for (int i = 0; i < 8; i++) {

			string name = stageEditor.GetStageName (i);
			// A null name leaves whatever the field already holds.
			if (name == null) {
				continue;
			}

			inputField [i].text = name;
		}
	}


	private InputField CreateButton(string numText, UnityEngine.Events.UnityAction action ) {
		
		GameObject button = StageEditorUtil.CreateInstanceForUGUI(buttonPrefab, savePanel);
		button.transform.Find ("NumText").GetComponent<Text> ().text = numText;

		PositionUtil.SetLocalPositionY (button.transform, posY);
		posY -= 80;

		Button.ButtonClickedEvent click = new Button.ButtonClickedEvent ();
		click.AddListener (action);
		// This listener is added after the save action, so the save runs before the mode change.
		click.AddListener (ChangeMode_Move);

		button.transform.Find ("Button").GetComponent<Button> ().onClick = click;

		// The field returned here is the one the matching Save_ method reads.
		return button.transform.Find ("InputField").GetComponent<InputField> ();
	}

	void ChangeMode_Move() {
		stageEditor.ChangeMode_MoveCamera ();
	}

	void Save_00() {
		// The text is read at click time, so edits made after SetStageName are what get saved.
		stageEditor.Save (0, inputField [0].text);
	}

	void Save_01() {
		stageEditor.Save (1, inputField [1].text);
	}

	void Save_02() {
		stageEditor.Save (2, inputField [2].text);
	}

	void Save_03() {
		stageEditor.Save (3, inputField [3].text);
	}

	void Save_04() {
		stageEditor.Save (4, inputField [4].text);
	}

	void Save_05() {
		stageEditor.Save (5, inputField [5].text);
	}

	void Save_06() {
		stageEditor.Save (6, inputField [6].text);
	}

	void Save_07() {
		stageEditor.Save (7, inputField [7].text);
	}
}
