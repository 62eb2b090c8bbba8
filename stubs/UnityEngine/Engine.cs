// A stand-in for the Unity engine: the frame loop, game time, Invoke's timers, scene loads, saved
// settings, random numbers and the platform calls that the game's scripts make. Engine is the
// host's side, which Unity keeps to itself: the start tells it how to build a scene by name and
// runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour Script, string Method, double Due)> Invokes = new();
        internal static double Clock;
        internal static string PendingScene;

        // Builds the named scene's objects, as Unity loads a scene from its build settings.
        public static Action<string> BuildScene;

        public static string SceneName { get; private set; }

        // One frame: Start once on each active script that has not started, Update on each active
        // script, the Invoke calls that are due, then a pending scene load. True when it loaded one.
        public static bool Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Clock += deltaTime;
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(script => !script.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                script.Call("Update");
            }
            foreach (var call in Invokes.Where(call => call.Due <= Clock).ToList())
            {
                Invokes.Remove(call);
                call.Script.Call(call.Method);
            }
            return LoadPendingScene();
        }

        // Replaces the current scene's objects with the pending scene's. True when there was one.
        public static bool LoadPendingScene()
        {
            if (PendingScene == null)
            {
                return false;
            }
            SceneName = PendingScene;
            PendingScene = null;
            SceneObjects.Clear();
            Invokes.Clear();
            BuildScene(SceneName);
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * generator.Next(0, (1 << 24) + 1) / (1 << 24);
        }
    }

    // Kept in one small file, written on each change, so that the next run goes on from it.
    public static class PlayerPrefs
    {
        static string filePath = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                values = null;
            }
        }

        static Dictionary<string, int> Values => values ??= File.Exists(filePath)
            ? File.ReadAllLines(filePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(filePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    // There is no browser here: an address to open is printed.
    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load takes place at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("load scene: " + sceneName);
            Engine.PendingScene = sceneName;
        }
    }
}
