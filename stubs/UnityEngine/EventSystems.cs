// Stand-in for the Unity engine: UnityEngine.EventSystems (EventSystem, the pointer/drag handler interfaces
// and PointerEventData; only what the game calls). Nothing sends pointer events by itself: a test calls
// the handler (e.g. button.OnPointerClick(new PointerEventData(EventSystem.current))).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
        }

        public PointerEventData(EventSystem eventSystem)
        {
        }

        public InputButton button { get; set; }

        public Vector2 delta { get; }
    }

    public class EventSystem : MonoBehaviour
    {
        private static EventSystem current_;

        public static EventSystem current
        {
            get
            {
                if (current_ == null)
                    current_ = new GameObject("EventSystem").AddComponent<EventSystem>();
                return current_;
            }
        }

        // Nothing reads the selection back, so it is not kept.
        public void SetSelectedGameObject(GameObject selected)
        {
        }
    }
}
