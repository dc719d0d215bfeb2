/*
 * Reads remote config values through Firebase Remote Config, choosing on each read between the
 * default namespace and an offline defaults namespace. Both namespaces are seeded with the same
 * local defaults. The namespace is picked by comparing the target application version stored in
 * remote config with the running app version.
 */
using System;
using Firebase.RemoteConfig;
using UnityEngine;

namespace Configuration.Services
{
    public class FirebaseConfigurationService : IConfigurationService
    {
        private const string OfflineDefaultNamespace = "offline_defaults";
        private const string TargetApplicationVersion = "Target_Application_Version";
        
        public FirebaseConfigurationService()
        {
            FirebaseRemoteConfig.SetDefaults(DefaultConfiguration.GetDefaultConfiguration());
            FirebaseRemoteConfig.SetDefaults(DefaultConfiguration.GetDefaultConfiguration(), OfflineDefaultNamespace);
        }

        public string GetStringValue(string key)
        {
            return FirebaseRemoteConfig.GetValue(key, GetCorrectNameSpace()).StringValue;
        }
        
        public long GetLongValue(string key)
        {
            return FirebaseRemoteConfig.GetValue(key, GetCorrectNameSpace()).LongValue;
        }
        
        public double GetDoubleValue(string key)
        {
            return FirebaseRemoteConfig.GetValue(key, GetCorrectNameSpace()).DoubleValue;
        }
        
        /// <summary>
        /// Convert.ToInt32 throws OverflowException when the long value lies outside the int range.
        /// </summary>
        public int GetIntValue(string key)
        {
            return Convert.ToInt32(GetLongValue(key));
        }

        public bool GetBoolValue(string key)
        {
            return FirebaseRemoteConfig.GetValue(key, GetCorrectNameSpace()).BooleanValue;
        }

        public void InitializeDefaultValue()
        {
            FirebaseRemoteConfig.SetDefaults(DefaultConfiguration.GetDefaultConfiguration());
            FirebaseRemoteConfig.SetDefaults(DefaultConfiguration.GetDefaultConfiguration(), OfflineDefaultNamespace);
        }

        /// <summary>
        /// Falls back to the offline namespace when the target version is missing, cannot be parsed
        /// or is lower than the app version. For example, target 1.2 with app 1.3 gives
        /// offline_defaults, while target 1.4 gives the default namespace. Application.version must
        /// parse as a Version, because the constructor throws otherwise.
        /// </summary>
        private static string GetCorrectNameSpace()
        {
            string targetApplicationVersion = FirebaseRemoteConfig.GetValue(TargetApplicationVersion, null).StringValue;
            return targetApplicationVersion == null ||
                   !Version.TryParse(targetApplicationVersion, out var targetVersion) || targetVersion < new Version(Application.version)
                ? OfflineDefaultNamespace
                : null;
        }
    }
}
