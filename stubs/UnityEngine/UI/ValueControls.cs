// Stand-in for UnityEngine.UI (Unity UI): Toggle, Slider, Scrollbar, ScrollRect and InputField, with
// their values and change events (UniRx's UnityUIComponentExtensions observes them; the game places none).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        /// <summary>
        /// Here isOn, like the value fields of Slider and Scrollbar and the text field of
        /// InputField, is a plain field, so setting it invokes no onValueChanged; Unity's property
        /// setters do invoke it.
        /// </summary>
        public bool isOn;
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        public float value;
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }

        public ScrollEvent onValueChanged = new ScrollEvent();
        public float value;
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        public Vector2 normalizedPosition;
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text = string.Empty;
    }
}
