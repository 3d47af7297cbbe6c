using UnityEngine;

/// <summary>
/// Information screen: one picture with the app information over a background, and a button back to
/// the title.
/// </summary>
public class InfoView : PictureView {

	public void Init( GameObject parentObj ) { 
		Init( parentObj, "Textures/GUI/info" );
	}
}
