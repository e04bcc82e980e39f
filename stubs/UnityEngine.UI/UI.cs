// Stand-in for Unity's UI (UnityEngine.UI) with no renderer: Image, Button, Text, ScrollRect keep
// the values the scripts set.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;

		/// <summary>Kept within 0..1, as Unity's Image does.</summary>
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01 (value); }
	}

	public class Button : Behaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Text : Behaviour
	{
		public string text { get; set; }
	}

	public class ScrollRect : Behaviour
	{
		public float verticalNormalizedPosition { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	/// <summary>
	/// The scene's event system: the enabled one is current, and a click or tap selects the
	/// button it lands on (tests and the host select it as the click would).
	/// </summary>
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; private set; }
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject (GameObject selected) => currentSelectedGameObject = selected;

		void OnEnable () => current = this;
	}

	public interface IBeginDragHandler { void OnBeginDrag (PointerEventData eventData); }
	public interface IDragHandler { void OnDrag (PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag (PointerEventData eventData); }
	public interface IDropHandler { void OnDrop (PointerEventData eventData); }
	public interface IPointerDownHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
