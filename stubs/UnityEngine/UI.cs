// Stand-in for Unity's UnityEngine.UI (uGUI; engine not available here): Graphic, Image, Text, Button, InputField, Toggle, Slider, ScrollRect, Scrollbar. Nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public abstract class Graphic : EventSystems.UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		float _fill = 1;

		// A scene's image carries a sprite; here a blank one.
		public Sprite sprite { get; set; } = new Sprite();

		public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
	}

	public class Text : MaskableGraphic
	{
		string _text = "";

		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public class Selectable : EventSystems.UIBehaviour
	{
		Image _image;

		public bool interactable { get; set; } = true;

		// The target graphic: the Image on the same object, as in the scene.
		public Image image { get { return _image ?? (_image = GetComponent<Image>()); } set { _image = value; } }

		/// <summary>
		/// Returns only the interactable flag; Unity's IsInteractable also gives false when an
		/// enclosing CanvasGroup blocks interaction.
		/// </summary>
		public bool IsInteractable() { return interactable; }
	}

	public class Button : Selectable
	{
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		public class ButtonClickedEvent : UnityEvent { }
	}

	public class InputField : Selectable
	{
		string _text = "";

		public string text { get { return _text; } set { _text = value ?? ""; } }
	}

	public class Toggle : Selectable
	{
		bool _isOn;

		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

		public bool isOn { get { return _isOn; } set { if (_isOn == value) return; _isOn = value; onValueChanged.Invoke(value); } }

		public class ToggleEvent : UnityEvent<bool> { }
	}

	public class Slider : Selectable
	{
		float _min, _max = 1, _value;

		public SliderEvent onValueChanged { get; set; } = new SliderEvent();

		public float minValue { get { return _min; } set { _min = value; Set(_value); } }

		public float maxValue { get { return _max; } set { _max = value; Set(_value); } }

		public float value { get { return _value; } set { Set(value); } }

		void Set(float v)
		{
			v = v < _min ? _min : v > _max ? _max : v;
			if (v == _value) return;
			_value = v;
			onValueChanged.Invoke(v);
		}

		public class SliderEvent : UnityEvent<float> { }
	}

	public class ScrollRect : EventSystems.UIBehaviour
	{
		/// <summary>
		/// A plain stored value in this stub; in Unity this position is computed from the content's
		/// bounds, and setting it moves the content.
		/// </summary>
		public float horizontalNormalizedPosition { get; set; }
	}

	public class Scrollbar : Selectable { }
}
