// Engine stand-in: time, input that the host sets, the application, PlayerPrefs in memory and the
// log (standard error, as the player's log).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Engine services kept as static state that the host drives: the host sets Input before each
    /// frame, and Input.EndFrame copies the held button and keys so that the next frame's Down and
    /// Up queries compare with them.
    /// </summary>
    public static class Time
    {
        internal static double clock;
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    /// <summary>The host sets the pointer, the button, the keys held and the touches before each frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static List<KeyCode> keysHeld = new List<KeyCode>();
        public static List<Touch> touches = new List<Touch>();

        static bool mouseBefore;
        static List<KeyCode> keysBefore = new List<KeyCode>();

        /// <summary>
        /// Only button 0 exists here; any other button never reads as held, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseBefore; }
        public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keysHeld.Contains(key) && keysBefore.Contains(key); }
        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        internal static void EndFrame()
        {
            mouseBefore = mouseHeld;
            keysBefore = new List<KeyCode>(keysHeld);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string bundleIdentifier = "";
        public static string loadedLevelName = "";

        /// <summary>Every address opened; there is no browser here.</summary>
        public static List<string> openedURLs = new List<string>();

        /// <summary>The scene loads at the end of this frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>
        /// Writes nothing, so values last only as long as the process, unlike Unity, which stores
        /// them on disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        internal static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
