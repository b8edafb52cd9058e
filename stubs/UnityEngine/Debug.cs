// Stand-in for the Unity engine: Debug (logs to the console and to EngineHost.Logged).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string text) { Console.Out.WriteLine(text); EngineHost.RaiseLogged(text); }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { Write("Exception: " + exception); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        /// <summary>
        /// Only writes a line in this stub, where Unity pauses the editor; the DrawLine and DrawRay
        /// methods below have empty bodies and draw nothing.
        /// </summary>
        public static void Break() { Write("Debug.Break"); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static bool isDebugBuild { get { return true; } }
    }
}
