// Part of the Unity engine stand-in: Component and Behaviour.

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		internal override string GetName() { return (object)owner != null ? owner.name : base.GetName(); }
		internal override void SetName(string value) { if ((object)owner != null) owner.name = value; else base.SetName(value); }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		// Unity 4 shortcut properties.
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return owner.GetComponent<GUITexture>(); } }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if ((object)owner != null) owner.RemoveComponent(this);
			destroyed = true;
			Engine.NotifyDestroyed(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// This only sets the flag; Unity also calls OnEnable or OnDisable on a MonoBehaviour
			// here.
			set { isEnabled = value; }
		}
	}
}
