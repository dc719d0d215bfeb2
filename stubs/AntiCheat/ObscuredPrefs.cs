// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (protected player prefs): kept in UnityEngine.PlayerPrefs;
// the obscuring is only a prefix on the key (KeyPrefix), so the values stay apart from plain prefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public const string KeyPrefix = "obscured.";

        public static bool HasKey(string key) => PlayerPrefs.HasKey(KeyPrefix + key);

        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(KeyPrefix + key, value);

        public static int GetInt(string key) => PlayerPrefs.GetInt(KeyPrefix + key);

        public static void SetString(string key, string value) => PlayerPrefs.SetString(KeyPrefix + key, value);

        public static string GetString(string key) => PlayerPrefs.GetString(KeyPrefix + key);

        public static void Save() => PlayerPrefs.Save();
    }
}
