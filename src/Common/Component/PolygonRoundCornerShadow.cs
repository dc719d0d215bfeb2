/*
 * Draws a rounded-rectangle ring that fades from the Graphic's color on an inner contour to full
 * transparency on an outer contour at the rect's edge, leaving the middle empty. OnPopulateMesh
 * computes both contours with the same quarter-circle stepping and fills two parallel arrays
 * through SetUiVertex. It then joins matching vertices of the two contours with quads. SizeShadow
 * sets how far the inner contour is pulled in.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Common.Component
{
    public class PolygonRoundCornerShadow : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
    {
        [Range(0, 1)] public float SizeShadow;
        [Range(0,1)]
        public float RoundEdges = 0.5f;
        [Range(2, 50)]
        public int CornerVertexCount = 8;
        public float minWidth { get; private set; }
        public float preferredWidth { get; private set; }
        public float flexibleWidth { get; private set; }
        public float minHeight { get; private set; }
        public float preferredHeight { get; private set; }
        public float flexibleHeight { get; private set; }
        public int layoutPriority { get; private set; }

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
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect area = GetPixelAdjustedRect();
            Color c1 = this.color;
            Color c2 = this.color;
            c2.a = 0f;
            Vector2 uv = Vector2.zero;
            int vertexCount = CornerVertexCount * 4;
            float centerAngle = Mathf.PI / 2 / (CornerVertexCount - 1);
            float width = area.width * 0.5f;
            float height = area.height * 0.5f;
            // Inner contour half-size. For example, a 200x100 rect with SizeShadow 0.2 gives 80x40
            // against an outer 100x50, a band 20 wide at the sides and 10 at top and bottom.
            // SizeShadow 1 collapses the inner contour to the centre.
            float shadowWidth = (area.width - SizeShadow * area.width) * 0.5f;
            float shadowHeight = (area.height - SizeShadow * area.height) * 0.5f;
            Vector2 center = new Vector2(area.width * 0.5f - area.width * rectTransform.pivot.x, area.height * 0.5f - area.height * rectTransform.pivot.y);
            // Each contour takes its radius from its own shorter half-side, e.g. 20 inner and 25
            // outer at RoundEdges 0.5 in the example above.
            float offsetXcontent = RoundEdges * Mathf.Min(shadowWidth, shadowHeight);
            float offsetXShadow = RoundEdges * Mathf.Min(width, height);
            // Allocated fresh on every rebuild, and every slot is written in the loop below.
            var tabContent = new UIVertex[vertexCount];
            var tabShadow = new UIVertex[vertexCount];
            for (int ii = 0; ii < CornerVertexCount; ++ii)
            {
                float cos = Mathf.Cos(ii * centerAngle);
                float sin = Mathf.Sin(ii * centerAngle);
                Vector2 v11 = new Vector2(-shadowWidth + (1 - cos) * offsetXcontent, shadowHeight - (1 - sin) * offsetXcontent);
                Vector2 v2 = new Vector2(shadowWidth - (1 - sin) * offsetXcontent, shadowHeight - (1 - cos) * offsetXcontent);
                Vector2 v1 = new Vector2(shadowWidth - (1 - cos) * offsetXcontent, -shadowHeight + (1 - sin) * offsetXcontent);
                Vector2 v3 = new Vector2(-shadowWidth + (1 - sin) * offsetXcontent, -shadowHeight + (1 - cos) * offsetXcontent);
                Vector2 v4 = new Vector2(-width + (1 - cos) * offsetXShadow, height - (1 - sin) * offsetXShadow);
                Vector2 v5 = new Vector2(width - (1 - sin) * offsetXShadow, height - (1 - cos) * offsetXShadow);
                Vector2 v6 = new Vector2(width - (1 - cos) * offsetXShadow, -height + (1 - sin) * offsetXShadow);
                Vector2 v7 = new Vector2(-width + (1 - sin) * offsetXShadow, -height + (1 - cos) * offsetXShadow);
                
                // tabShadow receives the inner points in opaque c1 and tabContent the outer points
                // in transparent c2. Both use the same corner order, so index i of one matches
                // index i of the other.
                SetUiVertex(tabShadow, uv, center, c1, ii, v11, v2, v1, v3);
                SetUiVertex(tabContent, uv, center, c2, ii, v4, v5, v6, v7);
            }
            foreach (UIVertex uiVertex in tabShadow)
            {
                vh.AddVert(uiVertex);
            }
            foreach (UIVertex uiVertex in tabContent)
            {
                vh.AddVert(uiVertex);
            }

            // Inner vertices sit at 0..vertexCount-1 and outer ones at
            // vertexCount..2*vertexCount-1. Each step emits two triangles forming the quad inner
            // i, outer i, outer i+1, inner i+1.
            for (int ii = 0; ii < vertexCount - 1; ++ii)
            {
                int i2 = ii + vertexCount;
                int i3 = ii + vertexCount + 1;
                int i4 = ii + 1;
                vh.AddTriangle(ii, i2, i3);
                vh.AddTriangle(ii, i3, i4);
            }
            // The closing quad joins the last points of both contours back to their first points.
            vh.AddTriangle(vertexCount - 1, 2 * vertexCount - 1, vertexCount);
            vh.AddTriangle(vertexCount - 1, vertexCount, 0);
        }

        /// <summary>
        /// Writes one step's four corner points into slots index, index + CornerVertexCount, index
        /// + 2 * CornerVertexCount and index + 3 * CornerVertexCount. Each corner therefore
        /// occupies a contiguous run of the array, all in one colour.
        /// </summary>
        private void SetUiVertex(UIVertex[] tab, Vector2 uv, Vector2 center, Color32 color, int index, Vector2 v1, Vector2 v2, Vector2 v3, Vector2 v4)
        {
            tab[index] = new UIVertex
            {
                position = v1 + center,
                color = color,
                uv0 = uv
            };
            tab[index + CornerVertexCount] = new UIVertex
            {
                position = v2 + center,
                color = color,
                uv0 = uv
            };
            tab[index + CornerVertexCount * 2] = new UIVertex
            {
                position = v3 + center,
                color = color,
                uv0 = uv
            };
            tab[index + CornerVertexCount * 3] = new UIVertex
            {
                position = v4 + center,
                color = color,
                uv0 = uv
            };
        }
    }
}
