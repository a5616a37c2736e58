// Stand-in for the Unity engine: only what the game's scripts call, plus Engine, the player's part
// that wakes behaviours, runs frames and resumes coroutines. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { Engine.Run(routine); }
    }

    public class GameObject
    {
        List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Add(behaviour);
            return component;
        }

        // Components come back in the order they were added.
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    // A yield that the engine resumes past once keepWaiting turns false.
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitUntil : CustomYieldInstruction
    {
        Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    // Counts scaled time from the moment it is yielded, so it stalls while timeScale is 0.
    public class WaitForSeconds : CustomYieldInstruction
    {
        float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
        public override bool keepWaiting { get { return Time.time < until; } }
    }

    // Kept in memory for as long as the process runs.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Engine
    {
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<MonoBehaviour> waking = new List<MonoBehaviour>();
        static List<IEnumerator> routines = new List<IEnumerator>();

        // Starts afresh: no objects or coroutines, time at 0 and running. PlayerPrefs are kept.
        public static void Launch()
        {
            behaviours.Clear();
            waking.Clear();
            routines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            SceneManagement.SceneManager.requestedScene = null;
        }

        // Wakes and starts what was added since the last frame, then advances time, updates and
        // resumes each coroutine whose yield no longer waits (a null yield waits one frame).
        public static void Frame(float seconds)
        {
            MonoBehaviour[] woken = waking.ToArray();
            waking.Clear();
            foreach (MonoBehaviour behaviour in woken) Call(behaviour, "Awake");
            foreach (MonoBehaviour behaviour in woken) Call(behaviour, "Start");
            Time.time += seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) Call(behaviour, "Update");
            foreach (IEnumerator routine in routines.ToArray())
            {
                if (routine.Current is CustomYieldInstruction wait && wait.keepWaiting) continue;
                if (!routine.MoveNext()) routines.Remove(routine);
            }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            waking.Add(behaviour);
        }

        // Runs at once up to the first yield.
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add(routine);
        }

        // Messages are found by name, private or public, as Unity does.
        static void Call(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    // No scene is written: the name asked for is logged and kept.
    public static class SceneManager
    {
        public static string requestedScene { get; internal set; }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene: " + sceneName);
            requestedScene = sceneName;
        }
    }
}
