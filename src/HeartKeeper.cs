using UnityEngine;

/// <summary>
/// Shows the endless-mode heart count, which is stored through HeartIO, with a shadowed double
/// text below the score.
/// </summary>
public class HeartKeeper : BaseView {

	private DoubleText heartText;
	private int heartCount;

	private HeartIO heartIO;

	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 

		// x and y are viewport fractions; the hearts sit just below the score in a smaller size.
		Vector3  pos     = new Vector3(0f, 0.82f, 0f);
		int      size    = 40;
		Vector2  offset  = new Vector2( 0.005f, -0.005f );
		int      padding = 0;
		heartText = DoubleText.Create( pos, size, offset, padding, new Color(1, 1, 1, 1), new Color(0, 0, 0, 1), ViewObj );

		heartIO = ViewObj.AddComponent<HeartIO>();
		heartCount = heartIO.ReadHeartCount();
	}

	/// <summary>
	/// Text is refreshed every GUI pass from HeartCount, like the score.
	/// </summary>
	void OnGUI() {
		string text = "HEART : " + heartCount.ToString();
		heartText.Text = text;
	}


	public int HeartCount {
		get { return heartCount;  }
		set {  heartCount = value; }
	}

	/// <summary>
	/// Saves the count as it stands now.
	/// </summary>
	public void WriteHeartCount() {
		heartIO.WriteHeartCount(heartCount);
	}

	void OnScreenSizeChanged() {
		heartText.Resize();
	}
}
