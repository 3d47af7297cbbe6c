/*
 * Owns the stage editor's screen panels and shows one at a time. InitPanels locates the panels
 * under the editor canvas, resets their positions, creates the button and panel generator
 * components, and wires the share panel's stage list button to the stage editor. Each Show_ method
 * first hides every panel through HidePanel, then activates its own, sometimes after filling in
 * text or refreshing names through a generator.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class StageEditorPanels : MonoBehaviour{
	InfoPanelGenerator infoPanelGenerator;
	StageListPanelGenerator stageListPanelGenerator;

	// 下部
	GameObject mainPanel;
	Text modeText;
	Text infoText;

	GameObject toolPanel;
	GameObject partsPanel;
	GameObject playPanel;
	GameObject savePanel;

	// 中央パネル
	GameObject loadPanel;
	GameObject infoPanel;
	GameObject sharePanel;
	GameObject stageListPanel;
	GameObject dialogPanel;
	GameObject putStagePanel;
	GameObject resultPanel;

	PartsButtonGenerator partsButtonGenerator;
	SaveButtonGenerator saveButtonGenerator;
	LoadButtonGenerator loadButtonGenerator;

	/// <summary>
	/// Must run before any Show_ call, since those use the fields set here. GameObject.Find returns
	/// only active objects, so the panels must still be active at this point, which holds because
	/// HidePanel has not run yet.
	/// </summary>
	public void InitPanels(StageEditor stageEditor, ObjectPutter objectPutter){
		// パネル初期化
		mainPanel = FindAndInitPos("/StageEditor/Canvas/MainPanel");
		modeText = mainPanel.transform.Find("ModeText").gameObject.GetComponent<Text>();
		infoText = mainPanel.transform.Find("InfoText").gameObject.GetComponent<Text>();

		toolPanel = FindAndInitPos("/StageEditor/Canvas/ToolPanel");
		partsPanel = FindAndInitPos("/StageEditor/Canvas/PartsPanel");
		playPanel = FindAndInitPos("/StageEditor/Canvas/PlayPanel");
		savePanel = FindAndInitPos("/StageEditor/Canvas/SavePanel");

		loadPanel = FindAndInitPos("/StageEditor/Canvas/LoadPanel");
		infoPanel = FindAndInitPos("/StageEditor/Canvas/InfoPanel");

		sharePanel = FindAndInitPos("/StageEditor/Canvas/SharePanel");
		// The listener asks the stage editor for the list with only the first flag set and no
		// search text.
		GameObject GetStageList = sharePanel.transform.FindChild("GetStageListButton").GetComponent<Button>().gameObject;
		GetStageList.GetComponent<Button>().onClick.AddListener(() => stageEditor.GetStageList(true, false, false, false, null));

		stageListPanel = FindAndInitPos("/StageEditor/Canvas/StageListPanel");
		dialogPanel = FindAndInitPos("/StageEditor/Canvas/DialogPanel");
		putStagePanel = FindAndInitPos("/StageEditor/Canvas/PutStagePanel");
		resultPanel = FindAndInitPos("/StageEditor/Canvas/ResultPanel");

		// ボタンジェネレータ生成
		partsButtonGenerator = gameObject.AddComponent<PartsButtonGenerator>();
		partsButtonGenerator.Init(partsPanel, stageEditor, objectPutter);

		saveButtonGenerator = gameObject.AddComponent<SaveButtonGenerator>();
		saveButtonGenerator.Init(savePanel, stageEditor);

		loadButtonGenerator = gameObject.AddComponent<LoadButtonGenerator>();
		loadButtonGenerator.Init(loadPanel, stageEditor);

		infoPanelGenerator = gameObject.AddComponent<InfoPanelGenerator>();
		infoPanelGenerator.Init(infoPanel, stageEditor);

		stageListPanelGenerator = gameObject.AddComponent<StageListPanelGenerator>();
		stageListPanelGenerator.Init(stageListPanel, stageEditor);

		// Leaves the main panel as the only visible one once every panel has been found.
		Show_MainPanel();
	}
	
	GameObject FindAndInitPos(string path){
		GameObject gObj = GameObject.Find(path).gameObject;
		// Each panel is placed at its parent's origin.
		RectTransformUtil.SetLocalPosition(gObj, Vector3.zero);
		return gObj;
	}

	/// <summary>
	/// Deactivates every panel field, so each Show_ method that follows leaves at most its own
	/// panel active.
	/// </summary>
	void HidePanel(){
		// 各パネルを非アクティブにする
		mainPanel.SetActive(false);
	
		toolPanel.SetActive(false);
		partsPanel.SetActive(false);
		playPanel.SetActive(false);
		savePanel.SetActive(false);
		
		loadPanel.SetActive(false);
		infoPanel.SetActive(false);
		sharePanel.SetActive(false);
		stageListPanel.SetActive(false);
		dialogPanel.SetActive(false);
		putStagePanel.SetActive(false);
		resultPanel.SetActive(false);
	}

	public void Show_MainPanel(){
		HidePanel();
		mainPanel.SetActive(true);
	}
	public void Show_ToolPanel(){
		HidePanel();
		toolPanel.SetActive(true);
	}
	public void Show_PartsPanel(){
		HidePanel();
		partsPanel.SetActive(true);
	}
	public void Show_PlayPanel(){
		HidePanel();
		playPanel.SetActive(true);
	}
	public void Show_SavePanel(){
		HidePanel();
		// Names are refreshed every time the panel is shown, not only at initialization.
		saveButtonGenerator.SetStageName();
		savePanel.SetActive(true);
	}
	public void Show_LoadPanel(){
		HidePanel();
		
		// ボタンのテキストにステージ名を登録
		loadButtonGenerator.SetStageName();
		loadPanel.SetActive(true);
	}
	public void Show_InfoPanel(GameObject selected){
		HidePanel();
		// Unlike the other Show_ methods, this one does not activate a panel itself; it hands the
		// selected object to the info panel generator.
		infoPanelGenerator.Create(selected);
	}
	public void Show_SharePanel(){
		HidePanel();
		sharePanel.SetActive(true);
	}
	public void Show_StageListPanel(){
		HidePanel();
		stageListPanel.SetActive(true);
	}
	public void SetStageList(StageInfo[] stageInfoList){
		// Only passes the list on to the generator; showing the panel is left to
		// Show_StageListPanel.
		stageListPanelGenerator.SetStageList(stageInfoList);
	}
	public void Show_DialogPanel(string title, string msg, bool isButton){
		// Transform.Find also finds inactive children, so the texts can be set while the dialog is
		// still hidden.
		dialogPanel.transform.Find("TitleText").gameObject.GetComponent<Text>().text = title;
		dialogPanel.transform.Find("MsgText").gameObject.GetComponent<Text>().text = msg;
		
		GameObject okButton = dialogPanel.transform.Find("OKButton").gameObject;
		// When isButton is false, the OK button stays visible but cannot be pressed.
		okButton.GetComponent<Button>().interactable = isButton;
		
		HidePanel();
		dialogPanel.SetActive(true);
	}
	public void Show_PutStagePanel(){
		HidePanel();
		putStagePanel.SetActive(true);
	}
	
	public void Show_ResultPanel(string msg, bool isRetryButton){
		resultPanel.transform.Find("Text").gameObject.GetComponent<Text>().text = msg;
		
		GameObject retryButton = resultPanel.transform.Find("RetryButton").gameObject;
		retryButton.GetComponent<Button>().interactable = isRetryButton;

		HidePanel();
		resultPanel.SetActive(true);
	}
	
	public void SetModeText(string text){
		modeText.text = text;
	}
	
	public void SetInfoText(string text){
		infoText.text = text;
	}
}
