/*
 * Builds the mode-selection panel: a translucent background and five buttons stacked vertically,
 * each centred horizontally, all parented under one view object. Each button is created with this
 * component's gameObject, and presses are handled in OnButtonUp. OnButtonUp plays the button
 * sound, records the chosen mode where one applies, and forwards a named message to Listener. Init
 * must run before any button or resize event, because OnButtonUp and OnScreenSizeChanged use the
 * fields it fills.
 */
using UnityEngine;

public class ModeSelector : BaseView {

	private ScaleTexture bgTexture;
	private TextureButton stageBtn;
	private TextureButton endlessBtn;
	private TextureButton rankingBtn;
	private TextureButton editBtn;
	private TextureButton returnTopBtn;

	public enum Mode {
		STAGE_MODE,
		ENDLESS_MODE,
		EDIT_MODE,
	}
	/// <summary>
	/// Holds the mode from the last stage, endless or edit press. Ranking and return presses leave
	/// it unchanged, and before any press it holds STAGE_MODE, the enum's default value.
	/// </summary>
	private Mode stageMode;

	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 
		
		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(50f, 150f, 540f, 780f);
		bgTexture = ScaleTexture.Create( bgTex, rect, ViewObj );
		
		// Only the Y passed in differs between buttons; every button is 400x120, so the five form
		// one column at Y 670, 510, 380, 230 and 50.
		rect = TextureButtonUtil.Get_X_AxisCenterRect(670f, new Vector2(400f,  120f));
		stageBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/stage",   rect, gameObject, ViewObj);
		
		rect = TextureButtonUtil.Get_X_AxisCenterRect(510f, new Vector2(400f,  120f));
		endlessBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/endless", rect, gameObject, ViewObj );

		rect = TextureButtonUtil.Get_X_AxisCenterRect(380f, new Vector2(400f,  120f));
		rankingBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/ranking", rect, gameObject, ViewObj );

		rect = TextureButtonUtil.Get_X_AxisCenterRect(230f, new Vector2(400f,  120f));
		editBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/edit",  rect, gameObject, ViewObj );
		
		rect = TextureButtonUtil.Get_X_AxisCenterRect(50, new Vector2(400f,  120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top",  rect, gameObject, ViewObj );
	}
	
	
	/// <summary>
	/// Matches sender by reference against each stored button. A sender that matches none of them
	/// does nothing, not even play the sound.
	/// </summary>
	private void OnButtonUp( TextureButton sender ) {
		if( sender == stageBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			stageMode = Mode.STAGE_MODE;
			Listener.SendMessage("SelectStage");
		}
		else if( sender == endlessBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			stageMode = Mode.ENDLESS_MODE;
			Listener.SendMessage("StartEndlessGame");
		}
		else if( sender == rankingBtn ) { 
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ShowRanking");
		}
		else if( sender == editBtn ) { 
			SoundPlayer.Instance.PlayButtonSE();
			stageMode = Mode.EDIT_MODE;
			Listener.SendMessage( "ShowEditor" );
		}
		else if( sender == returnTopBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ReturnToTitle");
		}
	}

	private void OnScreenSizeChanged() {
		Logger.Log();

		bgTexture.Resize();
		stageBtn.Resize();
		endlessBtn.Resize();
		rankingBtn.Resize();
		editBtn.Resize();
		returnTopBtn.Resize();
	}

	/// <summary>
	/// Returns the mode recorded by the last stage, endless or edit press.
	/// </summary>
	public Mode GetStageMode() {
		return this.stageMode;
	}
}
