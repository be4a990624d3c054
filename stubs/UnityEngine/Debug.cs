// Part of the Unity engine stand-in (headless): Debug — one line each on standard output.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }

        static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " "));
        }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogFormat(Object context, string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogWarning(object message, Object context) { Write("[Warning] ", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("[Warning] ", string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { Write("[Warning] ", string.Format(format, args)); }
        public static void LogError(object message) { Write("[Error] ", message); }
        public static void LogError(object message, Object context) { Write("[Error] ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("[Error] ", string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write("[Error] ", string.Format(format, args)); }
        public static void LogException(Exception exception)
        {
            Write("[Error] ", exception == null ? null : exception.GetType().Name + ": " + exception.Message + " (" + FirstFrame(exception) + ")");
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        static string FirstFrame(Exception e)
        {
            string trace = e.StackTrace ?? "";
            int end = trace.IndexOf('\n');
            return (end < 0 ? trace : trace.Substring(0, end)).Trim();
        }

        public static void Assert(bool condition) { if (!condition) Write("[Assert] ", "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write("[Assert] ", message); }

        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
    }
}
