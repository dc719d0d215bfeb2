// Stand-in for UnityEngine (the Unity engine): Screen, Camera, Canvas, CanvasGroup, physics bits and the
// types UniRx's triggers name (collisions, colliders, joints), which nothing raises here.
using System.Linq;

namespace UnityEngine
{
    // Host: width, height and safeArea are settable (default 1080 x 1920, safe area the whole screen).
    public static class Screen
    {
        private static Rect? customSafeArea;

        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;

        public static Rect safeArea
        {
            get => customSafeArea ?? new Rect(0f, 0f, width, height);
            set => customSafeArea = value;
        }
    }

    public sealed class Camera : Behaviour
    {
    }

    // A root canvas covers the screen in screen pixels: its RectTransform is centred on the screen, sized
    // screen / scaleFactor and scaled by scaleFactor, each frame (so world space is screen space). Enabling or
    // disabling a canvas sends OnCanvasHierarchyChanged to the scripts below it.
    public sealed class Canvas : Behaviour
    {
        [SerializeField] private float m_ScaleFactor = 1f;

        public float scaleFactor
        {
            get => m_ScaleFactor;
            set => m_ScaleFactor = value;
        }

        public bool isRootCanvas
        {
            get
            {
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    if (t.GetComponent<Canvas>() != null)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        internal override void OnEngineAwake() => FitScreen();

        internal void FitScreen()
        {
            if (!(transform is RectTransform rt) || !isRootCanvas)
            {
                return;
            }

            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width, Screen.height) / m_ScaleFactor;
            rt.localScale = rt.parent == null ? Vector3.one * m_ScaleFactor : Vector3.one;
            rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, rt.position.z);
        }

        internal override void OnEnabledChanged()
        {
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                return;
            }

            foreach (var mb in gameObject.Tree(false).SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray())
            {
                if (mb.awakened && !mb.destroyed)
                {
                    Messages.Send(mb, "OnCanvasHierarchyChanged");
                }
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;

        public bool ignoreParentGroups { get; set; }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
    }

    public class Collision
    {
    }

    public class Collision2D
    {
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class Joint2D : Behaviour
    {
    }
}
