/*
 * Shows the endless-mode result: rank and distance text over a background, with retry and return
 * buttons. SetScore stores the rank and fills the text in the system language. SetEnabled(true)
 * then delays the display by two seconds through Invoke, and ShowResult plays the jingle and star
 * particles only for a positive rank. Retry and return presses send their message, play the button
 * sound and stop the particles.
 */
using UnityEngine;


public class ResultForEndless : BaseView {

	private ScaleTexture bgTexture;
	private ScaleText rankText;
	private ScaleText scoreText;
	/// <summary>
	/// Kept from SetScore for ShowResult, which runs later; a value of 0 or less gives no jingle or
	/// particles.
	/// </summary>
	private int rank;
	
	private TextureButton retryBtn;
	private TextureButton returnTopBtn;

	
	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 
		
		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(20f, 20f, 600f, 250f);
		bgTexture = ScaleTexture.Create( bgTex, rect, ViewObj );
		
		// Both texts are centred at horizontal 0.5, with the rank line above the score line.
		rankText = ScaleText.Create(new Vector3(0.5f, 0.9f, 0f), 64, Color.black, ViewObj);
		scoreText = ScaleText.Create(new Vector3(0.5f, 0.8f, 0f), 64, Color.black, ViewObj);
		rankText.Text.anchor  = TextAnchor.MiddleCenter;
		scoreText.Text.anchor = TextAnchor.MiddleCenter;

		rect = TextureButtonUtil.Get_X_AxisCenterRect(350, new Vector2(400f,  120f));
		retryBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/retry",  rect, gameObject, ViewObj );
		
		rect = TextureButtonUtil.Get_X_AxisCenterRect(200, new Vector2(400f,  120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top",  rect, gameObject, ViewObj );
	}



	private void OnScreenSizeChanged() {
		Logger.Log();

		bgTexture.Resize();

		rankText.Resize();
		scoreText.Resize();
		retryBtn.Resize();
		returnTopBtn.Resize();
	}

	private void OnButtonDown() { 
	}

	private void OnButtonUp( TextureButton sender ) { 
		if( sender == retryBtn ) {
			Listener.SendMessage("RetryGame");
		}
		else if( sender == returnTopBtn ) {
			Listener.SendMessage("ReturnToTitle");
		}

		// Shared tail for the two handled buttons; any other sender skips the sound and the
		// particle stop.
		if( sender == retryBtn || sender == returnTopBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			StarParticleController.Instance.Stop();
		}
	}


	/// <summary>
	/// Call this before SetEnabled(true), because ShowResult reads rank two seconds later.
	/// </summary>
	public void SetScore( float score, int rank ) {
		this.rank = rank;
		SetScoreText(score, rank);
	}


	public override void SetEnabled(bool enabled) {
		if( enabled ) {
			// Showing is deferred by two seconds, while hiding happens at once.
			Invoke("ShowResult", 2.0f );
		} else {
			base.SetEnabled(false);
		}
	}
	

	private void ShowResult() {
		base.SetEnabled(true);
		
		// Rank 0 and negative ranks both skip the celebration; negative ranks are the ones
		// labelled out of rank in the text.
		if( 0 < rank ) {
			SoundPlayer.Instance.PlayJingleSE();
			StarParticleController.Instance.Play();
		}
	}

	void SetScoreText( float score, int rank ) {
		if( Application.systemLanguage == SystemLanguage.Japanese ) {
			SetScoreText_JPN( score, rank );
		}
		else {
			SetScoreText_ENG( score, rank );
		}
	}

	void SetScoreText_JPN( float score, int rank ) {
		// Both language branches format the score the same way; for example, 123.456 becomes
		// "123.46 m".
		if( rank < 0 ) {
			rankText.Text.text = "圏外";
		}
		else {
			rankText.Text.text = rank.ToString() + "位";
		}
		scoreText.Text.text    = score.ToString("F2") + " m";
	}

	void SetScoreText_ENG( float score, int rank ) {
		if( rank < 0 ) {
			rankText.Text.text = "Out of rank";
		}
		else {
			rankText.Text.text = rank.ToString();
		}
		scoreText.Text.text = score.ToString("F2") + " m";
	}
}
