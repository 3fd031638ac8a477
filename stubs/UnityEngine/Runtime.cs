// Stand-in for Unity's runtime services: time, input, prefs, random, logging, scenes, JSON, sound, camera and physics bodies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Report("log " + message);
        public static void LogError(object message) => Engine.Report("error " + message);
    }

    public static class Application
    {
        public static string streamingAssetsPath => Engine.streamingAssetsPath;
        public static void OpenURL(string url) => Engine.Report("url " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, unlike Unity, which
        /// saves PlayerPrefs to disk and keeps them across runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so every run draws the same sequence until InitState is called, unlike
        /// Unity, which seeds its generator from an arbitrary value at startup.
        /// </summary>
        static System.Random random = new System.Random(0);
        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive > maxExclusive) return maxExclusive + 1 + random.Next(minInclusive - maxExclusive);
            return random.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13
    }

    public static class Input
    {
        public static string inputString { get; private set; } = "";
        public static bool anyKeyDown => inputString.Length > 0;
        public static bool GetKeyDown(KeyCode key) => inputString.Contains((char)(key == KeyCode.Return ? '\n' : (char)key));
        internal static void Set(string text) => inputString = text;
        internal static void Clear() => inputString = "";
    }

    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using var doc = JsonDocument.Parse(json);
            Fill(doc.RootElement, objectToOverwrite);
        }

        static void Fill(JsonElement element, object target)
        {
            foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (element.TryGetProperty(f.Name, out var value))
                    f.SetValue(target, Convert(value, f.FieldType));
        }

        static object Convert(JsonElement value, Type type)
        {
            if (type == typeof(string)) return value.GetString();
            if (type == typeof(bool)) return value.GetBoolean();
            if (type == typeof(int)) return value.GetInt32();
            if (type == typeof(float)) return value.GetSingle();
            if (type == typeof(AudioClip)) return new AudioClip(value.GetString());
            if (type == typeof(Sprite)) return value.ValueKind == JsonValueKind.String ? new Sprite(value.GetString()) : null;
            if (type.IsArray)
            {
                var items = value.EnumerateArray().Select(v => Convert(v, type.GetElementType())).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }
            var obj = Activator.CreateInstance(type);
            Fill(value, obj);
            return obj;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
        /// <summary>
        /// Every clip reports a length of one second, unlike Unity, where length is the clip's real
        /// duration.
        /// </summary>
        public float length => 1f;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(1, 1, 0));
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;

        bool audible => enabled && !mute && gameObject.activeInHierarchy;

        public void PlayOneShot(AudioClip clip)
        {
            if (audible && clip != null) Engine.Report("sound " + clip.name);
        }

        public void Play()
        {
            if (audible && clip != null) Engine.Report("sound " + clip.name);
        }

        /// <summary>
        /// Stop and Pause do nothing here, unlike Unity, where they halt the clip that is playing.
        /// </summary>
        public void Stop() { }
        public void Pause() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;
        /// <summary>
        /// Returns the first Camera found, unlike Unity, which returns the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Engine.Report("animator " + gameObject.name + " " + name);
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.sceneCount;
        public static Scene GetActiveScene() => Engine.activeScene;
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestScene(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}
