/*
 * Shows the stored high-score list as two immediate-mode labels over a translucent background:
 * rank numbers on the left and distances on the right. Init attaches a RankingIO to the view
 * object and reads the ranking once. OnGUI rebuilds both strings from that RankingIO on every GUI
 * pass, and WriteRanking and GetRank pass straight through to the same instance.
 */
using UnityEngine;

public class Ranking : BaseView {
	
	private Rect bgRect = new Rect(50f, 100f, 540f, 840f);
	private GUITexture bgTexture;

	private RankingIO rankingIO;
	/// <summary>
	/// These rects are passed through GUI_Util.GetResizedRect on every draw, so they are never used
	/// at raw screen size.
	/// </summary>
	public Rect rankingRect = new Rect(140, 120, 100, 600);
	public Rect scoreRect   = new Rect(300, 120, 180, 600);
	private GUIStyle style = new GUIStyle();
	/// <summary>
	/// Base size that GUITextUtil.GetResizedFontSize rescales in each OnGUI.
	/// </summary>
	private int fontSize = 50;
	
	private TextureButton returnTopBtn;


	public void Init(GameObject parentObj) {
		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 

		Texture2D bgTex = TextureUtil.CreateTexture(2, 2, new Color(0.95f,0.95f,0.95f,0.7f));
		bgTexture = GUI_Util.CreateGUITexture( bgTex, -1f, ViewObj );
		GUI_Util.Resize( bgTexture, bgRect );
		
		rankingIO = (RankingIO)ViewObj.AddComponent(typeof(RankingIO));
		rankingIO.ReadRanking();
		
		style.normal.textColor = Color.black;

		Rect rect = TextureButtonUtil.Get_X_AxisCenterRect(40, new Vector2(400f,  120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top",  rect, gameObject, ViewObj );
	}
	
	
	/// <summary>
	/// Needs Init first, since rankingIO is dereferenced. Example: a list {12.5, 8} gives " 1 \n 2
	/// \n" and "12.50m \n8.00m \n". The {0, 2} format pads each rank to width 2 so the numbers line
	/// up.
	/// </summary>
	void OnGUI() {
		string rankingText = "";
		string scoreText   = "";
		
		float[] rankingList = rankingIO.GetRankingArray();
		for( int i = 0; i < rankingList.Length; ++i ) {
			rankingText += string.Format("{0, 2}",(i+1)) + " \n";
			scoreText   += rankingList[i].ToString("F2") + "m \n";
		}

		style.fontSize = GUITextUtil.GetResizedFontSize( fontSize );

		style.alignment = TextAnchor.UpperLeft;
		GUI.Label( GUI_Util.GetResizedRect( rankingRect), rankingText, style  );
		
		style.alignment = TextAnchor.UpperRight;
		GUI.Label( GUI_Util.GetResizedRect( scoreRect), scoreText, style  );
	}
	

	private void OnButtonUp( TextureButton sender ) {
		if( sender == returnTopBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ReturnToTitle");
		}
	}


	void OnScreenSizeChanged() {
		GUI_Util.Resize( bgTexture, bgRect );

		returnTopBtn.Resize();
	}
	
	public void WriteRanking( float newScore ) {
		rankingIO.WriteRanking(newScore);
	}
	public int GetRank( float newScore ) {
		return rankingIO.GetRank(newScore);
	}

	/// <summary>
	/// Also turns this component off, so OnGUI stops drawing the labels while the view is hidden.
	/// </summary>
	public override void SetEnabled(bool enabled) {
		ViewObj.SetActive(enabled);
		gameObject.GetComponent<Ranking>().enabled = enabled;
	}
}
