using UnityEngine;

/// <summary>
/// Base of the screens that ViewController adds to its root object. Each view builds its own
/// ViewObj in Init and reports button presses to Listener by message.
/// </summary>
public class BaseView : MonoBehaviour {

	private GameObject viewObj;
	private GameObject listener;

	public GameObject ViewObj {
		get { return viewObj; }
		set { viewObj = value; }
	}

	public GameObject Listener {
		get { return listener; }
		set { listener = value; }
	}

	/// <summary>
	/// Shows or hides ViewObj only; the component itself stays enabled.
	/// </summary>
	public virtual void SetEnabled(bool enabled) {
		ViewObj.SetActive(enabled);
	}

	public bool GetEnabled() {
		return ViewObj.activeSelf;
	}
}
