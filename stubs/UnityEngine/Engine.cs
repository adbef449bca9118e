// Stand-in for the engine's (UnityEngine) services: time, input, logging, application, assets, saved
// prefs, screen and camera, audio, rendering, lights, the social API and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
        internal static int frameCount;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void Press(KeyCode key) { next.Add(key); }

        internal static void Advance()
        {
            down = next;
            next = new HashSet<KeyCode>();
        }

        internal static void Clear() { down.Clear(); next.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        /// <summary>The addresses OpenURL was asked to open, in order.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>Set once Quit was asked.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>
        /// A fixed value here; the engine reports the bundle identifier set for the build.
        /// </summary>
        public static string identifier { get { return "com.example.stuntgame"; } }

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Console.WriteLine("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            QuitRequested = true;
            Console.WriteLine("Application.Quit");
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Host.loading = new AsyncOperation { scene = index };
            return Host.loading;
        }

        internal static void Clear()
        {
            OpenedURLs.Clear();
            QuitRequested = false;
        }
    }

    public static class Resources
    {
        /// <summary>The prefab the host registered for the path, else a blank placeholder named after
        /// the path's last part.</summary>
        public static Object Load(string path) { return Host.Load(path); }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(AudioClip))
                return (T)(Object)new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) };
            return Load(path) as T;
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values last until DeleteAll or the process ends; the engine
        /// writes them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed writable sizes; the engine reports the display.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // Orthographic: the screen is 2 * orthographicSize units high, centred on the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Orthographic only and blind to camera rotation; z is the world z offset. At height
            // 720 and size 5 a unit is 72 pixels, so a point one unit right of the camera gives x
            // 712.
            float pixels = Screen.height / (2f * orthographicSize);
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
        }
    }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true from here on, where the engine clears it when a clip ends.
            isPlaying = true;
            Console.WriteLine("Audio: " + name + " plays " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Sprite : Object
    {
    }

    public static class Social
    {
        /// <summary>The platform the Social calls go to; a plugin sets it when it activates.</summary>
        public static SocialPlatforms.ISocialPlatform Active { get; set; }

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }

    public class PropertyAttribute : Attribute
    {
    }

    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace but call nothing in it; scenes load through Application.
    public static class SceneManager
    {
    }
}
