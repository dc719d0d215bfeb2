// Stand-in for UnityEngine.UI (Unity UI): UIVertex and the VertexHelper that OnPopulateMesh fills.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Only position, colour and uv0 are kept; Unity's UIVertex also carries a normal, a tangent
    /// and further uv channels.
    /// </summary>
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }

    public class VertexHelper
    {
        private readonly List<UIVertex> vertexList = new List<UIVertex>();
        private readonly List<int> indexList = new List<int>();

        public int currentVertCount => vertexList.Count;
        public int currentIndexCount => indexList.Count;

        // Read access for the host and tests: three indices a triangle.
        public IReadOnlyList<UIVertex> vertices => vertexList;
        public IReadOnlyList<int> indices => indexList;

        public void Clear()
        {
            vertexList.Clear();
            indexList.Clear();
        }

        public void AddVert(UIVertex v)
        {
            vertexList.Add(v);
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            AddVert(new UIVertex { position = position, color = color, uv0 = uv0 });
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            indexList.Add(idx0);
            indexList.Add(idx1);
            indexList.Add(idx2);
        }
    }
}
