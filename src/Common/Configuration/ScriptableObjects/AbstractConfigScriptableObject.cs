/*
 * Declares a keyed configuration asset with typed getters, setters and per-key resets for string,
 * int, float, bool and object values, plus ResetAll and ClearUnused. Subclasses decide how the
 * values are stored.
 */
using UnityEngine;

namespace Common.Configuration.ScriptableObjects
{
    [System.Serializable]
    public abstract class AbstractConfigScriptableObject : ScriptableObject
    {
        public abstract bool HasKey(string key);
        public abstract string GetString(string key);
        public abstract int GetInt(string key);
        public abstract float GetFloat(string key);
        /// <summary>
        /// Casts the untyped GetObject result. A stored object of another type throws
        /// InvalidCastException, while null comes back as null.
        /// </summary>
        public virtual T GetObject<T>(string key) where T : UnityEngine.Object
        {
            return (T)GetObject(key);
        }
        public abstract bool GetBoolean(string key);
        public abstract UnityEngine.Object GetObject(string key);
        public abstract void SetString(string key, string val);
        public abstract void SetInt(string key, int val);
        public abstract void SetFloat(string key, float val);
        public abstract void SetBool(string key, bool val);
        public abstract void SetObject(string key, UnityEngine.Object val);
        public abstract void ResetString(string key);
        public abstract void ResetInt(string key);
        public abstract void ResetFloat(string key);
        public abstract void ResetBool(string key);
        public abstract void ResetObject(string key);
        public abstract void ResetAll();
        public abstract void ClearUnused();
    }
}
