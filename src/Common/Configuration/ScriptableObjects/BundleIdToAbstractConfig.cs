/*
 * Serializable pairing of a bundle ID string with the configuration asset used for that bundle.
 */
using System;

namespace Common.Configuration.ScriptableObjects
{
    [Serializable]
    public struct BundleIdToAbstractConfig
    {
        public string                     bundleID;
        public AbstractConfigScriptableObject config;
    }
}
