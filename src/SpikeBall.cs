using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves through its points in order at Speed units per second. With IsTurn it goes back along them
/// at either end; otherwise it goes on from the last point to the first. It starts moving at Init,
/// and does nothing while disabled.
/// </summary>
public class SpikeBall : MonoBehaviour {

	// World positions, taken when each point is added.
	private List<Vector3> pointList = new List<Vector3>();
	[SerializeField] float speed = 1f;
	[SerializeField] bool isTurn = false;

	private bool isMoving = false;
	private int targetIndex = 0;
	private int step = 1;

	public void AddPoint(GameObject point) {
		pointList.Add(point.transform.position);
	}

	/// <summary>
	/// Heads for the first point from wherever the ball is.
	/// </summary>
	public void Init() {
		targetIndex = 0;
		step = 1;
		isMoving = pointList.Count > 0;
	}

	void Update () {
		if(!isMoving) return;

		Vector3 pos = transform.position;
		Vector3 target = pointList[targetIndex];
		Vector3 toTarget = target - pos;
		float distance = Vector3.Distance(pos, target);
		float move = speed * Time.deltaTime;

		if(move < distance) {
			transform.position = pos + toTarget * (move / distance);
			return;
		}

		transform.position = target;
		NextTarget();
	}

	private void NextTarget() {
		if(pointList.Count < 2) return;

		if(isTurn) {
			if(targetIndex + step < 0 || pointList.Count <= targetIndex + step) {
				step = -step;
			}
			targetIndex += step;
		} else {
			targetIndex = (targetIndex + 1) % pointList.Count;
		}
	}

	public float Speed {
		set { speed = value; }
	}

	public bool IsTurn {
		set { isTurn = value; }
	}
}
