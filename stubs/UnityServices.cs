// Stand-in for the Unity engine's services and built-in components (Application, Input, Screen,
// Debug, WWW, Camera, Rigidbody, AudioSource, Animation, attributes), which are not here: only the
// members the game and the example call. The phone's input and screen are settings that whoever
// drives the loop sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum SystemLanguage { English, Chinese, Japanese, Korean, Thai, Vietnamese, Indonesian, Russian, Spanish, Portuguese, Unknown }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // A folder on this machine: PERSISTENT_DATA_PATH, else one under the user's local data.
        static string dataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "balloon-party");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        // The machine's locale: the language code that LANG starts with, as in ja_JP.UTF-8.
        public static SystemLanguage systemLanguage = FromLocale(Environment.GetEnvironmentVariable("LANG") ?? "");
        static SystemLanguage FromLocale(string locale)
        {
            string[] codes = { "en", "zh", "ja", "ko", "th", "vi", "id", "ru", "es", "pt" };
            int index = Array.IndexOf(codes, locale.Split('_', '.', '-')[0]);
            return index < 0 ? SystemLanguage.Unknown : (SystemLanguage)index;
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.Quit();
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 acceleration = new Vector3(0, -1, 0);
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        // Buttons pressed this frame; the loop clears them at the frame's end.
        public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        // The keys held last frame; the loop copies keysHeld here at the frame's end.
        internal static readonly HashSet<KeyCode> keysHeldLastFrame = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => keysHeld.Contains(key) && !keysHeldLastFrame.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseButtonsDown.Contains(button);
    }

    public static class Screen
    {
        public static int width = 360, height = 640;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class WWW
    {
        public readonly string text;
        // Reads file:// addresses.
        public WWW(string url) { text = File.ReadAllText(url.Substring("file://".Length)); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // For an orthographic camera that looks down the z axis.
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 eye = transform.position;
            float pixelWidth = Screen.width * rect.width, pixelHeight = Screen.height * rect.height;
            float halfWidth = orthographicSize * pixelWidth / pixelHeight;
            return new Vector3(Screen.width * rect.x + ((point.x - eye.x) / halfWidth + 1) / 2 * pixelWidth,
                Screen.height * rect.y + ((point.y - eye.y) / orthographicSize + 1) / 2 * pixelHeight, point.z - eye.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;

        // A force on a unit mass for one step.
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }

        void FixedUpdate()
        {
            velocity *= Math.Max(0f, 1f - Time.deltaTime * drag);
            transform.position += velocity * Time.deltaTime;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    // Plays its clip of length seconds each time its object is enabled.
    public class Animation : Behaviour
    {
        public float length = 1f;
        float startedAt;
        public bool isPlaying => Time.time - startedAt < length;
        void OnEnable() { startedAt = Time.time; }
    }

    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
