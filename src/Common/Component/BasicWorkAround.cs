using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Common.Component
{
    /// <summary>
    /// Basic workaround that disable a behaviour, in this case for Image and Text asset.
    /// Prevents weird graphical bug when you use a camera for the canvas and you disable the image component.
    /// </summary>
    public abstract class BasicWorkAround : UIBehaviour
    {
        private Canvas rootCanvas;

        private Coroutine routine;

        protected override void Awake()
        {
            rootCanvas = GetComponentsInParent<Canvas>().First(canvas => canvas.isRootCanvas);
            
            if (isActiveAndEnabled) CheckEnable();
        }

        protected override void OnCanvasHierarchyChanged()
        {
            CheckEnable();
        }

        private void CheckEnable()
        {
            if (Behaviour() == null || rootCanvas == null) return;

            if (routine != null) StopCoroutine(routine);
            
            if (isActiveAndEnabled)
            {
                //If the root canvas is disabled, the behaviour follows its state on the next frame.
                if (rootCanvas.enabled)
                {
                    Behaviour().enabled = true;
                    return;
                }
                
                routine = StartCoroutine(DisableBehaviourCoroutine());
            }
        }

        protected abstract Behaviour Behaviour();

        private IEnumerator DisableBehaviourCoroutine()
        {
            yield return null;
            Behaviour().enabled = rootCanvas.enabled;
        }
    }
}
