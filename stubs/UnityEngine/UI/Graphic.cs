// Stand-in for UnityEngine.UI (Unity UI): Graphic, MaskableGraphic, Image and Text.
// Nothing is rendered: the mesh a Graphic would draw is built by OnPopulateMesh when read (Graphic.mesh)
// and the dirty marks only call the registered callbacks.
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static Material defaultGraphicMaterial;

        private readonly VertexHelper vertexHelper = new VertexHelper();
        private Color graphicColor = Color.white;
        private Material graphicMaterial;
        private bool verticesDirty = true;
        private Rect builtRect;
        private UnityAction onDirtyLayout;
        private UnityAction onDirtyVertices;
        private UnityAction onDirtyMaterial;

        public bool raycastTarget { get; set; } = true;

        public virtual Color color
        {
            get => graphicColor;
            set
            {
                if (graphicColor.Equals(value)) return;
                graphicColor = value;
                SetVerticesDirty();
            }
        }

        public RectTransform rectTransform => transform as RectTransform;

        // The nearest enabled Canvas above.
        public Canvas canvas => GetComponentsInParent<Canvas>().FirstOrDefault(c => c.enabled);

        // One material shared by every graphic without its own, as Unity's default UI material.
        public virtual Material defaultMaterial
        {
            get
            {
                if (defaultGraphicMaterial == null)
                {
                    defaultGraphicMaterial = new Material();
                }

                return defaultGraphicMaterial;
            }
        }

        public virtual Material material
        {
            get => graphicMaterial != null ? graphicMaterial : defaultMaterial;
            set
            {
                if (graphicMaterial == value) return;
                graphicMaterial = value;
                SetMaterialDirty();
            }
        }

        // No material modifiers (masks): the material itself.
        public virtual Material materialForRendering => material;

        // Host/tests: the mesh the canvas would draw now; OnPopulateMesh runs again when dirty or resized.
        public VertexHelper mesh
        {
            get
            {
                Rect rect = rectTransform.rect;
                if (verticesDirty || rect != builtRect)
                {
                    verticesDirty = false;
                    builtRect = rect;
                    vertexHelper.Clear();
                    OnPopulateMesh(vertexHelper);
                }

                return vertexHelper;
            }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
            if (IsActive()) onDirtyLayout?.Invoke();
        }

        public virtual void SetVerticesDirty()
        {
            verticesDirty = true;
            if (IsActive()) onDirtyVertices?.Invoke();
        }

        public virtual void SetMaterialDirty()
        {
            if (IsActive()) onDirtyMaterial?.Invoke();
        }

        public void RegisterDirtyLayoutCallback(UnityAction action) => onDirtyLayout += action;
        public void UnregisterDirtyLayoutCallback(UnityAction action) => onDirtyLayout -= action;
        public void RegisterDirtyVerticesCallback(UnityAction action) => onDirtyVertices += action;
        public void UnregisterDirtyVerticesCallback(UnityAction action) => onDirtyVertices -= action;
        public void RegisterDirtyMaterialCallback(UnityAction action) => onDirtyMaterial += action;
        public void UnregisterDirtyMaterialCallback(UnityAction action) => onDirtyMaterial -= action;

        // No pixel snapping: the RectTransform's rect.
        public Rect GetPixelAdjustedRect() => rectTransform.rect;

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            SetVerticesDirty();
            SetLayoutDirty();
        }

        // A quad over the rect in the graphic's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin, 0f), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax, 0f), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax, 0f), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin, 0f), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    // Drawn as the base quad (uv 0..1 over the sprite).
    public class Image : MaskableGraphic
    {
        private Sprite imageSprite;

        public Sprite sprite
        {
            get => imageSprite;
            set
            {
                if (imageSprite == value) return;
                imageSprite = value;
                SetAllDirty();
            }
        }
    }

    public class Text : MaskableGraphic
    {
        private string textValue = string.Empty;

        public virtual string text
        {
            get => textValue;
            set
            {
                value = value ?? string.Empty;
                if (textValue == value) return;
                textValue = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        // No fonts: the text itself is the state to read; it draws no quads.
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
