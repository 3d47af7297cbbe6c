/*
 * Shows the stage-mode result: a message line set by SetText, a background, and retry,
 * stage-select and return buttons. Callers set IsClear, IsNewRecord and the text, then
 * SetEnabled(true) shows the view two seconds later through ShowResult. On a clear, ShowResult
 * plays the clear jingle and voice, starts the star particles and hides the retry button. A new
 * record adds a second voice 2.9 seconds after that. Each button press sends its message, plays
 * the button sound and stops the particles.
 */
using UnityEngine;


public class ResultForStageMode : BaseView {
	
	private ScaleTexture bgTexture;
	private ScaleText clearText;

	private TextureButton retryBtn;
	private TextureButton stageBtn;
	private TextureButton returnTopBtn;


	/// <summary>
	/// Read in ShowResult, so it must be set before the two-second delay ends.
	/// </summary>
	private bool isClear;
	public bool IsClear {
		get { return isClear;  }
		set {  isClear = value; }
	}
	private bool isNewRecord;
	public bool IsNewRecord {
		get { return isNewRecord;  }
		set {  isNewRecord = value; }
	}


	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 
		
		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(20f, 20f, 600f, 250f);
		bgTexture = ScaleTexture.Create( bgTex, rect, ViewObj );
		
		clearText = ScaleText.Create(new Vector3(0.5f, 0.95f, 0f), 64, Color.black, ViewObj);
		clearText.Text.anchor = TextAnchor.UpperCenter;
		
		rect = TextureButtonUtil.Get_X_AxisCenterRect(310, new Vector2(400f,  120f));
		retryBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/retry",  rect, gameObject, ViewObj );
		
		rect = TextureButtonUtil.Get_X_AxisCenterRect(170, new Vector2(400f,  120f));
		stageBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/stage",  rect, gameObject, ViewObj );

		rect = TextureButtonUtil.Get_X_AxisCenterRect(30, new Vector2(400f,  120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top",  rect, gameObject, ViewObj );
	}



	private void OnScreenSizeChanged() {
		Logger.Log();

		bgTexture.Resize();

		clearText.Resize();
		retryBtn.Resize();
		stageBtn.Resize();
		returnTopBtn.Resize();
	}

	private void OnButtonDown() { 
	}

	private void OnButtonUp( TextureButton sender ) { 
		if( sender == retryBtn ) {
			Listener.SendMessage("RetryGame");
		}
		else if( sender == stageBtn ) { 
			Listener.SendMessage("SelectStage");
		}
		else if( sender == returnTopBtn ) {
			Listener.SendMessage("ReturnToTitle");
		}

		// A press from any other sender skips the sound and the particle stop.
		if( sender == retryBtn || sender == stageBtn || sender == returnTopBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			StarParticleController.Instance.Stop();
		}
	}


	public void SetText( string text ) {
		clearText.Text.text = text;
	}


	/// <summary>
	/// Showing waits two seconds through Invoke, while hiding is immediate.
	/// </summary>
	public override void SetEnabled(bool enabled) {
		if( enabled ) {
			Invoke("ShowResult", 2.0f );
		} else {
			base.SetEnabled(false);
		}
	}

	private void ShowResult()
	{
		base.SetEnabled(true);
		
		if( isClear ) {
			SoundPlayer.Instance.PlayJingleAndStageClearVoice();
			// Checked only inside the clear branch, so a new record without a clear plays no
			// voice.
			if( isNewRecord ) { Invoke("PlayNewRecordVoice", 2.9f); }
			StarParticleController.Instance.Play();
			// A clear leaves only stage select and return. The failure branch re-activates retry,
			// because an earlier clear may have left it hidden.
			retryBtn.gameObject.SetActive(false);
		} else {
			retryBtn.gameObject.SetActive(true);
		}
	}

	private void PlayNewRecordVoice() {
		SoundPlayer.Instance.PlayNewRecordVoice();
	}
}
