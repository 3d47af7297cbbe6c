/*
 * Puts a single small return-to-title button at a fixed rect. Pressing it plays the button sound
 * and sends ReturnToTitle to Listener, and screen-size changes resize it.
 */
using UnityEngine;


public class SmallTopButton : BaseView {

	private TextureButton topBtn;

	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 
		
		Rect rect = new Rect(500f, 800f, 128f, 64f);
		topBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top_small",  rect, gameObject, ViewObj );
	}

	void Update() { 
		
	}

	private void OnButtonUp( TextureButton sender ) { 
		if( sender == topBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ReturnToTitle");
		}
	}
	
	private void OnScreenSizeChanged() {
		topBtn.Resize();
	}
}
