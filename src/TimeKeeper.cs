/*
 * Times a stage run and keeps best times. Update adds frame time while counting is on, OnGUI shows
 * the running time, and a smaller line shows a stored best time set by SetOldTimeText. Stored
 * times come from a StageTimeIO attached and read in Init, which IsNewRecord also updates.
 * StartTimeCountup resets the time to zero, StopTimeCountup freezes it, and IsNewRecord compares
 * the frozen value.
 */
using UnityEngine;

public class TimeKeeper : BaseView {

	private DoubleText timeText;
	private DoubleText oldTimeText;
	private float stageTime;
	private bool isCountup;
	
	private StageTimeIO stageTimeIO;


	public void Init( GameObject parentObj ) { 
		Logger.Log();

		ViewObj = GameObjectUtil.Create( GetType().Name );
		ViewObj.transform.parent = parentObj.transform; 
		
		Vector3 position    = new Vector3( 0.01f, 0.88f , 0f );
		int     size        = 56;
		Vector2 offset      = new Vector2( 0.003f, -0.003f );
		int     paddingSize = 0;
		timeText = DoubleText.Create( position, size, offset, paddingSize, new Color(1, 1, 1, 1), new Color(0, 0, 0, 1), ViewObj );

		position    = new Vector3( 0.01f, 0.82f , 0f );
		size        = 24;
		offset      = new Vector2( 0.003f, -0.003f );
		paddingSize = 0;
		oldTimeText = DoubleText.Create( position, size, offset, paddingSize, new Color(1,1,1,1), new Color(0,0,0,1), ViewObj );
		
		stageTimeIO = (StageTimeIO)ViewObj.AddComponent( typeof(StageTimeIO) );
		stageTimeIO.Read();
	}

	void Update() { 
		if( !isCountup ) {
			return;
		}

		// Time.deltaTime is scaled time, so a timeScale of 0 also stops the count.
		stageTime += Time.deltaTime;
	}

	void OnGUI() {
		string text = stageTime.ToString("F2") + " sec";
		timeText.Text = text;
	}


	public void StartTimeCountup() {
		isCountup = true;
		stageTime = 0.0f;
	}
	public void StopTimeCountup() {
		isCountup = false;
	}

	/// <summary>
	/// Example: a clear in 41.2 against a stored 45.0 writes 41.2 and returns true. An equal time
	/// is not a record, and a run without a clear never touches storage.
	/// </summary>
	public bool IsNewRecord( bool isStageClear, int act, int stage ) {
		if( !isStageClear ) {
			return false;
		}

		float oldStageTime = stageTimeIO.GetStageTime( act, stage );
		if( stageTime < oldStageTime ) {
			stageTimeIO.Write( act, stage, stageTime );
			return true;
		}

		return false;
	}


	public void SetOldTimeText( int act, int stage ) {
		// Shows the stored time as it is read, formatted with two decimals, even when no run has
		// been recorded for that stage.
		float stageTime = stageTimeIO.GetStageTime( act, stage );
		string text = stageTime.ToString("F2") + " sec";
		oldTimeText.Text = text;
	}

	public float GetStageTime( int act, int stage ) {
		return stageTimeIO.GetStageTime( act, stage );
	}

	/// <summary>
	/// Both the running time and the best time are resized here.
	/// </summary>
	void OnScreenSizeChanged() {
		timeText.Resize();
		oldTimeText.Resize();
	}
}
