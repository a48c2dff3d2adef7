// Stand-in for the Unity engine's services and built-in components, not Unity's code: nothing is
// rendered or heard, and the only physics is a Rigidbody falling under gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Game time in seconds, scaled by timeScale (0 stops it).</summary>
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1f;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Saved values, kept for the whole run; a missing key reads 0, 0 or "".</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        /// <summary>The prefab the host registered under path, else null.</summary>
        public static Object Load(string path) => Host.prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) =>
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (at " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main =>
            Host.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class Collider : Behaviour { }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        public Vector3 velocity;

        void FixedUpdate()
        {
            velocity = (velocity + new Vector3(0f, -9.81f, 0f) * Time.deltaTime) * Mathf.Clamp01(1f - drag * Time.deltaTime);
            transform.position += velocity * Time.deltaTime;
        }
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ?? (own = new Material()); set => own = value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0f, 0f);
    }

    /// <summary>Plays its one state while enabled: stateTime counts the seconds since that state began.</summary>
    public class Animator : Behaviour
    {
        public float stateTime;
        public void Rebind() => stateTime = 0f;
        void Update() => stateTime += Time.deltaTime;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = clip;
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Sprite : Object { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class AsyncOperation { }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        public static Touch[] touches => current;
        public static int touchCount => current.Length;
        /// <summary>The device this stands in for has no keys, so no key is ever pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle horizontalSlider = new GUIStyle();
        public GUIStyle horizontalSliderThumb = new GUIStyle();
    }

    /// <summary>Immediate-mode GUI: nothing is drawn; a slider takes the value the host dragged it to.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            if (Host.slider is float dragged) value = Mathf.Clamp(dragged, leftValue, rightValue);
            Host.slider = null;
            return value;
        }
    }
}
