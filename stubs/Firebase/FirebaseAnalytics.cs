// Stand-in for Firebase Analytics: events, user properties and the user id are printed as "[Firebase] ..."
// and kept for tests and the host to read (Events, UserProperties, UserId; ResetStandIn clears them).
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics
{
    /// <summary>
    /// Events keep their parameters as given. Only string and long parameter values exist here,
    /// while Firebase's Parameter also takes a double.
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public Parameter(string name, long value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }

        public override string ToString() => $"{Name}={Value}";
    }

    public static class FirebaseAnalytics
    {
        public sealed record LoggedEvent(string Name, IReadOnlyList<Parameter> Parameters)
        {
            public object this[string parameter] => Parameters.FirstOrDefault(p => p.Name == parameter)?.Value;
        }

        private static readonly object Gate = new object();
        private static readonly List<LoggedEvent> events = new List<LoggedEvent>();
        private static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();

        public static string UserId { get; private set; }

        public static IReadOnlyList<LoggedEvent> Events
        {
            get
            {
                lock (Gate)
                {
                    return events.ToList();
                }
            }
        }

        public static IReadOnlyDictionary<string, string> UserProperties
        {
            get
            {
                lock (Gate)
                {
                    return new Dictionary<string, string>(userProperties);
                }
            }
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Console.WriteLine($"[Firebase] LogEvent {name} {{{string.Join(", ", parameters.Select(p => p.ToString()))}}}");
            lock (Gate)
            {
                events.Add(new LoggedEvent(name, parameters.ToList()));
            }
        }

        public static void SetUserProperty(string name, string property)
        {
            Console.WriteLine($"[Firebase] SetUserProperty {name}={property}");
            lock (Gate)
            {
                // Firebase removes a user property that is set to null, but here the null is
                // stored as the value.
                userProperties[name] = property;
            }
        }

        public static void SetUserId(string userId)
        {
            Console.WriteLine($"[Firebase] SetUserId {userId}");
            UserId = userId;
        }

        public static void ResetStandIn()
        {
            lock (Gate)
            {
                events.Clear();
                userProperties.Clear();
                UserId = null;
            }
        }
    }
}
