// Stand-in for the Unity engine's static services that the game's scripts call: saved preferences,
// scene loading, resources, input, time, randomness and the log. All state lives in this process.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        internal static string pendingLevel;

        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// At the end of the frame the scene's objects are destroyed and name becomes the loaded
        /// level. Scenes are not written: the new scene is empty until the host builds it.
        /// </summary>
        public static void LoadLevel(string name)
        {
            pendingLevel = name;
        }

        public static void LoadLevelAsync(string name)
        {
            pendingLevel = name;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path) => prefabs.TryGetValue(path, out Object prefab) ? prefab : null;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// The device's tilt, in g; the host sets it.
        /// </summary>
        public static Vector3 acceleration { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to max, never max itself.
        /// </summary>
        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and call nothing in it; a namespace exists only with a type.
    internal static class SceneManagementNamespace
    {
    }
}
