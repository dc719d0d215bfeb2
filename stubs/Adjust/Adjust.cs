// Stand-in for the Adjust SDK (attribution): start, events, session parameters and pause/resume are printed
// as "[Adjust] ..." and kept for tests and the host to read (StartedConfig, Adid, SessionCallbackParameters,
// TrackedEvents, AdjustAndroid.Paused; ResetStandIn clears them). The ad id is made at start.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }

    public enum AdjustLogLevel
    {
        /// <summary>
        /// Only Info exists in this stub; the real enum also has Verbose, Debug, Warn, Error,
        /// Assert and Suppress.
        /// </summary>
        Info
    }

    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment, bool allowSuppressLogLevel)
        {
            AppToken = appToken;
            Environment = environment;
            AllowSuppressLogLevel = allowSuppressLogLevel;
        }

        public string AppToken { get; }

        public AdjustEnvironment Environment { get; }

        public bool AllowSuppressLogLevel { get; }

        public AdjustLogLevel LogLevel { get; private set; }

        public bool SendInBackground { get; private set; }

        public bool EventBufferingEnabled { get; private set; }

        public bool LaunchDeferredDeeplink { get; private set; }

        public long[] AppSecret { get; private set; }

        public void setLogLevel(AdjustLogLevel logLevel) => LogLevel = logLevel;

        public void setSendInBackground(bool sendInBackground) => SendInBackground = sendInBackground;

        public void setEventBufferingEnabled(bool eventBufferingEnabled) => EventBufferingEnabled = eventBufferingEnabled;

        public void setLaunchDeferredDeeplink(bool launchDeferredDeeplink) => LaunchDeferredDeeplink = launchDeferredDeeplink;

        public void setAppSecret(long secretId, long info1, long info2, long info3, long info4)
        {
            AppSecret = new[] { secretId, info1, info2, info3, info4 };
        }

        public override string ToString()
        {
            return $"appToken={AppToken} environment={Environment} logLevel={LogLevel} sendInBackground={SendInBackground} " +
                   $"eventBuffering={EventBufferingEnabled} launchDeferredDeeplink={LaunchDeferredDeeplink} " +
                   $"appSecret=[{string.Join(",", AppSecret ?? new long[0])}]";
        }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
            EventToken = eventToken;
        }

        public string EventToken { get; }
    }

    public static class Adjust
    {
        private static readonly Dictionary<string, string> sessionParameters = new Dictionary<string, string>();
        private static readonly List<AdjustEvent> trackedEvents = new List<AdjustEvent>();
        private static string idfa;

        public static AdjustConfig StartedConfig { get; private set; }

        public static IReadOnlyDictionary<string, string> SessionCallbackParameters => sessionParameters;

        public static IReadOnlyList<AdjustEvent> TrackedEvents => trackedEvents;

        // A second start is ignored, as by the SDK.
        public static void start(AdjustConfig config)
        {
            Console.WriteLine($"[Adjust] start {config}");
            if (StartedConfig != null)
            {
                Console.WriteLine("[Adjust] already started: ignored");
                return;
            }
            StartedConfig = config;
            // Here the adid exists as soon as start runs, while the real SDK returns null from
            // getAdid until its backend has tracked the install.
            Adid = Guid.NewGuid().ToString("N");
            // A fresh random value on each start, where the real getIdfa reads the device's
            // advertising identifier.
            idfa = Guid.NewGuid().ToString().ToUpperInvariant();
        }

        // Events before start are dropped, as by the SDK.
        public static void trackEvent(AdjustEvent adjustEvent)
        {
            Console.WriteLine($"[Adjust] trackEvent {adjustEvent.EventToken}");
            if (StartedConfig == null)
            {
                Console.WriteLine("[Adjust] not started: event dropped");
                return;
            }
            trackedEvents.Add(adjustEvent);
        }

        public static string Adid { get; private set; }

        public static string getAdid() => Adid;

        public static string getIdfa() => idfa;

        public static void addSessionCallbackParameter(string key, string value)
        {
            Console.WriteLine($"[Adjust] addSessionCallbackParameter {key}={value}");
            sessionParameters[key] = value;
        }

        public static void removeSessionCallbackParameter(string key)
        {
            Console.WriteLine($"[Adjust] removeSessionCallbackParameter {key}");
            sessionParameters.Remove(key);
        }

        public static void ResetStandIn()
        {
            StartedConfig = null;
            Adid = null;
            idfa = null;
            sessionParameters.Clear();
            trackedEvents.Clear();
            AdjustAndroid.Paused = false;
        }
    }

    public static class AdjustAndroid
    {
        public static bool Paused { get; internal set; }

        public static void OnPause()
        {
            Console.WriteLine("[Adjust] OnPause");
            Paused = true;
        }

        public static void OnResume()
        {
            Console.WriteLine("[Adjust] OnResume");
            Paused = false;
        }
    }
}
