// Stand-in for UnityEngine.UI (Unity UI): Selectable and Button (a click invokes onClick).
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        // As Unity: also false under an enabled CanvasGroup that is not interactable (up to one ignoring its parents).
        public virtual bool IsInteractable()
        {
            if (!interactable)
            {
                return false;
            }

            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable)
                    {
                        return false;
                    }

                    if (group.ignoreParentGroups)
                    {
                        return true;
                    }
                }
            }

            return true;
        }
    }

    // Host/tests click with ExecuteEvents.Execute(go, new PointerEventData(), ExecuteEvents.pointerClickHandler)
    // or button.OnPointerClick(new PointerEventData()): onClick runs if the button is active, enabled and interactable.
    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable())
            {
                return;
            }

            onClick.Invoke();
        }
    }
}
