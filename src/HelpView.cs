using UnityEngine;

/// <summary>
/// How-to-play screen: one picture over a background, and a button back to the title.
/// </summary>
public class HelpView : PictureView {

	public void Init( GameObject parentObj ) { 
		Init( parentObj, "Textures/GUI/help" );
	}
}
