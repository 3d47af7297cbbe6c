/*
 * Routes stage editor saving, loading and sharing to helper components created in Init, which must
 * run first. Every save turns the current stage into compressed Base64 text. Every load
 * decompresses such text, destroys the existing stage objects, then rebuilds the stage from the
 * text. One captured text is kept in memory, so the same stage can be loaded with components
 * enabled and later reloaded without them.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageEditorSaveLoad : MonoBehaviour{
	public const int EDIT_STAGE_MAX = 8;

	SaveEditStage saveEditStage;
	LoadEditStage loadEditStage;
	EditStageNameIO editStageNameIO;
	EditStageDataIO editStageDataIO;
	ShareStage shareStage;

	string temporary;
	
	public void Init(StageEditor stageEditor){
		saveEditStage = gameObject.AddComponent<SaveEditStage>();
		
		loadEditStage = gameObject.AddComponent<LoadEditStage>();
		loadEditStage.Init();

		editStageNameIO = gameObject.AddComponent<EditStageNameIO>();
		editStageNameIO.ReadName();

		editStageDataIO = gameObject.AddComponent<EditStageDataIO>();
		editStageDataIO.ReadData();

		shareStage = gameObject.AddComponent<ShareStage>();
		shareStage.Init(stageEditor);
	}

	public void Save(int index, string name){
		// テキスト化
		string compressedText = saveEditStage.GetCompressedBase64Text();
		
		// 保存
		editStageNameIO.WriteName(index, name);
		// Name and data are written under the same slot index, so a slot's name and content stay
		// paired.
		editStageDataIO.WriteData(index, compressedText);
	}

	// ステージデータを一時的な領域にテキスト化してロード
	public void SaveToTemporaryAndLoad(){
		temporary = saveEditStage.GetCompressedBase64Text();
		// The captured text is loaded with components enabled; LoadFromTemporary later reloads the
		// same text with them disabled.
		LoadStage(temporary, true);
	}

	// 編集ステージをロード
	public void Load(int index){
		// テキスト読み込み
		string compressedText = editStageDataIO.GetStageData(index);

		LoadStage(compressedText, false);
	}
	
	// 一時的な領域のステージデータからロード
	public void LoadFromTemporary(){
		LoadStage(temporary, false);
	}

	// 外部(WebGL関連)からの読み込み
	public void LoadFromCompressedText(string compressedText){
		LoadStage(compressedText, false);
	}

	/// <summary>
	/// The existing stage objects are destroyed before loading, so the rebuilt stage does not mix
	/// with the old one.
	/// </summary>
	void LoadStage(string compressedText, bool isComponentEnable){
		// 圧縮文字列から展開
		string text = CompressText.GetTextFromCompressedBase64String(compressedText);

		// ステージ削除
		loadEditStage.DestroyStageObject();
		
		// ロード
		loadEditStage.Load(text, isComponentEnable);
	}

	public void DestroyStageObject(){
		loadEditStage.DestroyStageObject();
	}

	public string GetStageName(int index){
		return editStageNameIO.GetStageName(index);
	}

	public void PutStage(){
		// GameObject.Find only returns active objects, so this works only while the put-stage
		// panel is shown.
		GameObject panel = GameObject.Find("/StageEditor/Canvas/PutStagePanel").gameObject;
		string ownerName = panel.transform.Find("OwnerNameInputField").GetComponent<InputField>().text;
		string stageName = panel.transform.Find("StageNameInputField").GetComponent<InputField>().text;
		
		// テキスト化
		string text = saveEditStage.GetCompressedBase64Text();

		// ステージ投稿
		shareStage.PutStage(ownerName, stageName, text);
	}

	public void GetStageList(bool isOrderByDate, bool isOrderBySize, bool isStageName, bool isOwnerName, string inputText){
		shareStage.GetStageList(isOrderByDate, isOrderBySize, isStageName, isOwnerName, inputText);
	}

	public void GetStageData(string stageDataKey){
		shareStage.GetStageData(stageDataKey);
	}
}
