// Stand-in for Unity's engine services (Time, PlayerPrefs in memory, Debug, Gizmos, Resources,
// Application, Handheld, Social with no sign-in, SceneManagement): only the members the game's
// scripts, the example and the tests use. What a device or an editor would show is recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) ? (int)v : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) ? (string)v : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Editor drawings are recorded in drawn, so a run can see them.</summary>
    public static class Gizmos
    {
        public static readonly List<string> drawn = new List<string>();
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add($"line {from} {to}");
        public static void DrawSphere(Vector3 center, float radius) => drawn.Add($"sphere {center} {radius}");
        public static void DrawWireSphere(Vector3 center, float radius) => drawn.Add($"wire sphere {center} {radius}");
    }

    public static class Resources
    {
        public static Object Load(string path) => StandIn.prefabs.TryGetValue(path, out Object asset) ? asset : null;
    }

    public static class Application
    {
        /// <summary>The last URL the game asked the device to open.</summary>
        public static string openedURL { get; internal set; }
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class Handheld
    {
        public static int vibrations { get; internal set; }
        public static void Vibrate() => vibrations++;
    }

    /// <summary>No player is signed in here: every report is recorded and its callback gets false.</summary>
    public static class Social
    {
        public static readonly List<(string id, double value)> reports = new List<(string, double)>();
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            reports.Add((board, score));
            callback(false);
        }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reports.Add((achievementID, progress));
            callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The namespace SaveManager imports; Social's calls need nothing from it here.
    public interface ISocialPlatform { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int active;
        public static Scene GetSceneAt(int index) => new Scene { buildIndex = active };
        /// <summary>Sets the active build index, restarts timeSinceLevelLoad and removes what is not kept.</summary>
        public static void LoadScene(int sceneBuildIndex) => StandIn.Load(sceneBuildIndex);
    }
}
