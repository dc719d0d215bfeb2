// Stand-in for Firebase Remote Config (the old static API): defaults per namespace; FetchAsync reads the
// "server" values from a local JSON file, ActivateFetched makes them the active values, which GetValue
// prefers to the defaults. The file (ReplacementFilePath, set by the host; default remoteConfig.json under
// Application.streamingAssetsPath) is one JSON object: a property whose value is an object is a namespace
// of its own ("" being the default namespace), any other property is a key of the default namespace:
//   {"ad_banner_enabled": true, "offline_defaults": {"ad_banner_enabled": false}}
// A missing or unreadable file makes the fetch fail (a faulted Task), as when offline. The fetch runs on a
// pool thread (Task.Run); the continuation comes back where the caller's TaskScheduler says.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.RemoteConfig
{
    public struct ConfigSettings
    {
        public bool IsDeveloperMode { get; set; }
    }

    public struct ConfigValue
    {
        private static readonly string[] TrueValues = { "1", "true", "t", "yes", "y", "on" };

        internal ConfigValue(string value)
        {
            StringValue = value ?? string.Empty;
        }

        public string StringValue { get; }

        public long LongValue => StringValue.Length == 0 ? 0 : long.Parse(StringValue, CultureInfo.InvariantCulture);

        public double DoubleValue => StringValue.Length == 0 ? 0 : double.Parse(StringValue, CultureInfo.InvariantCulture);

        public bool BooleanValue => TrueValues.Contains(StringValue.ToLowerInvariant());
    }

    public static class FirebaseRemoteConfig
    {
        private static readonly object Gate = new object();
        private static readonly Dictionary<string, Dictionary<string, string>> defaults = new Dictionary<string, Dictionary<string, string>>();
        private static Dictionary<string, Dictionary<string, string>> active = new Dictionary<string, Dictionary<string, string>>();
        private static Dictionary<string, Dictionary<string, string>> fetched;
        private static ConfigSettings settings;

        // Stand-in only: the file that replaces the server; null means remoteConfig.json in StreamingAssets.
        public static string ReplacementFilePath { get; set; }

        public static ConfigSettings Settings
        {
            get => settings;
            set
            {
                Console.WriteLine($"[Firebase] RemoteConfig.Settings IsDeveloperMode={value.IsDeveloperMode}");
                settings = value;
            }
        }

        public static void SetDefaults(IDictionary<string, object> values) => SetDefaults(values, null);

        public static void SetDefaults(IDictionary<string, object> values, string ns)
        {
            Console.WriteLine($"[Firebase] RemoteConfig.SetDefaults [{ns ?? ""}] {{{string.Join(", ", values.Select(kv => $"{kv.Key}={ToText(kv.Value)}"))}}}");
            lock (Gate)
            {
                defaults[ns ?? string.Empty] = values.ToDictionary(kv => kv.Key, kv => ToText(kv.Value));
            }
        }

        public static ConfigValue GetValue(string key, string ns)
        {
            lock (Gate)
            {
                return new ConfigValue(Find(active, key, ns) ?? Find(defaults, key, ns));
            }
        }

        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            var path = ReplacementFilePath ?? Path.Combine(UnityEngine.Application.streamingAssetsPath, "remoteConfig.json");
            Console.WriteLine($"[Firebase] RemoteConfig.FetchAsync {path}");
            return Task.Run(() =>
            {
                try
                {
                    var values = Parse(File.ReadAllText(path));
                    lock (Gate)
                    {
                        fetched = values;
                    }
                    Console.WriteLine($"[Firebase] RemoteConfig fetched {values.Sum(ns => ns.Value.Count)} values");
                }
                catch (Exception e)
                {
                    Console.WriteLine($"[Firebase] RemoteConfig fetch failed: {e.Message}");
                    throw;
                }
            });
        }

        // True when fetched values were waiting and are now active.
        public static bool ActivateFetched()
        {
            lock (Gate)
            {
                var applied = fetched != null;
                if (applied)
                {
                    active = fetched;
                    fetched = null;
                }
                Console.WriteLine($"[Firebase] RemoteConfig.ActivateFetched {applied}");
                return applied;
            }
        }

        // Stand-in only: no defaults, nothing fetched or active, settings and file path back to their start.
        public static void ResetStandIn()
        {
            lock (Gate)
            {
                defaults.Clear();
                active = new Dictionary<string, Dictionary<string, string>>();
                fetched = null;
                settings = default;
                ReplacementFilePath = null;
            }
        }

        private static string Find(Dictionary<string, Dictionary<string, string>> source, string key, string ns)
        {
            return source.TryGetValue(ns ?? string.Empty, out var values) && values.TryGetValue(key, out var value) ? value : null;
        }

        private static Dictionary<string, Dictionary<string, string>> Parse(string json)
        {
            var result = new Dictionary<string, Dictionary<string, string>>();
            var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
            foreach (var property in JObject.Load(reader).Properties())
            {
                var nested = property.Value as JObject;
                var ns = nested != null ? property.Name : string.Empty;
                if (!result.TryGetValue(ns, out var values))
                {
                    result[ns] = values = new Dictionary<string, string>();
                }
                foreach (var p in nested?.Properties() ?? new[] { property })
                {
                    values[p.Name] = ToText(p.Value);
                }
            }
            return result;
        }

        // Remote config values are strings: booleans as true/false, numbers in the invariant culture.
        private static string ToText(object value)
        {
            switch (value)
            {
                case null:
                    return string.Empty;
                case bool b:
                    return b ? "true" : "false";
                case JValue v:
                    return ToText(v.Value);
                case JToken t:
                    return t.ToString(Formatting.None);
                case IFormattable f:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }
    }
}
