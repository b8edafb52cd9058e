// Stand-in for the Unity engine: Application (levels, URLs, data folder, platform).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        static readonly List<string> extraLevels = new List<string>();
        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Fixed to OSXPlayer in this stub, unlike Unity, which reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.OSXPlayer; } }
        public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
        public static bool isLoadingLevel { get { return Core.pendingLevel != null; } }

        public static void LoadLevel(string name) { Core.pendingLevel = name; }
        public static void LoadLevel(int index) { var n = LevelName(index); if (n == null) Debug.LogError("Level " + index + " is not in the scene list"); else LoadLevel(n); }
        /// <summary>
        /// Opens nothing in this stub, unlike Unity: it only logs the URL and adds it to
        /// EngineHost.OpenedUrls.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); EngineHost.OpenedUrls.Add(url); }
        public static void Quit() { Debug.Log("Application.Quit"); EngineHost.QuitRequested = true; }

        internal static int LevelIndex(string name)
        {
            var scenes = EngineHost.Scenes ?? new string[0];
            int i = System.Array.IndexOf(scenes, name);
            if (i >= 0) return i;
            if (!extraLevels.Contains(name)) extraLevels.Add(name);
            return scenes.Length + extraLevels.IndexOf(name);
        }
        internal static string LevelName(int index)
        {
            var scenes = EngineHost.Scenes ?? new string[0];
            if (index >= 0 && index < scenes.Length) return scenes[index];
            index -= scenes.Length;
            return index >= 0 && index < extraLevels.Count ? extraLevels[index] : null;
        }
        internal static void Reset() { extraLevels.Clear(); loadedLevelName = ""; loadedLevel = 0; }
    }
}
