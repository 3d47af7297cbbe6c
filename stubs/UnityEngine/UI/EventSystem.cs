// Part of the Unity engine stand-in: EventSystem (pointer-over-UI comes from the host).
namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		/// <summary>The first enabled EventSystem on an active scene object.</summary>
		public static EventSystem current
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					EventSystem es = go.GetComponent<EventSystem>();
					if (es != null && es.enabled && go.activeInHierarchy) return es;
				}
				return null;
			}
		}

		/// <summary>True while the host says the pointer is over a UI element (Engine.PointerOverUI).</summary>
		public bool IsPointerOverGameObject() { return Engine.PointerOverUI; }
	}
}
