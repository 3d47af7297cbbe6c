// Part of the Unity engine stand-in: uGUI Text (the text held, nothing drawn).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}
