// Stand-in for the Unity engine: the host's side (scenes, frames, prefabs, reset, data folder, log).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static Action<string> SceneLoading;
        public static string[] Scenes;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        public static event Action<string> Logged;

        static string dataPath;
        public static string PersistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    var env = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                    dataPath = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "unity-game-data") : env;
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; PlayerPrefs.Reload(); }
        }

        public static void LoadScene(string name) { Core.LoadLevel(name); }
        public static void Tick(int frames = 1) { for (int i = 0; i < frames; i++) Core.Frame(); }
        public static void Wait(float seconds) { Tick((int)Math.Ceiling(seconds * 30 - 1e-4)); }
        public static void MakePrefab(GameObject go) { Core.MakePrefab(go); }
        public static void Reset()
        {
            Core.Reset();
            Application.Reset();
            OpenedUrls.Clear();
            QuitRequested = false;
            Input.Reset();
            Physics.Reset();
            PlayerPrefs.Reload();
        }
        internal static IEnumerable<GameObject> SceneObjects() { return Core.SceneObjects(); }
        internal static void RaiseLogged(string text) { Logged?.Invoke(text); }
    }
}
