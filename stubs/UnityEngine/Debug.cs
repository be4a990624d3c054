// Part of the Unity engine stand-in (headless): Debug — one line each on standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            // Line breaks are turned into spaces so every message takes one output line; Unity
            // keeps them.
            Console.Out.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " "));
        }

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("[Warning] ", message); }
        public static void LogWarningFormat(string format, params object[] args) { Write("[Warning] ", string.Format(format, args)); }
        public static void LogError(object message) { Write("[Error] ", message); }
        public static void LogException(Exception exception)
        {
            Write("[Error] ", exception == null ? null : exception.GetType().Name + ": " + exception.Message + " (" + FirstFrame(exception) + ")");
        }

        static string FirstFrame(Exception e)
        {
            string trace = e.StackTrace ?? "";
            int end = trace.IndexOf('\n');
            return (end < 0 ? trace : trace.Substring(0, end)).Trim();
        }
    }
}
