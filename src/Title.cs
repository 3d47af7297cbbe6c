/*
 * Builds the title screen: a background panel with the title image, a start button, and a row of
 * four 64-pixel icon buttons. OnButtonUp plays the button sound for every press. It then either
 * sends Listener a message naming the next screen or, for the share icon, calls ShareMessage
 * directly. OnScreenSizeChanged resizes every element Init creates, so a new element must be added
 * to both methods.
 */
using UnityEngine;

public class Title : BaseView {
	
	private ScaleTexture bgTexture;
	private ScaleTexture titleTexture;

	private TextureButton startBtn;
	private TextureButton soundBtn;
	private TextureButton helpBtn;
	private TextureButton infoBtn;
	private TextureButton tweetBtn;

	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 
		
		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(100f, 120f, 440f, 320f);
		bgTexture = ScaleTexture.Create( bgTex, rect, ViewObj );
		
		// The title image shares the panel's origin but is 40 narrower and 20 shorter.
		rect = new Rect(100f, 120f, 400, 300);
		titleTexture = ScaleTexture.Create( "GUI_Texture/Title", rect, ViewObj );
		
		rect = TextureButtonUtil.Get_X_AxisCenterRect(50f, new Vector2(400f,  120f));
		startBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/start", rect, gameObject, ViewObj);
		
		// The icons step 80 in X from 130, giving 130, 210, 290 and 370, all at Y 180.
		rect = new Rect(130, 180, 64, 64);
		soundBtn = TextureButtonUtil.LoadButton("Textures/GUI/Icon/sound", rect, gameObject, ViewObj);

		rect = new Rect(210, 180, 64, 64);
		helpBtn = TextureButtonUtil.LoadButton("Textures/GUI/Icon/question", rect, gameObject, ViewObj);
		
		rect = new Rect(290, 180, 64, 64);
		infoBtn = TextureButtonUtil.LoadButton("Textures/GUI/Icon/information", rect, gameObject, ViewObj);

		rect = new Rect(370, 180, 64, 64);
		tweetBtn = TextureButtonUtil.LoadButton("Textures/GUI/Icon/Share/twitter", rect, gameObject, ViewObj);
	}
	
	void Update() { 
		
	}
	
	private void OnButtonUp( TextureButton sender ) { 
		if( sender == startBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("SelectMode");
		}
		else if( sender == soundBtn ) { 
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ShowVolume");
		}
		else if( sender == helpBtn ) { 
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ShowHelp");
		}
		else if( sender == infoBtn ) { 
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ShowInfo");
		}
		else if( sender == tweetBtn ) { 
			SoundPlayer.Instance.PlayButtonSE();
			ShareMessage();
		}
	}

	void ShareMessage() {
		// A Japanese system gets Japanese text and a store link; every other language gets English
		// text and a link carrying an English language parameter.
		if( Application.systemLanguage == SystemLanguage.Japanese ) {
			SocialConnectorWrap.Share( "ガールジャンプ\n "+"可愛いジャンプゲーム。", "https://play.google.com/store/apps/details?id=com.VALRERO.GirlJump" );
		} else {
			SocialConnectorWrap.Share( "Girl jump\n "+"Cute jump game.", "https://play.google.com/store/apps/details?id=com.VALRERO.GirlJump&hl=en" );
		}
	}

	private void OnScreenSizeChanged() {
		Logger.Log();

		bgTexture.Resize();
		titleTexture.Resize();
		startBtn.Resize();
		soundBtn.Resize();
		helpBtn.Resize();
		infoBtn.Resize();
		tweetBtn.Resize();
	}
}
