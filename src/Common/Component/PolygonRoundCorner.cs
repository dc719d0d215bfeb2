/*
 * Builds a rounded-rectangle UI mesh as a triangle fan from the rect's centre, with a vertical
 * gradient from ColorUp at the top edge to ColorDown at the bottom. OnPopulateMesh sizes the
 * corners from RoundEdges and writes CornerVertexCount points per quarter-circle corner into a
 * reused array. It then fans triangles around the centre vertex. SetColors and SetUniColor mark
 * the graphic dirty, which triggers that rebuild.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.Component
{
    public class PolygonRoundCorner : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
    {
        [SerializeField] private Color ColorUp;
        [SerializeField] private Color ColorDown;
        [Range(0,1)]
        public float RoundEdges = 0.5f;
        /// <summary>
        /// At least 2, since the angle step divides by CornerVertexCount - 1.
        /// </summary>
        [Range(2, 50)]
        public int CornerVertexCount = 8;
        public float minWidth { get; private set; }
        public float preferredWidth { get; private set; }
        public float flexibleWidth { get; private set; }
        public float minHeight { get; private set; }
        public float preferredHeight { get; private set; }
        public float flexibleHeight { get; private set; }
        public int layoutPriority { get; private set; }

        /// <summary>
        /// Reused between rebuilds unless CornerVertexCount changes. Slot 0 is the centre, followed
        /// by four runs of corner points.
        /// </summary>
        private UIVertex[] vertex;

        public void CalculateLayoutInputHorizontal()
        {

        }

        public void CalculateLayoutInputVertical()
        {

        }

        public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            return true;
        }
        public void SetUniColor(Color color)
        {
            ColorUp = color;
            ColorDown = color;
            SetAllDirty();
        }
        public void SetColors(Color up, Color down)
        {
            ColorUp = up;
            ColorDown = down;
            SetAllDirty();
        }
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect area = GetPixelAdjustedRect();

            // When the two colours match, the Graphic's own color drives both ends instead, so
            // tweening color (as DOColor does) recolours the shape. Otherwise color is ignored.
            Color c1 = (Color32)ColorUp == ColorDown ? this.color : ColorUp;
            Color c2 = (Color32)ColorUp == ColorDown ? this.color : ColorDown;


            Vector2 uv = Vector2.zero;
            int vertexCount = CornerVertexCount * 4;
            float centerAngle = Mathf.PI / 2 / (CornerVertexCount - 1);
            float width = area.width * 0.5f;
            float height = area.height * 0.5f;
            Vector2 center = new Vector2(width - area.width * rectTransform.pivot.x, height - area.height * rectTransform.pivot.y);
            // Corner radius is RoundEdges times half the shorter side. For example, 200x100 at 0.5
            // gives 0.5 * 50 = 25, and at 1 the short ends become full semicircles.
            float offsetX = RoundEdges * Mathf.Min(width, height);


            if (vertex == null || vertex.Length != vertexCount + 1)
            {
                vertex = new UIVertex[vertexCount + 1];
            }
            Color32 preCenter = Color32.Lerp(c1, c2, 0.5f);
            vertex[0] = new UIVertex
            {
                color = preCenter,
                position = center,
                uv0 = uv
            };

            // The angle runs from 0 to pi/2. At ii = 0 the top-left point lies on the left edge
            // (-width, height - offsetX), and at the last ii it lies on the top edge. The rim
            // therefore runs clockwise: top-left, top-right, bottom-right, bottom-left.
            for (int ii = 0; ii < CornerVertexCount; ++ii)
            {
                float cos = Mathf.Cos(ii * centerAngle);
                float sin = Mathf.Sin(ii * centerAngle);
                Vector2 v1 = new Vector2(-width + (1 - cos) * offsetX, height - (1 - sin) * offsetX);
                Vector2 v2 = new Vector2(width - (1 - sin) * offsetX, height - (1 - cos) * offsetX);
                Vector2 v3 = new Vector2(width - (1 - cos) * offsetX, -height + (1 - sin) * offsetX);
                Vector2 v4 = new Vector2(-width + (1 - sin) * offsetX, -height + (1 - cos) * offsetX);

                // Gradient weight is the point's height from the middle relative to half the
                // height. The top edge gets full c1, and a point halfway up lands halfway between
                // the midpoint colour and c1.
                vertex[1 + ii] = new UIVertex
                {
                    position = v1 + center,
                    color = Color32.Lerp(preCenter, c1, Mathf.Abs(v1.y / height)),
                    uv0 = uv
                };
                vertex[1 + ii + CornerVertexCount] = new UIVertex
                {
                    position = v2 + center,
                    color = Color32.Lerp(preCenter, c1, Mathf.Abs(v2.y / height)),
                    uv0 = uv
                };
                vertex[1 + ii + CornerVertexCount * 2] = new UIVertex
                {
                    position = v3 + center,
                    color = Color32.Lerp(preCenter, c2, Mathf.Abs(v3.y / height)),
                    uv0 = uv
                };
                vertex[1 + ii + CornerVertexCount * 3] = new UIVertex
                {
                    position = v4 + center,
                    color = Color32.Lerp(preCenter, c2, Mathf.Abs(v4.y / height)),
                    uv0 = uv
                };
            }

            foreach (UIVertex uiVertex in vertex)
            {
                vh.AddVert(uiVertex);
            }

            // Fans over rim vertices 1..vertexCount, and the last triangle closes the loop back to
            // vertex 1. For example, 8 points per corner gives 32 triangles.
            for (int ii = 0; ii < vertexCount - 1; ++ii)
            {
                vh.AddTriangle(0, ii + 1, ii + 2);
            }
            vh.AddTriangle(0, vertexCount, 1);
        }
    }
}
