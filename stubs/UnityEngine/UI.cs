// A stand-in for Unity's UI and event system (not the engine): Host.tap and Host.drag call the handlers.
namespace UnityEngine.UI {

	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Text : Graphic {
		public string text;
	}
}

namespace UnityEngine.EventSystems {

	public class EventSystem : MonoBehaviour {
	}

	public class PointerEventData {
		public Vector2 position;
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerClickHandler {
		void OnPointerClick (PointerEventData eventData);
	}

	public interface IBeginDragHandler {
		void OnBeginDrag (PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag (PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag (PointerEventData eventData);
	}
}
