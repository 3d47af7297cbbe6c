/*
 * Shows the endless score as a shadowed SCORE line. The game sets Score, and OnGUI rewrites the
 * text from it on every GUI pass, so the display follows without further calls.
 */
using UnityEngine;

public class Scorekeeper : BaseView {

	private DoubleText scoreText;
	private float score;

	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 

		Vector3  pos   = new Vector3(0f, 0.88f, 0f);
		int      size    = 56;
		Vector2  offset  = new Vector2( 0.007f, -0.007f );
		int      padding = 0;
		scoreText = DoubleText.Create( pos, size, offset, padding, new Color(1, 1, 1, 1), new Color(0, 0, 0, 1), ViewObj );
	}

	void OnGUI() {
		// Example: a score of 3.5 becomes "SCORE : 3.50 m".
		string text = "SCORE : " + score.ToString("F2") + " m";
		scoreText.Text = text;
	}


	public float Score {
		get { return score;  }
		set {  score = value; }
	}

	void OnScreenSizeChanged() {
		scoreText.Resize();
	}
}
