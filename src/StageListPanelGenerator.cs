/*
 * Builds the stage-list screen. Init places a search panel at the top of the content area. Each
 * SetStageList call clears the old entries, lays out one info panel per stage and ends with a
 * Cancel button. Search and Get clicks are passed straight to the StageEditor.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageListPanelGenerator : MonoBehaviour {

	GameObject stageListPanel;
	StageEditor stageEditor;
	GameObject stageInfoPrefab;

	public void Init(GameObject partsPanel, StageEditor stageEditor) {

		stageListPanel = partsPanel.transform.Find ("ContentsPanel").gameObject;
		this.stageEditor = stageEditor;
		stageInfoPrefab = PrefabUtil.LoadResource ("StageEditor/StageInfoPanel");

		// posY after the search panel is not kept; SetStageList starts its own layout at 800.
		float posY = 1160;

		// 検索部を生成
		GameObject stageSearchPrefab = PrefabUtil.LoadResource ("StageEditor/StageSearchPanel");
		CreateSearchPanel (stageSearchPrefab, ref posY);
	}


	/// <summary>
	/// ステージ情報のリストを受け取り、パネルを生成する
	/// </summary>
	public void SetStageList(StageInfo[] stageInfoList) {

		// The content panel is moved back to a fixed offset each time a list is shown.
		RectTransformUtil.SetLocalPosition (stageListPanel, new Vector3 (0, -1120, 0));

		float posY = 800;

		// Old entries are removed before the new ones are added, but the search panel stays.
		DestroyInfoPanel ();

		foreach (StageInfo info in stageInfoList) {
			CreateInfoPanel (info, ref posY);
		}

		CreateButton (ref posY);
	}


	void CreateSearchPanel(GameObject stageSearchPrefab, ref float posY) {

		GameObject searchPanel = StageEditorUtil.CreateInstanceForUGUI(stageSearchPrefab, stageListPanel);
		PositionUtil.SetLocalPositionY (searchPanel.transform, posY);
		posY = posY - 260;

		Toggle orderByDateToggle = searchPanel.transform.FindChild ("OrderByDateToggle").GetComponent<Toggle> ();
		Toggle orderBySizeToggle = searchPanel.transform.FindChild ("OrderBySizeToggle").GetComponent<Toggle> ();
		Toggle stageNameToggle = searchPanel.transform.FindChild ("StageNameToggle").GetComponent<Toggle> ();
		Toggle ownerNameToggle = searchPanel.transform.FindChild ("OwnerNameToggle").GetComponent<Toggle> ();
		InputField inputField = searchPanel.transform.FindChild ("InputField").GetComponent<InputField> ();
		Button button = searchPanel.transform.FindChild ("SearchButton").GetComponent<Button> ();

		// The lambda reads the toggles and the field when clicked, so the search uses the settings
		// at that moment.
		button.onClick.AddListener (() => {
			GetStageList (orderByDateToggle.isOn, orderBySizeToggle.isOn, stageNameToggle.isOn, ownerNameToggle.isOn, inputField.text);
		});
	}

	void CreateInfoPanel(StageInfo stageInfo, ref float posY) {

		GameObject infoPanel = StageEditorUtil.CreateInstanceForUGUI(stageInfoPrefab, stageListPanel);

		infoPanel.transform.FindChild ("StageNameText").GetComponent<Text> ().text = stageInfo.stageName;
		infoPanel.transform.FindChild ("OwnerNameText").GetComponent<Text> ().text = stageInfo.ownerName;
		infoPanel.transform.FindChild ("DateText").GetComponent<Text> ().text = UNIXDateUtil.GetStringFromUNIXDate(stageInfo.date);
		infoPanel.transform.FindChild ("DataSizeText").GetComponent<Text> ().text = "Size : " + stageInfo.dataSize;
		infoPanel.transform.FindChild ("StarCountText").GetComponent<Text> ().text = "Star : " + stageInfo.starCount.ToString ();

		PositionUtil.SetLocalPositionY (infoPanel.transform, posY);
		// Entries step down 210 units each: 800, 590, 380 and so on.
		posY = posY - 210;

		Button button = infoPanel.transform.FindChild ("GetButton").GetComponent<Button> ();
		button.onClick.AddListener (() => {
			GetStage (stageInfo);
		});
	}

	void CreateButton(ref float posY) {

		GameObject partsButtonPrefab = PrefabUtil.LoadResource ("StageEditor/PartsButton");
		GameObject button = StageEditorUtil.CreateInstanceForUGUI(partsButtonPrefab, stageListPanel);
		button.transform.FindChild ("Text").GetComponent<Text> ().text = "Cancel";

		// The Cancel button is raised 40 units toward the last entry. With two entries posY is
		// 380, so the button sits at 420; with none it sits at 840.
		posY += 40;
		PositionUtil.SetLocalPositionY (button.transform, posY);
		posY = posY - 80;

		button.GetComponent<Button> ().onClick.AddListener (() => {
			stageEditor.ChangeMode_MoveCamera();
		});
	}

	void GetStage(StageInfo stageInfo) {
		Logger.Log (stageInfo.stageName);
		// Only the key is passed on to fetch the stage data; the name is just logged.
		stageEditor.GetStageData (stageInfo.stageDataKey);
	}

	void GetStageList(bool isOrderByDate, bool isOrderBySize, bool isStageName, bool isOwnerName, string inputText) {
		stageEditor.GetStageList (isOrderByDate, isOrderBySize, isStageName, isOwnerName, inputText);
	}

	void DestroyInfoPanel() {
		// childCount is read once. Destroy only takes effect later in the frame, so the children
		// stay in place and the indices stay valid through the loop.
		for (int i = 0, num = stageListPanel.transform.childCount; i < num; i++) {
			Transform obj = stageListPanel.transform.GetChild(i);
			// Children whose name starts with StageSearchPanel are kept, so the search panel built
			// in Init survives.
			if (obj.gameObject.name.StartsWith ("StageSearchPanel")) {
				continue;
			}

			GameObject.Destroy (obj.gameObject);
		}
	}
}
