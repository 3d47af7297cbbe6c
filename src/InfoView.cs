using UnityEngine;

/// <summary>
/// Information screen: one picture with the app information over a background, and a button back to
/// the title.
/// </summary>
public class InfoView : BaseView {

	private ScaleTexture bgTexture;
	private ScaleTexture infoTexture;
	private TextureButton returnTopBtn;

	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 

		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(20f, 60f, 600f, 720f);
		bgTexture = ScaleTexture.Create( bgTex, rect, ViewObj );

		// The picture lies 20 px inside the background on every side.
		Texture2D infoTex = GameObjectUtil.LoadResource<Texture2D>( "Textures/GUI/info" );
		rect = new Rect(40f, 80f, 560f, 680f);
		infoTexture = ScaleTexture.Create( infoTex, rect, ViewObj );
		// z of 0 draws the picture over the background, which sits at -1.
		PositionUtil.SetLocalPositionZ( infoTexture.gameObject.transform, 0f );

		rect = TextureButtonUtil.Get_X_AxisCenterRect(40f, new Vector2(400f,  120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top",  rect, gameObject, ViewObj );
	}

	private void OnButtonUp( TextureButton sender ) { 
		if( sender == returnTopBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ReturnToTitle");
		}
	}

	private void OnScreenSizeChanged() {
		Logger.Log();

		bgTexture.Resize();
		infoTexture.Resize();
		returnTopBtn.Resize();
	}
}
