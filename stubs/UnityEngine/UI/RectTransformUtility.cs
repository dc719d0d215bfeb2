// Stand-in for UnityEngine (the Unity engine): RectTransformUtility. No camera projection: a screen point
// is the world point (x, y), looked at along +z, and is met on the plane of the RectTransform.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!LocalHit(rect, screenPoint, out Vector3 local))
            {
                return false;
            }

            localPoint = local;
            return true;
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            if (!LocalHit(rect, screenPoint, out Vector3 local))
            {
                return false;
            }

            worldPoint = rect.TransformPoint(local);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local) && rect.rect.Contains(local);
        }

        // Where the ray through (x, y) along +z meets the rect's plane (local z = 0), in local coordinates.
        private static bool LocalHit(RectTransform rect, Vector2 screenPoint, out Vector3 local)
        {
            Vector3 a = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            Vector3 b = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 1f));
            local = a;
            float dz = b.z - a.z;
            if (Math.Abs(dz) < 1e-6f)
            {
                return false;
            }

            local = a + (b - a) * (-a.z / dz);
            local.z = 0f;
            return true;
        }
    }
}
