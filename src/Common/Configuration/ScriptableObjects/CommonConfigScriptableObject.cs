/*
 * Stores typed configuration values authored as a list of key/value-union entries and serves them
 * through a dictionary rebuilt from that list in OnEnable. Getters and setters work only on the
 * dictionary, so runtime changes leave the authored list untouched. The Reset methods copy values
 * back from the list by key. GetString also expands {key} placeholders with other string values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Common.Configuration.ScriptableObjects
{
    [CreateAssetMenu(menuName = "AlvoLor/Config/CommonConfigScriptableObject")]
    public class CommonConfigScriptableObject : AbstractConfigScriptableObject
    {
        /// <summary>
        /// Holds one value of any supported kind. valueType marks which field counts, and in this
        /// class only ClearUnused reads it.
        /// </summary>
        [Serializable]
        public class ValueUnion
        {
            public string stringValue;
            public int intValue;
            public float floatValue;
            public bool boolValue;
            public UnityEngine.Object objectValue;
            public ValueTypeEnum valueType;

            public void ClearUnused()
            {
                // Keeps the field named by valueType and resets every other field to its default.
                // For example, an intValue entry ends with a null string, 0 float, false bool and
                // null object.
                this.intValue = valueType == ValueTypeEnum.intValue ? this.intValue : 0;
                this.stringValue = valueType == ValueTypeEnum.stringValue ? this.stringValue : null;
                this.floatValue = valueType == ValueTypeEnum.floatValue ? this.floatValue : 0;
                this.boolValue = valueType == ValueTypeEnum.boolValue && this.boolValue;
                this.objectValue = valueType == ValueTypeEnum.objectValue ? this.objectValue : null;
            }
        }

        [Serializable]
        public class KeyValueValueUnion
        {
            public string key;
            public ValueUnion value;

            public void ClearUnused()
            {
                this.value.ClearUnused();
            }
        }

        public enum ValueTypeEnum
        {
            stringValue,
            intValue,
            floatValue,
            boolValue,
            objectValue
        }

        /// <summary>
        /// Authored entries, the source for OnEnable and for every reset.
        /// </summary>
        [SerializeField]
        private List<KeyValueValueUnion> unionParameters;

        /// <summary>
        /// Unity does not serialize Dictionary fields, so this is rebuilt from unionParameters in
        /// OnEnable. Its values are the same ValueUnion instances as the list's.
        /// </summary>
        [SerializeField]
        private Dictionary<string, ValueUnion> unionDico;

        public void OnEnable()
        {
            if (this.unionParameters != null)
            {
                // ToDictionary throws on a duplicate or null key. If unionParameters is null, the
                // dictionary is not built and lookups fail.
                this.unionDico = unionParameters.ToDictionary(kv => kv.key, kv => kv.value);
            }
        }

        public override string GetString(string key)
        {
            // A missing key throws KeyNotFoundException, as in the other getters.
            string str = this.unionDico[key].stringValue;
            // Each innermost {name} whose name is a key is replaced by that key's own expanded
            // string. For example, "Hi {user}" with user = "Bob" gives "Hi Bob", and unknown names
            // stay as written.
            MatchCollection matches = Regex.Matches(str, @"{[^{}]*}");
            for (int i = 0; i < matches.Count; i++)
            {
                Match match = matches[i];
                string innerKey = match.Value.Substring(1, match.Value.Length - 2);
                if (this.HasKey(innerKey))
                {
                    // Replace swaps every occurrence at once, so later matches of a repeated
                    // placeholder find nothing left to replace.
                    str = str.Replace(match.Value, this.GetString(innerKey));
                }
            }
            return str;
        }
        public override int GetInt(string key)
        {
            return this.unionDico[key].intValue;
        }
        public override bool GetBoolean(string key)
        {
            return this.unionDico[key].boolValue;
        }
        public override float GetFloat(string key)
        {
            return this.unionDico[key].floatValue;
        }
        public override UnityEngine.Object GetObject(string key)
        {
            return this.unionDico[key].objectValue;
        }
        public override bool HasKey(string key)
        {
            return this.unionDico.ContainsKey(key);
        }
        public override void SetString(string key, string val)
        {
            // Adds or overwrites only the dictionary entry with a fresh union, leaving the other
            // fields and valueType at their defaults.
            this.unionDico[key] = new ValueUnion { stringValue = val };
        }
        public override void SetInt(string key, int val)
        {
            this.unionDico[key] = new ValueUnion { intValue = val };
        }
        public override void SetFloat(string key, float val)
        {
            this.unionDico[key] = new ValueUnion { floatValue = val };
        }
        public override void SetBool(string key, bool val)
        {
            this.unionDico[key] = new ValueUnion { boolValue = val };
        }
        public override void SetObject(string key, UnityEngine.Object val)
        {
            this.unionDico[key] = new ValueUnion { objectValue = val };
        }
        public override void ResetString(string key)
        {
            // Looks the key up in the authored list, not the dictionary. A key added only through
            // a setter therefore logs an error and is left unchanged.
            KeyValueValueUnion kv = this.unionParameters.FirstOrDefault(currKv => currKv.key == key);
            if (kv == null)
            {
                Debug.LogErrorFormat(this, "Trying to reset key : {0} but it was not found !", key);
                return;
            }
            this.unionDico[key] = new ValueUnion { stringValue = kv.value.stringValue };
        }
        public override void ResetInt(string key)
        {
            KeyValueValueUnion kv = this.unionParameters.FirstOrDefault(currKv => currKv.key == key);
            if (kv == null)
            {
                Debug.LogErrorFormat(this, "Trying to reset key : {0} but it was not found !", key);
                return;
            }
            this.unionDico[key] = new ValueUnion { intValue = kv.value.intValue };
        }
        public override void ResetFloat(string key)
        {
            KeyValueValueUnion kv = this.unionParameters.FirstOrDefault(currKv => currKv.key == key);
            if (kv == null)
            {
                Debug.LogErrorFormat(this, "Trying to reset key : {0} but it was not found !", key);
                return;
            }
            this.unionDico[key] = new ValueUnion { floatValue = kv.value.floatValue };
        }
        public override void ResetBool(string key)
        {
            KeyValueValueUnion kv = this.unionParameters.FirstOrDefault(currKv => currKv.key == key);
            if (kv == null)
            {
                Debug.LogErrorFormat(this, "Trying to reset key : {0} but it was not found !", key);
                return;
            }
            this.unionDico[key] = new ValueUnion { boolValue = kv.value.boolValue };
        }
        public override void ResetObject(string key)
        {
            KeyValueValueUnion kv = this.unionParameters.FirstOrDefault(currKv => currKv.key == key);
            if (kv == null)
            {
                Debug.LogErrorFormat(this, "Trying to reset key : {0} but it was not found !", key);
                return;
            }
            this.unionDico[key] = new ValueUnion { objectValue = kv.value.objectValue };
        }

        public override void ResetAll()
        {
            for (int i = 0; i < this.unionParameters.Count; i++)
            {
                KeyValueValueUnion kv = this.unionParameters[i];
                // Puts the authored ValueUnion instances themselves back into the dictionary. Keys
                // added only by setters remain.
                this.unionDico[kv.key] = kv.value;
            }
        }

        public override void ClearUnused()
        {
            // Touches only the list's entries. These changes also reach dictionary values that
            // still share those instances.
            for (int i = 0; i < this.unionParameters.Count; i++)
            {
                this.unionParameters[i].ClearUnused();
            }
        }
    }
}
