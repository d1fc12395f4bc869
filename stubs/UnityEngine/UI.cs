// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): widgets keep their state.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public float alpha = 1f;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
	}
	public class Image : Graphic
	{
		float _fill = 1f;
		public float fillAmount { get => _fill; set => _fill = Mathf.Clamp01(value); }
		public Sprite sprite;
	}
	public class RawImage : Graphic
	{
		public Texture texture;
	}
	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public float lineSpacing = 1f;
	}
	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}
	public class Button : Selectable { }
	public class Scrollbar : Selectable { }
	public class Slider : Selectable
	{
		public float minValue, maxValue = 1f;
		float _value;
		public float value { get => _value; set => _value = Mathf.Clamp(value, minValue, maxValue); }
	}
	public class Toggle : Selectable
	{
		public bool isOn = true;
	}
	public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
		public Vector2 position { get; set; }
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}

	/// <summary>Keeps the selected object; raycasts find nothing, as nothing is laid out on a screen.</summary>
	public class EventSystem : Behaviour
	{
		public static EventSystem current => Object.FindObjectOfType<EventSystem>();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { }
	}
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.Rendering { }
