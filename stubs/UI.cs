// Stand-in for Unity's UI package (UnityEngine.UI) and UnityEvent, with only the members that the scripts in src/
// and the example call; UnityEngine.SceneManagement is here only for the scripts' using.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public struct ColorBlock {
		public Color normalColor;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public Image image;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white };
		public Events.UnityEvent onClick = new Events.UnityEvent();

		/// <summary>The event system's click: it acts only while the button can be pressed, as in Unity.</summary>
		public void Click() {
			if (interactable && gameObject.activeInHierarchy) onClick.Invoke();
		}
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	/// <summary>Its calls stand in for the Inspector's: a prefab's copy calls the copy's own components.</summary>
	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { calls.Add(call); }

		public void Invoke() { foreach (UnityAction call in calls.ToList()) call(); }

		internal UnityEvent Copy(Func<object, object> remap) {
			var copy = new UnityEvent();
			foreach (UnityAction call in calls) copy.calls.Add((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), remap(call.Target), call.Method));
			return copy;
		}
	}
}

namespace UnityEngine.SceneManagement {
	// The scripts load no scene; this type only lets their using stand.
	public static class SceneManager { }
}
