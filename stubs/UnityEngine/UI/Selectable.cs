// Part of the Unity engine stand-in: uGUI Selectable, Button, Toggle, InputField and Slider.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		/// <summary>A non-interactable control stays visible but can't be pressed (the host checks it).</summary>
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent clicked = new ButtonClickedEvent();

		/// <summary>Assigning a new event replaces every listener.</summary>
		public ButtonClickedEvent onClick { get { return clicked; } set { clicked = value; } }
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }

		bool on;
		ToggleEvent changed = new ToggleEvent();

		public ToggleEvent onValueChanged { get { return changed; } set { changed = value; } }

		/// <summary>A changed value raises onValueChanged.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				changed.Invoke(on);
			}
		}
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
		SliderEvent changed = new SliderEvent();

		public SliderEvent onValueChanged { get { return changed; } set { changed = value; } }

		public float minValue { get { return min; } set { min = value; Set(current); } }
		public float maxValue { get { return max; } set { max = value; Set(current); } }

		/// <summary>Clamped to min..max; a changed value raises onValueChanged.</summary>
		public float value { get { return current; } set { Set(value); } }

		void Set(float v)
		{
			v = Mathf.Clamp(v, min, max);
			if (current == v) return;
			current = v;
			changed.Invoke(v);
		}
	}
}
