// Stand-in for the engine's runtime services (Time, Application, scene loading, PlayerPrefs,
// Debug, Handheld, script attributes): written from the game's calls.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        /// <summary>Scales deltaTime, time, Invoke and WaitForSeconds; 0 stops them.</summary>
        public static float timeScale { get; set; } = 1;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub; Unity reports the platform the player actually runs on,
        /// so code checking for Android or IPhonePlayer never sees them here.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string dataPath { get { return Directory.GetCurrentDirectory().Replace('\\', '/') + "/Data"; } }
        public static string persistentDataPath { get { return dataPath + "/Persistent"; } }

        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(Engine.SceneAt(index)); }
        /// <summary>The scene is built on the first frame after allowSceneActivation is set.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Engine.pendingAsync = new AsyncOperation { sceneName = name };
        }
        /// <summary>
        /// Only prints here; Unity opens the URL in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
        /// <summary>
        /// Only prints and the program keeps running; in a built Unity player Quit closes it.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); }
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Int and string values in memory, read from and saved to the file that the
    /// PLAYERPREFS environment variable names (playerprefs.txt in the working folder by default).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length == 3) values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
                    }
                return values;
            }
        }

        internal static void Reload() { values = null; }

        public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Every key and value, sorted by key; the host's prefs command prints it.</summary>
        public static IEnumerable<string> Lines()
        {
            List<string> keys = new List<string>(Values.Keys);
            keys.Sort(StringComparer.Ordinal);
            foreach (string key in keys) yield return key + " = " + Values[key];
        }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public enum AndroidActivityIndicatorStyle { Large = 0 }

    /// <summary>The phone's activity indicator: prints what it would show.</summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Console.WriteLine("Handheld.SetActivityIndicatorStyle: " + style); }
        public static void StartActivityIndicator() { Console.WriteLine("Handheld.StartActivityIndicator"); }
        public static void StopActivityIndicator() { Console.WriteLine("Handheld.StopActivityIndicator"); }
    }

    public class UnityException : Exception { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
    }

    public static class SceneManager
    {
        /// <summary>Takes a scene's name or path; the scene is built at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = Path.GetFileNameWithoutExtension(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
        /// <summary>
        /// The index is ignored; Unity returns the loaded scene at that index.
        /// </summary>
        public static Scene GetSceneAt(int index) { return GetActiveScene(); }
    }
}
