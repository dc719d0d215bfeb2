// Stand-in for UnityEngine.UI (Unity UI): Toggle, Slider, Scrollbar, ScrollRect and InputField, with
// their values and change events (UniRx's UnityUIComponentExtensions observes them; the game places none).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool isOnValue;

        public bool isOn
        {
            get => isOnValue;
            set
            {
                if (isOnValue == value) return;
                isOnValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    // Range 0..1, Unity's default.
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();
        private float sliderValue;

        public float value
        {
            get => sliderValue;
            set
            {
                value = Mathf.Clamp01(value);
                if (sliderValue == value) return;
                sliderValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        public ScrollEvent onValueChanged = new ScrollEvent();
        private float scrollValue;

        public float value
        {
            get => scrollValue;
            set
            {
                value = Mathf.Clamp01(value);
                if (scrollValue == value) return;
                scrollValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    // No layout engine: the normalized position is kept as set.
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public ScrollRectEvent onValueChanged = new ScrollRectEvent();
        private Vector2 position;

        public Vector2 normalizedPosition
        {
            get => position;
            set
            {
                if (position == value) return;
                position = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        private string textValue = string.Empty;

        public string text
        {
            get => textValue;
            set
            {
                value = value ?? string.Empty;
                if (textValue == value) return;
                textValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
