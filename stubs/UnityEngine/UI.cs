// Stand-in for Unity's UI, event system, UnityEvent and SceneManager: value-keeping widgets, listeners wired by the host, scene loads.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public abstract class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		/// <summary>
		/// The host says whether the pointer of the current tap is over a UI element.
		/// </summary>
		public bool IsPointerOverGameObject() { return StandIn.Host.PointerOverUI; }

		internal override void EngineEnable() { current = this; }
		internal override void EngineDisable() { if (current == this) current = null; }
	}

	public class StandaloneInputModule : UIBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Builds the scene that the host registered under this name; progress stays 0.9 while
		/// activation is held back.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation { sceneName = sceneName, startFrame = Engine.frame };
			Engine.sceneLoads.Add(op);
			return op;
		}
	}
}
