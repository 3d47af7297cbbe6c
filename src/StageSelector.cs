/*
 * Builds the stage-select screen: an act heading, a grid of twelve stage buttons, twelve Nikukyu
 * markers, left and right act arrows, and a return button. A StageIO attached in Init supplies
 * which stages are unlocked and the act count. The TimeKeeper component on the same gameObject
 * supplies the stored stage times that decide whether each marker shows. Every button release and
 * every SetEnabled call refreshes button and marker visibility for the current act. A stage press
 * sends StartStageGame with a resource path built from the act and stage numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageSelector : BaseView {

	private ScaleTexture bg;
	private ScaleText actText;

	private List<TextureButton> stageBtnList;
	private List<ScaleTexture>  nikukyuList;

	private TextureButton left;
	private TextureButton right;

	private TextureButton returnTopBtn;
	
	private StageIO stageIO;
	/// <summary>
	/// Current act, set to 1 by Init. stageNum is the last pressed stage, numbered from 1, and
	/// stays 0 until a press.
	/// </summary>
	private int actNum;
	private int stageNum;


	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 

		Texture2D bgTex = TextureUtil.CreateTexture(2,2, new Color(0.95f,0.95f,0.95f,0.7f));
		Rect rect = new Rect(10f, 100f, 620f, 840f);
		bg = ScaleTexture.Create( bgTex, rect, ViewObj );

		actText = ScaleText.Create(new Vector3(0.5f, 0.88f, 0.1f), 88, Color.black, ViewObj);
		actText.Text.anchor = TextAnchor.UpperCenter;
		// Sets only the number and the heading here. Visibility is refreshed later, by SetEnabled
		// or a button release, after stageIO has been read.
		SetAct( 1 );

		CreateStageButton();
		CreateNikukyu();

		CreateLRButton();

		rect = TextureButtonUtil.Get_X_AxisCenterRect(50, new Vector2(400f,  120f));
		returnTopBtn = TextureButtonUtil.LoadButton("Textures/GUI/Button/top",  rect, gameObject, ViewObj );
		

		stageIO = (StageIO)ViewObj.AddComponent(typeof(StageIO));
		stageIO.Read();
	}


	void OnButtonUp( TextureButton sender ) { 
		for (int i = 0; i < stageBtnList.Count; ++i) {
			TextureButton btn = stageBtnList[i];
			// Stage ids are one-based, so list index 0 is stage 1.
			int currentStageId = i+1;
			if( sender == btn ) {
				stageNum = currentStageId;
				SoundPlayer.Instance.PlayButtonSE();

				// D2 pads both numbers; for example, act 2, stage 5 gives "Stage/Act02/Stage05".
				string stageDataPath = string.Format("Stage/Act{0:D2}/Stage{1:D2}", actNum, currentStageId);
				Listener.SendMessage( "StartStageGame", stageDataPath );
			}
		}

		// The arrows move one act at a time and stay within 1 to GetActMax(); a press at either
		// end changes nothing.
		if( sender == left && 1 < actNum ) {
			SetAct(actNum-1);
		}
		if( sender == right && actNum < stageIO.GetActMax() ) {
			SetAct(actNum+1);
		}
		// Runs after every release, including stage and return presses, so visibility always
		// matches the act now shown.
		SetButtonEnabled();
		SetNikukyuEnabled();
		
		if( sender == returnTopBtn ) {
			SoundPlayer.Instance.PlayButtonSE();
			Listener.SendMessage("ReturnToTitle");
		}
	}

	private void OnScreenSizeChanged() {
		Logger.Log();

		bg.Resize();
		actText.Resize();
		foreach (TextureButton btn in stageBtnList) {
			btn.Resize();
		}
		foreach (ScaleTexture tex in nikukyuList) {
			tex.Resize();
		}
		left.Resize();
		right.Resize();
		returnTopBtn.Resize();
	}


	private void CreateStageButton() {
		// X steps by 150 across four columns. After every fourth button, X resets to 32 and Y
		// drops by 150, which puts the rows at Y 550, 400 and 250.
		int startX = 32;
		int startY = 550;

		stageBtnList = new List<TextureButton>();

		for( int i=1; i<=12; ++i ) {
			string path  = "Textures/GUI/Stage/stage_" + i.ToString("D2");
			Rect   rect  = new Rect( startX, startY, 128, 128 );
			TextureButton btn = TextureButtonUtil.LoadButton(path, rect, gameObject, ViewObj);
			stageBtnList.Add(btn);

			startX += 150;
			if (i%4 == 0) {
				startX = 32;
				startY -= 150;
			}
		}
	}
	
	private void CreateNikukyu() {
		// Uses the same 150 step as the buttons, but Y rises after every fourth marker, so the
		// rows sit at Y 374, 524 and 674, with X starting at 124.
		int startX = 124;
		int startY = 374;
		
		Texture2D texture = GameObjectUtil.LoadResource<Texture2D>( "Textures/GUI/Nikukyu_pink" );
		
		nikukyuList = new List<ScaleTexture>();
		for( int i=1; i<=12; ++i ) {
			ScaleTexture stex = ScaleTexture.Create( texture, new Rect( startX, startY, 32, 32 ),ViewObj);
			PositionUtil.SetLocalPositionZ( stex.gameObject.transform, 1.00f);
			nikukyuList.Add( stex );
			
			startX += 150;
			if (i%4 == 0) {
				startX = 124;
				startY += 150;
			}
		}
	}


	private void CreateLRButton() {
		Rect rect = new Rect(32, 710, 128, 128);
		left = TextureButtonUtil.LoadButton("Textures/GUI/Button/arrowL",
		                                    rect, gameObject, ViewObj );

		rect = new Rect(482, 710, 128, 128);
		right = TextureButtonUtil.LoadButton("Textures/GUI/Button/arrowR",
		                                     rect, gameObject, ViewObj );
	}


	private void SetButtonEnabled() {
		StageIO.StageFlag flag = stageIO.GetStageFlag(actNum);
		// A stage button shows only when its isClear entry is true. From act 4 on, every stage
		// after the second stays hidden.
		for (int i = 0; i < flag.isClear.Length; ++i) {
			if (4 <= actNum && 2 <= i)
			{
				stageBtnList[i].gameObject.SetActive(false);
				continue;
			}
			else
			{
				stageBtnList[i].gameObject.SetActive(flag.isClear[i]);
			}
		}

		// The act-1 check runs first, so it decides the arrows when act 1 is also the last act.
		if( actNum <= 1 ) {
			left.gameObject.SetActive(false);
			right.gameObject.SetActive(true);
		}
		else if( stageIO.GetActMax() <= actNum ) {
			left.gameObject.SetActive(true);
			right.gameObject.SetActive(false);
		}
		else {
			left.gameObject.SetActive(true);
			right.gameObject.SetActive(true);
		}
	}
	
	private void SetNikukyuEnabled() {
		TimeKeeper timeKeeper = gameObject.GetComponent<TimeKeeper>();
	
		for( int i=0; i<nikukyuList.Count; ++i ) {
			float stageTime = timeKeeper.GetStageTime( actNum, i+1 );
			// A stored time of exactly 999.99 hides the marker; any other value shows it.
			if( stageTime != 999.99f ) {
				nikukyuList[i].gameObject.SetActive(true);
			} else {
				nikukyuList[i].gameObject.SetActive(false);
			}
		}
	}


	void SetAct( int actNum ) {
		this.actNum = actNum;
		actText.Text.text = "Act " + actNum.ToString("D2");
	}

	
	/// <summary>
	/// Refreshes visibility on both enable and disable.
	/// </summary>
	public override void SetEnabled(bool enabled) {
		ViewObj.SetActive(enabled);
		SetButtonEnabled();
		SetNikukyuEnabled();
	}

	public int GetActNum() {
		return this.actNum;
	}
	public int GetStageNum() {
		return this.stageNum;
	}

	/// <summary>
	/// Example: with GetStageMax() at 12, stage 5 of act 2 writes act 2 stage 6, and stage 12
	/// writes act 3 stage 1. The second condition is the exact complement of the first, so one
	/// write always happens.
	/// </summary>
	public void EnableNextStage() {
		if( stageNum < stageIO.GetStageMax() ) {
			stageIO.Write( actNum, stageNum+1 );
		}
		else if( stageIO.GetStageMax() <= stageNum ){
			stageIO.Write( actNum+1, 1 );
		}
	}
}
