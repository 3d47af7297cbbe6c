using UnityEngine;

/// <summary>
/// A screen of one picture over a background, and a button back to the title. HelpView and InfoView
/// differ only in the picture.
/// </summary>
public class PictureView : BaseView {

	private ScaleTexture bgTexture;
	private ScaleTexture pictureTexture;
	private TextureButton returnTopBtn;

	protected void Init( GameObject parentObj, string picturePath ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 

		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(20f, 60f, 600f, 720f);
		bgTexture = ScaleTexture.Create( bgTex, rect, ViewObj );

		// The picture lies 20 px inside the background on every side.
		Texture2D pictureTex = GameObjectUtil.LoadResource<Texture2D>( picturePath );
		rect = new Rect(40f, 80f, 560f, 680f);
		pictureTexture = ScaleTexture.Create( pictureTex, rect, ViewObj );
		// z of 0 draws the picture over the background, which sits at -1.
		PositionUtil.SetLocalPositionZ( pictureTexture.gameObject.transform, 0f );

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
		pictureTexture.Resize();
		returnTopBtn.Resize();
	}
}
