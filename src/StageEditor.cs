using UnityEngine;

/// <summary>
/// Owns the mode, panel and save/load components on this GameObject and forwards UI calls to them.
/// </summary>
public class StageEditor : MonoBehaviour
{
    // 機能を持ったオブジェクトの参照
    private StageEditorMode stageEditorMode;
    private StageEditorPanels stageEditorPanels;
    private StageEditorSaveLoad stageEditorSaveLoad;
    
    
    //---------------------------
    // Unity
    //---------------------------
    
    /// <summary>
    /// 開始
    /// </summary>
    private void Start()
    {
        // The editor root is kept at x = 0.
        PositionUtil.SetPositionX(gameObject.transform, 0f);
        
        // 各機能を持ったオブジェクトの作成と、初期化
        stageEditorMode = gameObject.AddComponent<StageEditorMode>();
        stageEditorMode.Init( this );
        // Mode must be initialized before the panels, because InitPanels takes its ObjectPutter,
        // which exists only after Init.
        stageEditorPanels = gameObject.AddComponent<StageEditorPanels>();
        stageEditorPanels.InitPanels( this, stageEditorMode.GetObjectPutter() );
        // Save/load is set up last. StageEditorSaveLoad.Init receives this editor.
        stageEditorSaveLoad = gameObject.AddComponent<StageEditorSaveLoad>();
        stageEditorSaveLoad.Init( this );
        
        // 透明キューブ
        TransparentCube.InitTransparentCube();
    }
    
    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
    }
    
    
    
    
    
    
    
    
    //---------------------------
    // パネル表示
    //---------------------------
    
    /// <summary>
    /// Show the MainPanel.
    /// </summary>
    public void Show_MainPanel()
    {
        // Unlike the other Show_ methods, this leaves the current mode enabled, which is what
        // ChangeMode_* relies on after enabling a tool.
        stageEditorPanels.Show_MainPanel();
    }
    
    /// <summary>
    /// Show the ToolPanel.
    /// </summary>
    public void Show_ToolPanel()
    {
        // Each panel other than the main one first disables every editing tool, so no tool stays
        // active behind the panel.
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_ToolPanel();
    }
    
    /// <summary>
    /// Show the PartsPanel.
    /// </summary>
    public void Show_PartsPanel()
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_PartsPanel();
    }
    
    /// <summary>
    /// Show the SavePanel.
    /// </summary>
    public void Show_SavePanel()
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_SavePanel();
    }
    
    /// <summary>
    /// Show the LoadPanel.
    /// </summary>
    public void Show_LoadPanel()
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_LoadPanel();
    }
    
    /// <summary>
    /// Show the InfoPanel.
    /// </summary>
    public void Show_InfoPanel(GameObject selected)
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_InfoPanel( selected );
    }
    
    /// <summary>
    /// Show the SharePanel.
    /// </summary>
    public void Show_SharePanel()
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_SharePanel();
    }
    
    /// <summary>
    /// Show the StageListPanel.
    /// </summary>
    public void Show_StageListPanel()
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_StageListPanel();
    }
    
    /// <summary>
    /// Show the DialogPanel.
    /// </summary>
    public void Show_DialogPanel(string title, string msg, bool isButton)
    {
        // Network dialogs also disable modes. After a download, ChangeMode_MoveCamera restores
        // one.
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_DialogPanel( title, msg, isButton );
    }
    
    /// <summary>
    /// Show the PutStagePanel.
    /// </summary>
    public void Show_PutStagePanel()
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_PutStagePanel();
    }
    
    
    /// <summary>
    /// Show the ResultPanel.
    /// </summary>
    public void Show_ResultPanel(string msg, bool isRetryButton)
    {
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_ResultPanel( msg, isRetryButton );
    }
    
    
    
    
    
    
    
    
    
    //---------------------------
    // ステージ編集 モード
    //---------------------------
    
    /// <summary>
    /// 移動モード へ変更する
    /// </summary>
    public void ChangeMode_MoveCamera()
    {
        // The label is set before switching, and Show_MainPanel is called last so the chosen tool
        // stays enabled.
        stageEditorPanels.SetModeText( "Move camera mode" );
        stageEditorMode.ChangeMode_MoveCamera();
        Show_MainPanel();
    }
    
    /// <summary>
    /// 選択モード へ変更する
    /// </summary>
    public void ChangeMode_Select()
    {
        stageEditorPanels.SetModeText( "Select mode" );
        stageEditorMode.ChangeMode_Select();
        Show_MainPanel();
    }
    
    /// <summary>
    /// 情報モード へ変更する
    /// </summary>
    public void ChangeMode_Information()
    {
        stageEditorPanels.SetModeText( "Information mode" );
        // Clears text left from the previously inspected object.
        stageEditorPanels.SetInfoText( string.Empty );
        stageEditorMode.ChangeMode_Information();
        Show_MainPanel();
    }
    
    /// <summary>
    /// 移動モード へ変更する
    /// </summary>
    public void ChangeMode_Move()
    {
        stageEditorPanels.SetModeText( "Move mode" );
        stageEditorMode.ChangeMode_Move();
        Show_MainPanel();
    }
    
    /// <summary>
    /// 複製モード へ変更する
    /// </summary>
    public void ChangeMode_Duplicate()
    {
        stageEditorPanels.SetModeText( "Duplicate mode" );
        stageEditorMode.ChangeMode_Duplicate();
        Show_MainPanel();
    }
    
    /// <summary>
    /// 設置モード へ変更する
    /// </summary>
    public void ChangeMode_Put()
    {
        stageEditorPanels.SetModeText( "Put mode" );
        stageEditorMode.ChangeMode_Put();
        Show_MainPanel();
    }
    
    /// <summary>
    /// 削除モード へ変更する
    /// </summary>
    public void ChangeMode_Delete()
    {
        stageEditorPanels.SetModeText( "Delete mode" );
        // Delete mode also starts with an empty info text.
        stageEditorPanels.SetInfoText( string.Empty );
        stageEditorMode.ChangeMode_Delete();
        Show_MainPanel();
    }
    
    
    /// <summary>
    /// ズームインモード へ変更する
    /// </summary>
    public void ChangeMode_ZoomIn()
    {
        stageEditorPanels.SetModeText( "Zoom in mode" );
        stageEditorMode.ChangeMode_ZoomIn();
        Show_MainPanel();
    }
    
    /// <summary>
    /// ズームアウトモード へ変更する
    /// </summary>
    public void ChangeMode_ZoomOut()
    {
        stageEditorPanels.SetModeText( "Zoom out mode" );
        stageEditorMode.ChangeMode_ZoomOut();
        Show_MainPanel();
    }
    
    
    
    
    
    
    
    
    
    //---------------------------
    // ステージ編集 動作
    //---------------------------
    
    /// <summary>
    /// Start the StageEdit.
    /// </summary>
    public void StartStageEdit()
    {
        // Editing starts from the fixed camera position set in InitCameraPosition.
        InitCameraPosition();
    }
    
    /// <summary>
    /// Stop the StageEdit.
    /// </summary>
    public void EndStageEdit()
    {
        // Tools are disabled before the parts are destroyed. Referee is told last and must exist
        // at "/Referee".
        stageEditorMode.DisableMode();
        stageEditorSaveLoad.DestroyStageObject(); // オブジェクトを削除
        GameObject.Find("/Referee").SendMessage("EndStageEdit");
    }
    
    /// <summary>
    /// Start the EditGame.
    /// </summary>
    public void StartEditGame()
    {
        // Tools are disabled before play starts.
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_PlayPanel();
        // The current stage is saved to temporary storage before play, so EndEditGame can restore
        // it with LoadFromTemporary.
        stageEditorSaveLoad.SaveToTemporaryAndLoad();
        
        // Followカメラを有効にする
        GameObject stageRoot = GameObject.Find("/StageEditor/StageRoot");
        // EndEditGame finds this instance by the path
        // "/StageEditor/StageRoot/SwitchFollowCameraOn", so it must keep that name under
        // StageRoot.
        GameObject instance = StageEditorUtil.CreateInstance("Other/SwitchFollowCameraOn", stageRoot);
        
        // Refereeに スタート を伝える
        GameObject.Find("/Referee").SendMessage("StartEditGame");
    }
    
    /// <summary>
    /// Stop the EditGame.
    /// </summary>
    public void EndEditGame()
    {
        // スイッチを削除
        GameObject switchObject = GameObject.Find( "/StageEditor/StageRoot/SwitchFollowCameraOn" );
        Destroy( switchObject );
        
        
        // 一時保存リストからロードして、准、復元する
        stageEditorSaveLoad.LoadFromTemporary();
        // The camera is reset only after the temporary stage is reloaded.
        InitCameraPosition();
        
        // 星パーティクル 終了
        SingletonMonoBehaviour<StarParticleController>.Instance.Stop();
        
        
        // 表示を戻す
        Show_MainPanel();
        
        // Refereeに 終了 を伝える
        GameObject.Find("/Referee").SendMessage("EndEditGame");
        
    }
    
    private void InitCameraPosition()
    {
        GameObject camera = GameObject.Find("/Main Camera");
        // Camera goes to x = 0, y = 2. z is left unchanged.
        PositionUtil.SetPositionX(camera.transform, 0f);
        PositionUtil.SetPositionY(camera.transform, 2f);
    }
    
    /// <summary>
    /// Retry Edit Game.
    /// </summary>
    public void RetryGame()
    {
        // Unlike EndEditGame, retry does not reload the stage from temporary storage. Referee
        // handles the restart.
        stageEditorMode.DisableMode();
        stageEditorPanels.Show_PlayPanel();
        
        // 星パーティクル 終了
        SingletonMonoBehaviour<StarParticleController>.Instance.Stop();
        
        // Restart
        GameObject.Find("/Referee").GetComponent<Referee>().SendMessage("RetryGame");
    }
    
    
    
    
    
    
    
    //---------------------------
    // Save、Load
    //---------------------------
    
    /// <summary>
    /// 保存する
    /// </summary>
    /// <param name="index">保存先</param>
    /// <param name="name">ステージ名</param>
    public void Save(int index, string name)
    {
        // Forwards to StageEditorSaveLoad, which decides how index selects a save slot.
        stageEditorSaveLoad.Save(index, name);
    }
    
    /// <summary>
    /// 読込する
    /// </summary>
    /// <param name="index">読込先</param>
    public void Load(int index)
    {
        stageEditorSaveLoad.Load(index);
    }
    
    /// <summary>
    /// Rreturns the StageName.
    /// </summary>
    public string GetStageName(int index)
    {
        return stageEditorSaveLoad.GetStageName(index);
    }
    
    
    
    
    /// <summary>
    /// Put the Stage.
    /// </summary>
    public void PutStage()
    {
        // The network calls go through StageEditorSaveLoad, and their responses come back through
        // the dialog and list methods here.
        stageEditorSaveLoad.PutStage();
    }
    
    /// <summary>
    /// Get the StageList.
    /// </summary>
    public void GetStageList(bool isOrderByDate, bool isOrderBySize, bool isStageName, bool isOwnerName, string inputText)
    {
        stageEditorSaveLoad.GetStageList(isOrderByDate, isOrderBySize, isStageName, isOwnerName, inputText);
    }
    
    /// <summary>
    /// Set the StageList.
    /// </summary>
    public void SetStageList(StageInfo[] stageInfoList)
    {
        stageEditorPanels.SetStageList( stageInfoList );
    }
    
    /// <summary>
    /// Get the StageData.
    /// </summary>
    public void GetStageData(string stageDataKey)
    {
        stageEditorSaveLoad.GetStageData(stageDataKey);
    }
    
    /// <summary>
    /// Load the StageData.
    /// </summary>
    public void LoadFromCompressedText(string compressedText)
    {
        // Also called by ShareStage after a stage is downloaded.
        stageEditorSaveLoad.LoadFromCompressedText(compressedText);
    }
    
    
    
    
    //---------------------------
    // setter
    //---------------------------
    
    /// <summary>
    /// Set the InfoText.
    /// </summary>
    public void SetInfoText(string text)
    {
        stageEditorPanels.SetInfoText(text);
    }
    
}
