// Part of the Unity engine stand-in: uGUI Selectable, Button, Toggle, InputField and Slider.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		/// <summary>A non-interactable control stays visible but can't be pressed (the host checks it).</summary>
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		/// <summary>Assigning a new event replaces every listener.</summary>
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class InputField : Selectable
	{
		public string text = string.Empty;
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		float min;
		float max = 1f;
		float current;

		public SliderEvent onValueChanged = new SliderEvent();

		public float minValue { get { return min; } set { min = value; Set(current); } }
		public float maxValue { get { return max; } set { max = value; Set(current); } }

		/// <summary>Clamped to min..max; a changed value raises onValueChanged.</summary>
		public float value { get { return current; } set { Set(value); } }

		void Set(float v)
		{
			v = Mathf.Clamp(v, min, max);
			if (current == v) return;
			current = v;
			onValueChanged.Invoke(v);
		}
	}
}
