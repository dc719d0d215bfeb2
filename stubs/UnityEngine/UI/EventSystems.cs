// Stand-in for UnityEngine.EventSystems (the Unity engine): UIBehaviour, the event handler interfaces,
// the event data, and ExecuteEvents with which the host (in the EventSystem's place) delivers pointer events.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        // Sent by the engine when the RectTransform's size changes.
        protected virtual void OnRectTransformDimensionsChange()
        {
        }

        // Sent by the engine when a Canvas above changes (for instance gets enabled or disabled).
        protected virtual void OnCanvasHierarchyChanged()
        {
        }

        public virtual bool IsActive() => isActiveAndEnabled;
    }

    /// <summary>
    /// Built here without arguments, unlike Unity, where the BaseEventData and PointerEventData
    /// constructors take the EventSystem.
    /// </summary>
    public class BaseEventData
    {
    }

    public class AxisEventData : BaseEventData
    {
        public Vector2 moveVector;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public int pointerId;
        public Vector2 position;
        public Vector2 delta;
        public Vector2 pressPosition;
        public InputButton button = InputButton.Left;
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IInitializePotentialDragHandler : IEventSystemHandler
    {
        void OnInitializePotentialDrag(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }

    public interface IScrollHandler : IEventSystemHandler
    {
        void OnScroll(PointerEventData eventData);
    }

    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }

    public interface ISelectHandler : IEventSystemHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public interface IDeselectHandler : IEventSystemHandler
    {
        void OnDeselect(BaseEventData eventData);
    }

    public interface IMoveHandler : IEventSystemHandler
    {
        void OnMove(AxisEventData eventData);
    }

    public interface ISubmitHandler : IEventSystemHandler
    {
        void OnSubmit(BaseEventData eventData);
    }

    public interface ICancelHandler : IEventSystemHandler
    {
        void OnCancel(BaseEventData eventData);
    }

    // Host/tests: a tap on a GameObject is
    //   Execute(go, data, pointerDownHandler); Execute(go, data, pointerUpHandler); Execute(go, data, pointerClickHandler);
    public static class ExecuteEvents
    {
        public delegate void EventFunction<in T>(T handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, d) => h.OnPointerDown((PointerEventData)d);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, d) => h.OnPointerUp((PointerEventData)d);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, d) => h.OnPointerClick((PointerEventData)d);

        // Calls every T on the target (active in hierarchy; behaviours enabled), as Unity does. True if any was called.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor)
            where T : class, IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }

            bool handled = false;
            foreach (Component component in target.GetComponents<Component>())
            {
                if (component != null && component is T handler && (!(component is Behaviour behaviour) || behaviour.isActiveAndEnabled))
                {
                    // An exception from a handler leaves this method and skips the remaining
                    // handlers; Unity's ExecuteEvents catches it, logs it with Debug.LogException
                    // and goes on to the next handler.
                    functor(handler, eventData);
                    handled = true;
                }
            }

            return handled;
        }
    }
}
