/*
 * Merges several configurations into one by searching its serialized subconfigs array in order for
 * each key. Reads and writes go to the first sub-configuration whose HasKey is true, and they
 * throw KeyNotFoundException when none has the key, so earlier entries shadow later ones with the
 * same key. Resets instead reach every sub-configuration that holds the key. ResetAll and
 * ClearUnused pass straight through to all of them. Because each lookup relies on a child's
 * HasKey, a child that reports false is never read or written for that key.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Common.Configuration.ScriptableObjects
{
    [CreateAssetMenu(menuName = "AlvoLor/Config/UnionConfigScriptableObject")]
    public class UnionConfigScriptableObject : AbstractConfigScriptableObject
    {
        /// <summary>
        /// Order matters: with [A, B] both holding "speed", GetInt and SetInt touch only A, while
        /// ResetInt resets the key in both A and B.
        /// </summary>
        [SerializeField] private AbstractConfigScriptableObject[] subconfigs;

        /// <summary>
        /// Each getter checks HasKey before calling the child, so a child's own handling of absent
        /// keys is never reached, and an empty array always ends in the throw.
        /// </summary>
        public override string GetString(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    return subconfigs[i].GetString(key);
                }
            }

            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override int GetInt(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    return subconfigs[i].GetInt(key);
                }
            }

            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override bool GetBoolean(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    return subconfigs[i].GetBoolean(key);
                }
            }

            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override float GetFloat(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    return subconfigs[i].GetFloat(key);
                }
            }

            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override Object GetObject(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    return subconfigs[i].GetObject(key);
                }
            }

            throw new KeyNotFoundException($"Key : {key} not found");
        }

        /// <summary>
        /// True as soon as any child has the key. False for an empty array, which is exactly the
        /// case where the getters and setters throw.
        /// </summary>
        public override bool HasKey(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Setters only update a key that already exists somewhere and never add a new one. The
        /// return after the first match leaves any later duplicates unchanged.
        /// </summary>
        public override void SetString(string key, string val)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].SetString(key,val);
                    return;
                }
            }
            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override void SetInt(string key, int val)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].SetInt(key,val);
                    return;
                }
            }
            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override void SetFloat(string key, float val)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].SetFloat(key,val);
                    return;
                }
            }
            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override void SetBool(string key, bool val)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].SetBool(key,val);
                    return;
                }
            }
            throw new KeyNotFoundException($"Key : {key} not found");
        }

        public override void SetObject(string key, Object val)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].SetObject(key,val);
                    return;
                }
            }
            throw new KeyNotFoundException($"Key : {key} not found");
        }

        /// <summary>
        /// Unlike the getters and setters, this loop has no return, so every child holding the key
        /// is reset. A key held by no child is ignored without an exception.
        /// </summary>
        public override void ResetString(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].ResetString(key);
                }
            }
        }

        public override void ResetInt(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].ResetInt(key);
                }
            }
        }

        public override void ResetFloat(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].ResetFloat(key);
                }
            }
        }

        public override void ResetBool(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].ResetBool(key);
                }
            }
        }

        public override void ResetObject(string key)
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                if (subconfigs[i].HasKey(key))
                {
                    subconfigs[i].ResetObject(key);
                }
            }
        }

        /// <summary>
        /// Resets every child without checking keys.
        /// </summary>
        public override void ResetAll()
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                subconfigs[i].ResetAll();
            }
        }

        /// <summary>
        /// Each child decides for itself what counts as unused.
        /// </summary>
        public override void ClearUnused()
        {
            for (int i = 0; i < subconfigs.Length; ++i)
            {
                subconfigs[i].ClearUnused();
            }
        }
    }
}
