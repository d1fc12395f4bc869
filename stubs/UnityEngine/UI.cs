// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): widgets keep their state.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// Unity UI widgets reduced to fields that keep their values, plus an event system that stores
	/// the selection and hit-tests active graphics by their rectangles.
	/// </summary>
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		/// <summary>
		/// Does nothing here, while Unity fades the graphic's alpha over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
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

	/// <summary>Keeps the selected object; raycasts hit the UI graphics laid out at the point.</summary>
	public class EventSystem : Behaviour
	{
		public static EventSystem current => Object.FindObjectOfType<EventSystem>();
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }

		/// <summary>The active graphics whose rectangle, at their place and scale, holds the point; the one drawn last (on top) first.</summary>
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			foreach (var g in Engine.SceneObjects())
				if (g.transform.parent == null) Hit(g.transform, eventData.position, raycastResults);
			raycastResults.Reverse();
		}

		static void Hit(Transform t, Vector2 p, List<RaycastResult> hits)
		{
			if (!t.gameObject.activeSelf) return;
			var r = t as RectTransform;
			var gr = t.GetComponent<UI.Graphic>();
			if (r != null && gr != null && gr.enabled && gr.raycastTarget
				&& Mathf.Abs(p.x - r.position.x) <= r.sizeDelta.x * Mathf.Abs(r.lossyScale.x) / 2 && Mathf.Abs(p.y - r.position.y) <= r.sizeDelta.y * Mathf.Abs(r.lossyScale.y) / 2)
				hits.Add(new RaycastResult { gameObject = t.gameObject });
			for (int i = 0; i < t.childCount; i++) Hit(t.GetChild(i), p, hits);
		}
	}
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.Rendering { }
