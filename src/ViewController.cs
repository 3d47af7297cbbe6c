/*
 * Builds the menu screens and in-game HUD parts as components on one shared root object and
 * switches between them by type. Awake creates each view, calls its Init with the root and, for
 * the views that send events, sets this object as Listener. viewList then drives SetEnable, which
 * hides every listed view before showing the one requested and, for the player type, the HUD for
 * the current mode. The remaining methods pass score, rank, stage result and heart values between
 * the keeper, ranking, selector and result views.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewController : MonoBehaviour
{

	private GameObject rootObj;

	private List<BaseView> viewList;


    Title         title;
    ModeSelector  modeSelector;
    StageSelector stageSelector;
    ResultForEndless     resultForEndless;
    ResultForStageMode     resultForStageMode;
    Ranking       ranking;
    Volume        volume;
    HelpView      helpView;
	InfoView     infoView;
    Scorekeeper   scorekeeper;
    HeartKeeper   heartKeeper;
    TimeKeeper    timeKeeper;
    SmallTopButton smallTopButton;
    StarParticleController particleController;
    TitleController titleController;
    
    
            
	void Awake()
	{
	    rootObj = new GameObject();
		rootObj.name = typeof(ViewController).FullName;

	    // The root is registered before any view is added to it, so the views built below all sit
	    // under the registered object.
	    ScreenSizeChecker.AddTarget(rootObj);

        title = rootObj.AddComponent<Title>();
        title.Init(rootObj);
        title.Listener = gameObject;

        modeSelector = rootObj.AddComponent<ModeSelector>();
        modeSelector.Init(rootObj);
		modeSelector.Listener = gameObject;

        stageSelector = rootObj.AddComponent<StageSelector>();
        stageSelector.Init(rootObj);
        stageSelector.Listener = gameObject;

        resultForEndless = rootObj.AddComponent<ResultForEndless>();
        resultForEndless.Init(rootObj);
        resultForEndless.Listener = gameObject;

        resultForStageMode = rootObj.AddComponent<ResultForStageMode>();
        resultForStageMode.Init(rootObj);
        resultForStageMode.Listener = gameObject;

        ranking = rootObj.AddComponent<Ranking>();
        ranking.Init(rootObj);
        ranking.Listener = gameObject;

        volume = rootObj.AddComponent<Volume>();
        volume.Init(rootObj);
        volume.Listener  = gameObject;

        helpView = rootObj.AddComponent<HelpView>();
        helpView.Init(rootObj);
        helpView.Listener = gameObject;

       infoView = rootObj.AddComponent<InfoView>();
        infoView.Init(rootObj);
        infoView.Listener = gameObject;
		


        scorekeeper = rootObj.AddComponent<Scorekeeper>();
        scorekeeper.Init(rootObj);

        heartKeeper = rootObj.AddComponent<HeartKeeper>();
        heartKeeper.Init(rootObj);

        timeKeeper = rootObj.AddComponent<TimeKeeper>();
        timeKeeper.Init(rootObj);

        smallTopButton = rootObj.AddComponent<SmallTopButton>();
        smallTopButton.Init(rootObj);
        smallTopButton.Listener = gameObject;


        // The particle and title controllers are never added to viewList, so SetEnable and Disable
        // leave them alone.
        particleController = rootObj.AddComponent<StarParticleController>();
        particleController.Stop();

        titleController = rootObj.AddComponent<TitleController>();



        
		// Only the views in this list can be matched by GetEnabled and SetEnable, or hidden by
		// Disable.
		viewList = new List<BaseView>();
		viewList.Add(title);
        viewList.Add(modeSelector);
        viewList.Add(stageSelector);
        viewList.Add(resultForEndless);
        viewList.Add(resultForStageMode);
        viewList.Add(ranking);
        viewList.Add(volume);
        viewList.Add(helpView);
		viewList.Add(infoView);

        viewList.Add(scorekeeper);
        viewList.Add(heartKeeper);
        viewList.Add(timeKeeper);
        viewList.Add(smallTopButton);
	}


    void Update()
    {

    }
    
    /// <summary>
    /// Player再生成時に前のスコアをセットするために使用
    /// </summary>
    public void SetScore(float score)
    {
        scorekeeper.Score = score;
    }

    /// <summary>
    /// リザルトにスコアを表示させる
    /// </summary>
    public void SetScoreToResult()
    {
        float score = scorekeeper.Score;
        // The rank is looked up from the current score only; writing the score into the ranking is
        // the separate WriteScoreToRanking call.
        int   rank  = ranking.GetRank(score);

        resultForEndless.SetScore(score, rank);
    }
    
	/// <summary>
	/// リザルトのランキングにスコアを反映させる
	/// </summary>
	public void WriteScoreToRanking()
	{
		ranking.WriteRanking(scorekeeper.Score);
	}

    /// <summary>
    /// StageModeのテキスト設定
    /// </summary>
    public void SetResultTextForStageMode(bool isClear)
    {
        // D2 pads the stage number to two digits, so stage 3 reads "STAGE 03".
        string text = "STAGE " + stageSelector.GetStageNum().ToString("D2");
        
        if(isClear)
        {
            text += "\nCLEAR";
            // On a clear, the next stage is unlocked and the timer is stopped. Both happen before
            // IsNewRecord below reads the time.
            stageSelector.EnableNextStage();
            timeKeeper.StopTimeCountup();
        }
        else 
        {
            text += "\nFAILED";
        }

        resultForStageMode.IsClear = isClear;
        resultForStageMode.IsNewRecord = timeKeeper.IsNewRecord(isClear, stageSelector.GetActNum(), stageSelector.GetStageNum());
        resultForStageMode.SetText(text);
    }



    /// <summary>
    /// Views are matched by simple type name, not by type identity. The first match decides, and a
    /// type with no listed view gives false.
    /// </summary>
    public bool GetEnabled(System.Type enableType)
    {
        foreach(BaseView view in viewList)
        {
            if(enableType.Name == view.GetType().Name)
            {
                return view.GetEnabled();
            }
        }

        return false;
    }

    public void SetEnable(System.Type enableType)
    {
        // Every listed view is hidden first, so only the matched view stays visible, plus any HUD
        // parts that SetGamePlayingView turns on.
        Disable();

        foreach(BaseView view in viewList)
        {
            if(enableType.Name == view.GetType().Name)
            {
                view.SetEnabled(true);   
            }

            // This call sits inside the loop, so it runs once for each listed view and turns on
            // the same HUD parts each time.
            SetGamePlayingView(enableType);
        }
    }
    
    
    /// <summary>
    /// PlayerController has no entry in viewList. SetEnable with it therefore shows no view of its
    /// own, and only the HUD parts chosen here appear.
    /// </summary>
    private void SetGamePlayingView(System.Type enableType)
    {
        // Playerに変更なら
        if(enableType.Name != typeof(PlayerController).Name)
        {
            return;
        }

        // Stage mode shows the timer, starts it and displays the earlier time for the current act
        // and stage. Endless mode shows score and hearts instead. Edit mode adds nothing.
        if(GetStageMode() == ModeSelector.Mode.STAGE_MODE)
        {
            timeKeeper.SetEnabled(true);
            timeKeeper.StartTimeCountup();
            timeKeeper.SetOldTimeText(stageSelector.GetActNum(), stageSelector.GetStageNum());
            smallTopButton.SetEnabled(true);
        }
        else if(GetStageMode() == ModeSelector.Mode.ENDLESS_MODE)
        {
            scorekeeper.SetEnabled(true);
            heartKeeper.SetEnabled(true);
            smallTopButton.SetEnabled(true);
        }
        else if(GetStageMode() == ModeSelector.Mode.EDIT_MODE)
        {
        }
    }
    
    
    
    public void SetTitleCamera()
    {
        titleController.SetTitleCamera();
    }
    
    public void SetActiveTitileCharacter(bool active)
    {
        titleController.SetActiveTitileCharacter(active);
    }
    

    /// <summary>
    /// 全て無効にする
    /// </summary>
	public void Disable()
	{
        foreach(BaseView view in viewList)
        {
            view.SetEnabled(false);
		}
    }
    
    public void IncrementHeart()
    {
        // This only raises the count held by HeartKeeper; WriteHeartCount is a separate call.
        heartKeeper.HeartCount++;
    }
    
    public void WriteHeartCount()
    {
        heartKeeper.WriteHeartCount();
    }
    
    public ModeSelector.Mode GetStageMode()
    {
        return modeSelector.GetStageMode();
    }
    
    public bool IsStageClear()
    {
        // This returns the value last set by SetResultTextForStageMode.
        return resultForStageMode.IsClear;
    }


}
