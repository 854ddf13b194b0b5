// Stand-in for Unity's UI package (not Unity itself): the graphics, buttons, toggles, input fields
// and layout that the scripts use. A click comes from the player through OnPointerClick.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 arg0);

	/// <summary>Calls its listeners in the order they were added; an exception is printed.</summary>
	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) => listeners.Add (call);

		public void Invoke () {
			foreach (UnityAction call in listeners.ToList ()) Host.Call (() => call ());
		}
	}

	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call) => listeners.Add (call);

		public void Invoke (T0 arg0) {
			foreach (UnityAction<T0> call in listeners.ToList ()) Host.Call (() => call (arg0));
		}
	}
}

namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public Color color = Color.white;
		public bool raycastTarget = true;

		public RectTransform rectTransform => (RectTransform)transform;

		/// <summary>Nothing is drawn, so the fade ends at once on the alpha it fades to.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			color.a = alpha;
		}

		public void SetLayoutDirty () {
		}
	}

	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : Graphic {
		public string text = "";
		public int fontSize = 14;
		public int resizeTextMaxSize = 40;
		public Font font;
		public TextAnchor alignment;
	}

	public class Selectable : Behaviour {
		public bool interactable = true;

		public Image image => GetComponent<Image> ();

		internal bool Clickable => interactable && isActiveAndEnabled;
	}

	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent {
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public void OnPointerClick () {
			if (Clickable) onClick.Invoke ();
		}
	}

	public class ToggleGroup : Behaviour {
	}

	public class Toggle : Selectable {
		public class ToggleEvent : UnityEvent<bool> {
		}

		public ToggleEvent onValueChanged = new ToggleEvent ();
		public ToggleGroup group;
		bool on;

		/// <summary>A change calls onValueChanged; turning on turns off the others of its group.</summary>
		public bool isOn {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (on && group != null) {
					foreach (Toggle other in Host.Hierarchy ().Select (o => o.GetComponent<Toggle> ()).Where (t => t != null && t != this && t.group == group)) other.isOn = false;
				}
				onValueChanged.Invoke (on);
			}
		}

		/// <summary>A click flips it; in a group, the toggle that is on stays on.</summary>
		public void OnPointerClick () {
			if (Clickable && !(on && group != null)) isOn = !on;
		}
	}

	public class InputField : Selectable {
		public class OnChangeEvent : UnityEvent<string> {
		}

		public OnChangeEvent onValueChanged = new OnChangeEvent ();
		public Text textComponent;
		string value = "";

		public bool isFocused { get; private set; }

		/// <summary>A change calls onValueChanged and shows the text in textComponent.</summary>
		public string text {
			get => value;
			set {
				if (this.value == value) return;
				this.value = value;
				if (textComponent != null) textComponent.text = value;
				onValueChanged.Invoke (value);
			}
		}

		public void ActivateInputField () => isFocused = true;
		public void DeactivateInputField () => isFocused = false;
	}

	public class LayoutElement : Behaviour {
		public float preferredWidth;
	}

	public static class LayoutRebuilder {
		public static void MarkLayoutForRebuild (RectTransform rect) {
		}
	}
}
