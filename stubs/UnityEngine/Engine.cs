// Stand-in for Unity's Time, Debug, PlayerPrefs, Application, Input, Resources, Camera, SpriteRenderer,
// Sprite and AudioSource: only what the scripts call. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time.deltaTime is fixed at one sixtieth of a second in this stub, unlike Unity, where it
    /// changes with each frame's real duration.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get { return Host.frame * deltaTime; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Application
    {
        // The host's loop ends after this frame.
        public static void Quit() { Host.QuitRequested = true; }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) { return Host.keys.Contains(name); }
        /// <summary>
        /// Input.GetKey gives the same result as GetKeyDown in this stub, true only in the frame
        /// the key was pressed, unlike Unity, where it stays true while the key is held.
        /// </summary>
        public static bool GetKey(string name) { return Host.keys.Contains(name); }
        public static bool GetMouseButtonDown(int button) { return Host.buttons[button]; }
        public static Vector3 mousePosition { get { return Host.mouse; } }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Host.Load(path); }
        public static T Load<T>(string path) where T : Object { return Host.Load(path) as T; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Camera.main takes the first enabled camera in this stub whatever its tag, unlike Unity,
        /// which looks for a camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Host.SceneObjects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }

        // The stand-in's screen points are world units.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play(ulong delay) { isPlaying = true; }
    }
}
