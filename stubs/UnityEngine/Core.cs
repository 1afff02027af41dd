// Stand-in for the Unity engine: the plain value types, services and assets that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Kept as key=value lines in the data folder and read back at the next start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        static bool dirty;
        static string File { get { return Path.Combine(Engine.dataPath, "PlayerPrefs.txt"); } }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { dirty |= GetInt(key, value + 1) != value; values[key] = value; }

        internal static void Load()
        {
            values = System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('='))
                .ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            dirty = false;
        }
        internal static void Save()
        {
            if (dirty) System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
            dirty = false;
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.dataPath; } }
        public static int loadedLevel { get { return Engine.sceneIndex; } }
        public static void LoadLevel(int index) { Engine.LoadScene(index); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>No browser here: the host shows the address instead.</summary>
        public static void OpenURL(string url) { Engine.urls.Add(url); }
        public static void Quit() { PlayerPrefs.Save(); Engine.log?.Flush(); Engine.quit = true; }
    }

    /// <summary>Writes to Player.log in the data folder.</summary>
    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message); }
        public static void LogError(object message) { Engine.Log("Error: " + message); }
        public static void ClearDeveloperConsole() { }
    }

    public enum ScreenOrientation { Unknown, LandscapeLeft }
    public static class Screen { public static ScreenOrientation orientation; }

    public enum KeyCode { None, Escape }
    public static class Input { public static bool GetKey(KeyCode key) { return Engine.heldKey == key && key != KeyCode.None; } }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
    }

    public static class Resources { public static Object Load(string path) { return Engine.prefabs.TryGetValue(path, out var o) ? o : null; } }

    public static class AudioListener { public static float volume = 1; }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AnimationState { public float speed = 1; }

    /// <summary>Has no clips to play: it remembers the one playing and each clip's speed.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal string playing = "";
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) { playing = animation; }
        public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState(); } }
        internal override Component CloneTo(GameObject go)
        {
            var a = (Animation)base.CloneTo(go);
            a.states = new Dictionary<string, AnimationState>();
            return a;
        }
    }

    [Flags] public enum DepthTextureMode { None = 0, Depth = 1 }
    public class Camera : Behaviour
    {
        public DepthTextureMode depthTextureMode;
        public RenderTexture targetTexture;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    /// <summary>Holds no pixels: a blit leaves on it what it was drawn from and with.</summary>
    public class RenderTexture : Texture
    {
        public Texture source;
        public Material material;
    }
    public class Sprite : Object { }
    public class Shader : Object { }

    public class Material : Object
    {
        Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public Texture GetTexture(string name) { return properties.TryGetValue(name, out var v) ? v as Texture : null; }
        public float GetFloat(string name) { return properties.TryGetValue(name, out var v) && v is float f ? f : 0; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { dest.source = source; dest.material = mat; }
    }

    public class Collider : Component { public bool isTrigger; }
    public class CapsuleCollider : Collider { public float radius = 0.5f; }
    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class Coroutine { }

    public class ExecuteInEditMode : Attribute { }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
