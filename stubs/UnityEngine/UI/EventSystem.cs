// Part of the Unity engine stand-in: UIBehaviour and EventSystem (pointer-over-UI comes from the host).
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		static EventSystem last;

		/// <summary>The first enabled EventSystem on an active scene object.</summary>
		public static EventSystem current
		{
			get
			{
				if (last != null && last.enabled && last.gameObject.activeInHierarchy) return last;
				last = null;
				foreach (GameObject go in Engine.SceneObjects())
				{
					EventSystem es = go.GetComponent<EventSystem>();
					if (es != null && es.enabled && go.activeInHierarchy) return last = es;
				}
				return null;
			}
		}

		/// <summary>True while the host says the pointer is over a UI element (Engine.PointerOverUI).</summary>
		public bool IsPointerOverGameObject() { return Engine.PointerOverUI; }
	}
}
