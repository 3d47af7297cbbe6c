/*
 * Runs the game's flow between the title screens and play: Start finds the player and the stage
 * editor, adds the view, the stage generators and the goal animation, and opens the title.
 * PlayerController reaches ApplyDamage, GetSweet and Goal by SendMessage, so these private methods
 * are called by name. Screen changes mostly go through SetEnable, which can reset the player's
 * position before handing the view type to ViewController, and through SetTitleCamera, which first
 * switches all player modes off.
 */
using UnityEngine;
using System.Collections;

public class Referee : MonoBehaviour
{
    PlayerController player;
    ViewController viewController;
    EndlessStageGenerator endlessStageGenerator;
    StageGenerator stageGenerator;
    GoalAnime goalAnime;
    StageEditor stageEditor;


    void Start ()
    {
        Logger.Log("");

        // Both lookups use root paths, so Player and StageEditor must be top-level scene objects;
        // the editor then stays deactivated until ShowEditor.
        player = GameObject.Find("/Player").GetComponent<PlayerController>();
        player.SetReferee(this.gameObject);

        viewController = this.gameObject.AddComponent<ViewController>();
        endlessStageGenerator = this.gameObject.AddComponent<EndlessStageGenerator>();
        stageGenerator = this.gameObject.AddComponent<StageGenerator>();
        goalAnime = this.gameObject.AddComponent<GoalAnime>();

        stageEditor = GameObject.Find("/StageEditor").GetComponent<StageEditor>();
        stageEditor.gameObject.SetActive(false);

        SetTitleCamera();
        SetEnable(typeof(Title), true);
        SoundPlayer.Instance.PlayBGM();
        // Invoke calls the method by name after two seconds of scaled game time.
        Invoke("PlayGirlJumpVoice", 2f);
    }

    void Update ()
    {
        // The score shown is the player's current height, read from the Rigidbody every frame.
        float playerY = player.gameObject.rigidbody.position.y;
        viewController.SetScore(playerY);
    }

    void SelectMode()
    {
        SetTitleCamera();
        SetEnable(typeof(ModeSelector), true);
    }

    void ShowVolume()
    {
        SetTitleCamera();
        SetEnable(typeof(Volume), true);
    }

    void ShowHelp()
    {
        SetTitleCamera();
        SetEnable(typeof(HelpView), true);
    }

    void ShowInfo()
    {
        SetTitleCamera();
        SetEnable(typeof(InfoView), true);
    }

    void SelectStage()
    {
        stageGenerator.DestroyObject();

        SetTitleCamera();
        SetEnable(typeof(StageSelector), true);
    }

    void StartEndlessGame()
    {
        endlessStageGenerator.GenerateObject();
        player.SetMoveMode();
        SetEnable(typeof(PlayerController), true);
    }

    void ShowRanking()
    {
        SetTitleCamera();
        SetEnable(typeof(Ranking), true);
    }

    void ShowEditor()
    {
        stageEditor.gameObject.SetActive(true);
        stageEditor.StartStageEdit();

        viewController.SetActiveTitileCharacter(false);

        SetEnable(typeof(StageEditor), true);
    }

    void ReturnToTitle()
    {
        endlessStageGenerator.DestroyObject();
        stageGenerator.DestroyObject();

        SetTitleCamera();
        SetEnable(typeof(Title),true);
    }

    void StartStageGame(string path)
    {
        stageGenerator.GenerateObject(path);
        player.SetMoveMode();
        SetEnable(typeof(PlayerController), true);
    }

    void ApplyDamage()
    {
        // The mode decides the outcome: endless mode records the score, ranking and hearts, stage
        // mode shows a failed result, edit mode shows the editor's result panel, and any other
        // mode does nothing. SetEnable gets false, so the player is not reset and keeps falling.
        if (viewController.GetStageMode() == ModeSelector.Mode.ENDLESS_MODE)
        {
            StartCoroutine("PlayDamageAndFallingSE");
            viewController.SetScoreToResult();
            viewController.WriteScoreToRanking();
            viewController.WriteHeartCount();
            player.SetFallingDown();

            SetEnable(typeof(ResultForEndless), false);
        }
        else if (viewController.GetStageMode() == ModeSelector.Mode.STAGE_MODE)
        {
            StartCoroutine("PlayDamageAndFallingSE");
            viewController.SetResultTextForStageMode(false);
            player.SetFallingDown();

            SetEnable(typeof(ResultForStageMode), false);
        }
        else if (viewController.GetStageMode() == ModeSelector.Mode.EDIT_MODE)
        {
            StartCoroutine("PlayDamageAndFallingSE");
            stageEditor.Show_ResultPanel(string.Empty, true);
            player.SetFallingDown();
        }
    }

    void GetSweet()
    {
        viewController.IncrementHeart();
    }

    void Goal()
    {
        // Reaching the goal in endless mode, or in any mode other than these two, does nothing.
        if (viewController.GetStageMode() == ModeSelector.Mode.STAGE_MODE)
        {
            viewController.SetResultTextForStageMode(true);
            SetGoalAnime();

            SetEnable(typeof(ResultForStageMode), false);
        }
        else if (viewController.GetStageMode() == ModeSelector.Mode.EDIT_MODE)
        {
            SetGoalAnime();
            stageEditor.Show_ResultPanel("STAGE CLEAR", false);

            SoundPlayer.Instance.PlayJingleAndStageClearVoice();
            StarParticleController.Instance.Play();
        }
    }

    /// <summary>
    /// Runs as a coroutine; the wait uses scaled time, so a slowed time scale lengthens it.
    /// </summary>
    IEnumerator RetryGame()
    {
        player.SetSmile();
        viewController.Disable();

        yield return new WaitForSeconds(2.2f);

        SoundPlayer.Instance.PlayBGM();
        player.SetMoveMode();
        SetEnable(typeof(PlayerController), true);
    }

    void EndStageEdit()
    {
        stageEditor.gameObject.SetActive(false);

        viewController.SetActiveTitileCharacter(true);

        ReturnToTitle();
    }

    void StartEditGame()
    {
        player.SetMoveMode();
        SetEnable(typeof(PlayerController), true);
    }

    void EndEditGame()
    {
        player.SetAllOff();
        SetEnable(typeof(StageEditor), true);
    }

    void SetEnable(System.Type enableType, bool isInitPos)
    {
        // Passing true calls InitPos, which clears contacts and joints and puts the player back at
        // its start point.
        if (isInitPos)
        {
            player.InitPos();
        }
        
        viewController.SetEnable(enableType);
    }

    void PlayGirlJumpVoice()
    {
        SoundManager.Instance.PlaySE("gir_jJump");
    }

    void SetTitleCamera()
    {
        player.SetAllOff();
        viewController.SetTitleCamera();
    }

    void SetGoalAnime()
    {
        // Find runs before GetCenterX, and the center read afterwards is the x that SetGoalMode
        // passes on to the lerp camera.
        goalAnime.Find();

        float centerX = goalAnime.GetCenterX();
        player.SetGoalMode(centerX);
        goalAnime.Set(true);
    }

    /// <summary>
    /// The hit and scream sounds play together, then the falling sound plays half a second later in
    /// scaled time.
    /// </summary>
    IEnumerator PlayDamageAndFallingSE()
    {
        SoundManager.Instance.PlaySE("hit02");
        SoundManager.Instance.PlaySE("kya");

        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.PlaySE("falling02");
    }

    void PlayDamage()
    {
        SoundManager.Instance.PlaySE("hit02");
        SoundManager.Instance.PlaySE("kya");
    }
}
