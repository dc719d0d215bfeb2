// Stand-in for UnityEngine (the Unity engine): Debug, printed to the console (warnings and errors marked)
// and passed to Application.logMessageReceived.
namespace UnityEngine
{
    public static class Debug
    {
        public static bool isDebugBuild { get; set; } = true;

        public static void Log(object message) => Write(LogType.Log, Text(message), null);

        /// <summary>
        /// The context object is ignored in this stub, and all the context overloads behave the
        /// same way; Unity uses it to highlight that object in the Editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, Text(message), null);

        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args), null);

        public static void LogFormat(Object context, string format, params object[] args) => LogFormat(format, args);

        public static void LogWarning(object message) => Write(LogType.Warning, Text(message), null);

        public static void LogWarning(object message, Object context) => LogWarning(message);

        public static void LogError(object message) => Write(LogType.Error, Text(message), null);

        public static void LogError(object message, Object context) => LogError(message);

        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args), null);

        public static void LogErrorFormat(Object context, string format, params object[] args) => LogErrorFormat(format, args);

        public static void LogException(Exception exception) => Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);

        public static void LogException(Exception exception, Object context) => LogException(exception);

        private static string Text(object message) => message?.ToString() ?? "Null";

        private static void Write(LogType type, string message, string stackTrace)
        {
            Console.WriteLine(type == LogType.Log ? message : $"[{type}] {message}");
            if (type == LogType.Exception && stackTrace != null)
            {
                Console.WriteLine(stackTrace);
            }

            // Non-exception messages reach Application.Log with an empty stack trace in this stub,
            // unlike Unity, which supplies one.
            Application.Log(message, stackTrace ?? string.Empty, type);
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }
}
