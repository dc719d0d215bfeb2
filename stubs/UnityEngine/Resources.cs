// Stand-in for UnityEngine (the Unity engine): Resources. There are no assets: a Sprite or Texture2D asked
// for is a blank placeholder named by its path (missing art), the same object for the same path.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (!Loaded.TryGetValue(path, out var asset) || asset == null)
            {
                var texture = new Texture2D(4, 4) { name = path };
                asset = typeof(T).IsAssignableFrom(typeof(Sprite))
                    ? Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f))
                    : texture;
                asset.name = path;
                Loaded[path] = asset;
            }

            return asset as T;
        }

        internal static void Clear() => Loaded.Clear();
    }
}
