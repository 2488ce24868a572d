// Stand-in for the Unity engine's static services (UnityEngine, UnityEngine.SceneManagement,
// UnityEngine.Serialization): Time, Input, Application, SceneManager, PlayerPrefs (kept in a plain
// file), Debug, GUI, Screen and QualitySettings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { UpArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static string held;
        internal static bool down;
        static string Name(KeyCode key) { return key.ToString().Replace("Arrow", "").ToLowerInvariant(); }
        public static bool GetKey(string name) { return held == name; }
        public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
        public static bool GetKeyDown(KeyCode key) { return down && GetKey(key); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(string name) { Engine.LoadAtEndOfFrame(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name };
            Engine.Loading = op;
            return op;
        }

        /// <summary>
        /// Only prints the address; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opened URL " + url); }
        public static void Quit() { Console.WriteLine("Application quit"); Engine.Quit = true; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Good;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class GUI
    {
        /// <summary>
        /// The rectangle is ignored and only the text is passed on, whereas Unity draws at that
        /// position.
        /// </summary>
        public static void Box(Rect position, string text) { Engine.Gui(text); }
        public static void Label(Rect position, string text) { Engine.Gui(text); }
    }

    /// <summary>Kept in the file named by the PLAYERPREFS variable, else PlayerPrefs.txt, a line a key.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        public static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

        internal static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Where(l => l.Contains('='))
                        .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Rewrites the whole file on every set, where Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { string v; int i; return Values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : 0; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadAtEndOfFrame(sceneName); }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        /// <summary>
        /// Drops the old name; Unity's attribute keeps it in an oldName property.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
