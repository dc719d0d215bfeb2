/*
 * Acts as a configuration that forwards every read, write and reset to one of several
 * sub-configurations, picked by the serialized currentbundleId. OnEnable turns the serialized
 * bundle-id pairs into a dictionary. Each accessor then looks up currentbundleId in that
 * dictionary, so changing CurrentbundleId at runtime redirects all later calls without rebuilding
 * anything. ClearUnused trims the serialized array down to the selected entry and lets that entry
 * clear its own unused data.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Common.Configuration.ScriptableObjects
{
    [CreateAssetMenu(menuName = "AlvoLor/Config/SwitchBetweenConfigScriptableObject")]
    public class SwitchBetweenConfigScriptableObject : AbstractConfigScriptableObject
    {
        /// <summary>
        /// Key into subconfigDico for every accessor; a value absent from the pairs makes each
        /// lookup throw KeyNotFoundException.
        /// </summary>
        [SerializeField] private string currentbundleId;
        [SerializeField] private BundleIdToAbstractConfig[] subconfigs;
        
        /// <summary>
        /// Built only in OnEnable from subconfigs, so later changes to Subconfigs, including those
        /// made by ClearUnused, do not show here until OnEnable runs again.
        /// </summary>
        private Dictionary<string, AbstractConfigScriptableObject> subconfigDico;

        public string CurrentbundleId
        {
            get => currentbundleId;
            set => currentbundleId = value;
        }

        public BundleIdToAbstractConfig[] Subconfigs
        {
            get => subconfigs;
            set => subconfigs = value;
        }

        public void OnEnable()
        {
            subconfigDico = new Dictionary<string, AbstractConfigScriptableObject>();
            // Dictionary.Add throws ArgumentException on a repeated bundleID, so each id must
            // appear once in the pairs.
            for (int i = 0; i < Subconfigs.Length; ++i)
            {
                subconfigDico.Add(Subconfigs[i].bundleID,Subconfigs[i].config);
            } 
        }
        
        /// <summary>
        /// Every Get, Set, Reset and HasKey override below follows the same pattern: one dictionary
        /// lookup on currentbundleId, then the same call on that sub-configuration.
        /// </summary>
        public override string GetString(string key)
        {
            return subconfigDico[currentbundleId].GetString(key);
        }

        public override int GetInt(string key)
        {
            return subconfigDico[currentbundleId].GetInt(key);
        }

        public override bool GetBoolean(string key)
        {
            return subconfigDico[currentbundleId].GetBoolean(key);
        }

        public override float GetFloat(string key)
        {
            return subconfigDico[currentbundleId].GetFloat(key);
        }

        public override Object GetObject(string key)
        {
            return subconfigDico[currentbundleId].GetObject(key);
        }

        public override bool HasKey(string key)
        {
            return subconfigDico[currentbundleId].HasKey(key);
        }

        public override void SetString(string key, string val)
        {
            subconfigDico[currentbundleId].SetString(key, val);
        }

        public override void SetInt(string key, int val)
        {
            subconfigDico[currentbundleId].SetInt(key, val);
        }

        public override void SetFloat(string key, float val)
        {
            subconfigDico[currentbundleId].SetFloat(key, val);
        }

        public override void SetBool(string key, bool val)
        {
            subconfigDico[currentbundleId].SetBool(key, val);
        }
        
        /// <summary>
        /// Both route through the SetBool override, so they also act only on the current
        /// sub-configuration.
        /// </summary>
        public void SetBoolToTrue(string key)
        {
            SetBool(key,true);
        }
        
        public void SetBoolToFalse(string key)
        {
            SetBool(key,false);
        }
        

        public override void SetObject(string key, Object val)
        {
            subconfigDico[currentbundleId].SetObject(key, val);
        }

        public override void ResetString(string key)
        {
            subconfigDico[currentbundleId].ResetString(key);
        }

        public override void ResetInt(string key)
        {
            subconfigDico[currentbundleId].ResetInt(key);
        }

        public override void ResetFloat(string key)
        {
            subconfigDico[currentbundleId].ResetFloat(key);
        }

        public override void ResetBool(string key)
        {
            subconfigDico[currentbundleId].ResetBool(key);
        }

        public override void ResetObject(string key)
        {
            subconfigDico[currentbundleId].ResetObject(key);
        }

        public override void ResetAll()
        {
            subconfigDico[currentbundleId].ResetAll();
        }

        public override void ClearUnused()
        {
            var configToConserv = new BundleIdToAbstractConfig();
        
            // Scans for the entry whose bundleID equals currentbundleId. With [A, B, C] and
            // current B, it keeps B. With current D, the mismatch at the last index logs an error
            // and returns, leaving the array untouched.
            for (int i = 0; i < Subconfigs.Length; ++i)
            {
                if (currentbundleId != Subconfigs[i].bundleID)
                {
                    if (i == Subconfigs.Length-1)
                    {
                        Debug.LogError("No Bundle Id Matches currentbundleId !");
                        return;
                    }
                    continue;
                }

                configToConserv = Subconfigs[i];
                break;
            }

            // Replaces the serialized array with just the kept entry, then lets that
            // sub-configuration clear its own data.
            Subconfigs = new[] {configToConserv};
            configToConserv.config.ClearUnused();
        }
    }
}
