/*
 * Runs the parameter panel for one selected stage object. Create chooses a per-type builder from
 * the object's name, the builder adds sliders through CreateSlider, and the OK button writes the
 * trimmed values back and removes the sliders. sliderList and trimList grow together, so one index
 * names a slider and its step in creation order; builders read values back by that index. Init
 * must run before Create, because it loads the slider prefab, makes both lists and wires the OK
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InfoPanelGenerator : MonoBehaviour {

	GameObject infoPanel;
	StageEditor stageEditor;
	GameObject sliderPrefab;

	Base_InfoPanel_Interface infoPanelInterface;
	GameObject selectedObj;
	List<GameObject> sliderList;
	List<float> trimList;

	public void Init(GameObject infoPanel, StageEditor stageEditor) {

		this.infoPanel = infoPanel;
		this.stageEditor = stageEditor;

		sliderPrefab = PrefabUtil.LoadResource ("StageEditor/SliderPanel");
		sliderList = new List<GameObject> ();
		trimList = new List<float> ();

		Init_OnButton ();
	}

	private void Init_OnButton() {

		Button.ButtonClickedEvent click = new Button.ButtonClickedEvent ();
		click.AddListener (OnButton);

		// A new event replaces onClick outright, so any listeners already on the OK button are
		// dropped and only OnButton runs.
		infoPanel.transform.Find ("OKButton").GetComponent<Button> ().onClick = click;
	}


	public void Create(GameObject selected) {

		selectedObj = selected;

		// 各パーツのパネルのインターフェースを作成する
		// 作成できないならパネルを開かない
		if (!CreateInfoPanelInterfaceByType ()) {
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE ("blip1");
			// When no builder matches, a sound plays and the editor goes back to information mode
			// without showing the panel.
			stageEditor.ChangeMode_Information ();
			return;
		}

		infoPanelInterface.Create (this, selectedObj);
		// The argument is ignored. This call only fills every value label once before the panel is
		// shown.
		UpdateValueText (0);
		infoPanel.SetActive (true);
	}

	public GameObject CreateSlider(string nameText, float minValue, float maxValue, float value, float trim, ref float posY) {

		GameObject slider = StageEditorUtil.CreateInstanceForUGUI(sliderPrefab, infoPanel);
		slider.transform.Find ("NameText").GetComponent<Text>().text = nameText;

		Slider sliderSlider = slider.transform.Find ("Slider").GetComponent<Slider> ();
		sliderSlider.minValue = minValue;
		sliderSlider.maxValue = maxValue;
		sliderSlider.value = value;
		Slider.SliderEvent sliderEvent = new Slider.SliderEvent ();
		sliderEvent.AddListener (UpdateValueText);
		sliderSlider.onValueChanged = sliderEvent;

		PositionUtil.SetLocalPositionY (slider.transform, posY);
		// Each slider sits 100 units below the previous one. Builders start at 300, so a third
		// slider lands at 100.
		posY -= 100;

		sliderList.Add (slider);
		trimList.Add (trim);

		return slider;
	}

	public float GetTrimmedSliderValue(int index) {

		GameObject sliderObj = sliderList [index];
		Slider slider = sliderObj.transform.Find ("Slider").GetComponent<Slider> ();

		// The value is cut toward zero to a multiple of the step. For example, 7.3 with step 0.5
		// gives 14.6, which truncates to 14, so 7.0 is returned; -12 with step 5 returns -10.
		float val = slider.value;
		// val / trim is rounded first, so a value already on its step is not lowered by float error.
		val = (float)System.Math.Truncate (System.Math.Round (val / trimList [index], 4)) * trimList [index];

		return val;
	}


	bool CreateInfoPanelInterfaceByType() {
		// The checks run in this order and match by name prefix. MoveFloorVertical reuses the
		// BatVertical builder.
		if (selectedObj.name.StartsWith ("InvisibleFloor")) {
			infoPanelInterface = new InvisibleFloor_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("MoveFloorVertical")) {
			infoPanelInterface = new BatVertical_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("BatHorizontal")) {
			infoPanelInterface = new BatHorizontal_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("BatVertical")) {
			infoPanelInterface = new BatVertical_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("Prickle")) {
			infoPanelInterface = new Prickle_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("Pumpkin")) {
			infoPanelInterface = new Pumpkin_InfoPanel ();
			return true;
		}

		if (StageEditorUtil.IsTorch (selectedObj)) {
			// For a torch, the builder works on the parent object. selectedObj keeps that parent
			// even when no torch name matches, and the checks below then run on it.
			selectedObj = selectedObj.transform.parent.gameObject;

			// This is an exact match because TorchHorizontal and TorchRotator also start with
			// Torch.
			if (selectedObj.name.Equals ("Torch")) {
				infoPanelInterface = new Torch_InfoPanel ();
				return true;
			}

			if (selectedObj.name.StartsWith ("TorchHorizontal")) {
				infoPanelInterface = new TorchHorizontal_InfoPanel ();
				return true;
			}

			if (selectedObj.name.StartsWith ("TorchRotator")) {
				infoPanelInterface = new TorchRotator_InfoPanel ();
				return true;
			}
		}

		if (selectedObj.name.StartsWith ("Bouncing")) {
			infoPanelInterface = new Bouncing_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("Clock")) {
			infoPanelInterface = new ClockAccelerator_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("Cyclone")) {
			infoPanelInterface = new Cyclone_InfoPanel ();
			return true;
		}

		if (selectedObj.name.StartsWith ("Roller")) {
			infoPanelInterface = new Roller_InfoPanel ();
			return true;
		}

		return false;
	}

	void UpdateValueText(float value) {
		
		// Every label is rebuilt, not only the moved slider's, with two decimals: 7 shows as 7.00.
		for (int i = 0; i < sliderList.Count; i++) {
			Text valueText = sliderList [i].transform.Find ("ValueText").GetComponent<Text> ();
			float val = GetTrimmedSliderValue (i);
			valueText.text = val.ToString ("F2");
		}
	}


	/// <summary>
	/// Values must be read before DestroySlider runs, because GetTrimmedSliderValue looks the
	/// sliders up in sliderList.
	/// </summary>
	void OnButton() {

		// いじったパラメータを対象オブジェクトに渡す
		SetValueToObject ();

		// スライダを破棄
		DestroySlider ();

		// 編集モードに戻る
		stageEditor.ChangeMode_Information ();
	}

	void SetValueToObject() {

		if (infoPanelInterface == null) {
			return;
		}

		infoPanelInterface.SetValueToObject (this, selectedObj);

		// Clearing the builder makes a repeated call do nothing until the next Create.
		infoPanelInterface = null;
	}

	void DestroySlider() {
		foreach (GameObject obj in sliderList) {
			GameObject.Destroy (obj);
		}

		// Both lists are emptied so the next panel's indices start again at 0.
		sliderList.Clear ();
		trimList.Clear ();
	}
}
