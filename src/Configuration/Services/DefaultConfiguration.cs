/*
 * Local remote config defaults; each call builds a new dictionary, so callers cannot alter what
 * others receive.
 */
using System.Collections.Generic;

namespace Configuration.Services
{
    public static class DefaultConfiguration
    {
        public static Dictionary<string, object> GetDefaultConfiguration()
        {
            return new Dictionary<string, object>
            {
                {"ad_banner_enabled", false}
            };
        }
    }
}
