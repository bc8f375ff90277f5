// Stand-in for the Unity engine: UnityEngine.Debug, LogType, ILogger, UnityException and the UnityEngine.Assertions namespace (only what the game calls).
// Messages go to the console: logs to standard output, warnings, errors and exceptions to standard error.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public interface ILogger
    {
        LogType filterLogType { get; set; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    public static class Debug
    {
        private sealed class Logger : ILogger
        {
            public LogType filterLogType { get; set; } = LogType.Log;
        }

        public static ILogger unityLogger { get; } = new Logger();

        public static bool isDebugBuild => true;

        private static void Write(LogType type, object message)
        {
            if (type != LogType.Exception && (int)type > (int)unityLogger.filterLogType)
                return;
            if (type == LogType.Log)
                Console.WriteLine(message);
            else
                Console.Error.WriteLine(type + ": " + message);
        }

        public static void Log(object message) => Write(LogType.Log, message);

        public static void LogWarning(object message) => Write(LogType.Warning, message);

        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);

        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogError(object message, Object context) => Write(LogType.Error, message);

        internal static void LogException(Exception exception) => Write(LogType.Exception, exception);
    }
}

namespace UnityEngine.Assertions
{
    // The game imports the namespace (using UnityEngine.Assertions) but calls nothing in it.
    public static class Assert
    {
    }
}
