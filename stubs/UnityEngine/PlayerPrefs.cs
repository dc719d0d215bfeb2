// Stand-in for UnityEngine (the Unity engine): PlayerPrefs, kept in PlayerPrefs.json under
// Application.persistentDataPath (read on first use, written by Save).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Store store;
        private static string storePath;

        private sealed class Store
        {
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        // Loaded again when persistentDataPath changes.
        private static Store Data
        {
            get
            {
                if (store == null || storePath != FilePath)
                {
                    storePath = FilePath;
                    store = File.Exists(storePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(storePath)) : new Store();
                }

                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.Ints.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value) => Set(Data.Ints, key, value);

        public static float GetFloat(string key, float defaultValue = 0f) => Data.Floats.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetFloat(string key, float value) => Set(Data.Floats, key, value);

        public static string GetString(string key, string defaultValue = "") => Data.Strings.TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetString(string key, string value) => Set(Data.Strings, key, value);

        public static bool HasKey(string key) => Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
        }

        public static void DeleteAll() => store = new Store();

        /// <summary>
        /// Only this call writes the file; Unity also writes PlayerPrefs to disk on its own when
        /// the application quits.
        /// </summary>
        public static void Save()
        {
            var data = Data;
            Directory.CreateDirectory(Path.GetDirectoryName(storePath));
            File.WriteAllText(storePath, JsonConvert.SerializeObject(data, Formatting.Indented));
        }

        // Unsaved changes are dropped, as when the app is killed.
        internal static void ClearCache() => store = null;

        // A key holds one type: setting it as another type replaces it.
        private static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            DeleteKey(key);
            into[key] = value;
        }
    }
}
