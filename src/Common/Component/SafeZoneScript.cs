/*
 * Each frame reads the injected safe area and enables the RectMask2D only while the root canvas is
 * enabled and the area differs from the full screen. When the area changes, it fits
 * rectTransform's anchors to the area and scales the CanvasScaler's reference resolution to match.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Zenject;

namespace Common.Component
{
    public class SafeZoneScript : MonoBehaviour
    {
        [SerializeField]
        private RectTransform rectTransform;

        [SerializeField]
        private RectMask2D rectMask2D;

        [SerializeField]
        private CanvasScaler canvasScaler;

        [Inject]
        private ISafeAreaProvider safeAreaProvider;

        private Canvas rootCanvas;
        private Rect lastSafeArea;
        private Vector2 originalReferenceResolution;

        protected void Awake()
        {
            // First throws if no parent Canvas is a root canvas.
            this.rootCanvas = GetComponentsInParent<Canvas>().First(canvas => canvas.isRootCanvas);
        }
        protected void Start()
        {
            if (canvasScaler == null)
            {
                return;
            }
            // Captured before the first Update, so ApplySafeArea scales from the authored value
            // rather than from an already adjusted one.
            this.originalReferenceResolution = canvasScaler.referenceResolution;
        }
        /// <summary>
        /// Example: a 1080x2400 screen with area (0, 100, 1080, 2200) gives anchors (0, 0.042) to
        /// (1, 0.958), and a 1080x1920 reference resolution becomes about 1080 x 2094.5.
        /// </summary>
        private void ApplySafeArea(Rect area)
        {
            Vector2 anchorMin = area.position;
            Vector2 anchorMax = area.position + area.size;
            anchorMin.x /= Screen.width;
            anchorMin.y /= Screen.height;
            anchorMax.x /= Screen.width;
            anchorMax.y /= Screen.height;

            if (rectTransform != null)
            {
                rectTransform.anchorMin = anchorMin;
                rectTransform.anchorMax = anchorMax;
            }

            if (canvasScaler != null)
            {
                canvasScaler.referenceResolution = new Vector2(
                    originalReferenceResolution.x / area.size.x * Screen.width,
                    originalReferenceResolution.y / area.size.y * Screen.height);
            }
        }

        void Update()
        {
            CheckEnable();
        }

        private void CheckEnable()
        {
            var rect = safeAreaProvider.SafeArea;

            if (rectMask2D != null)
            {
                bool isCanvasEnable = rootCanvas == null || rootCanvas.enabled;
                rectMask2D.enabled = isCanvasEnable && rect != new Rect(0, 0, Screen.width, Screen.height);
            }

            // lastSafeArea starts as a zero rect, so the first frame applies the area.
            if (rect == lastSafeArea)
            {
                return;
            }

            lastSafeArea = rect;
            ApplySafeArea(rect);
        }
    }
}
