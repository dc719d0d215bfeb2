/*
 * Draws a single quad over the graphic's pixel-adjusted rect, with each corner moved by its own
 * public offset, in the graphic's color with zero UVs.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/PloygonAnimableQuad")]
	public class PolygonAnimableQuad : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
	{
		public Vector3 topLeft = Vector3.zero;

		public Vector3 topRight = Vector3.zero;

		public Vector3 bottomLeft = Vector3.zero;

		public Vector3 bottomRight = Vector3.zero;

		/// <summary>
		/// These layout values are never set, so they stay at zero, and both CalculateLayoutInput
		/// methods are empty.
		/// </summary>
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
			Rect pixelAdjustedRect = GetPixelAdjustedRect();
			Color32 color = base.color;
			vh.Clear();
			Vector2 uv = new Vector2(0f, 0f);
			float left = pixelAdjustedRect.x;
			float right = pixelAdjustedRect.x + pixelAdjustedRect.width;
			float top = pixelAdjustedRect.y + pixelAdjustedRect.height;
			float bottom = pixelAdjustedRect.y;
			// Vertices go clockwise from top-left. For example, a rect at x -50, y -25, size 100
			// by 50 with topLeft (10, 0, 0) puts vertex 0 at (-40, 25, 0).
			vh.AddVert(new Vector3(left, top, 0f) + topLeft, color, uv);
			vh.AddVert(new Vector3(right, top, 0f) + topRight, color, uv);
			vh.AddVert(new Vector3(right, bottom, 0f) + bottomRight, color, uv);
			vh.AddVert(new Vector3(left, bottom, 0f) + bottomLeft, color, uv);
			// The two triangles share the diagonal from vertex 0 to vertex 2.
			vh.AddTriangle(0, 1, 2);
			vh.AddTriangle(0, 2, 3);
		}
	}
}
