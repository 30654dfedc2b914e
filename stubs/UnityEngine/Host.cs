// Stand-in for Unity's player loop: the scenes and assets play/ registers, the frame (Start, Update,
// destroys, scene loads), the input of a frame and the quit flag. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static readonly bool[] buttons = new bool[3];
        internal static Vector3 mouse;
        internal static int frame, activeScene, pendingScene = -1;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => o.activeInHierarchy); } }

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        // A registered GameObject is an asset (a prefab): out of the scene, with no messages.
        public static void RegisterAsset(string path, Object asset)
        {
            assets[path] = asset;
            GameObject g = asset as GameObject;
            if (g != null)
            {
                g.inScene = false;
                objects.Remove(g);
            }
        }

        internal static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        // Replaces the scene's objects with the scene registered under index, now.
        public static void LoadScene(int index)
        {
            foreach (GameObject o in objects.ToArray()) Kill(o);
            components.RemoveAll(c => c.destroyed);
            doomed.Clear();
            activeScene = index;
            QuitRequested = false;
            scenes[index]();
        }

        public static void Press(string key) { keys.Add(key); }

        public static void Mouse(int button, float x, float y)
        {
            buttons[button] = true;
            mouse = new Vector3(x, y, 0);
        }

        /// <summary>
        /// Only Awake, Start and Update are ever sent in this stub, unlike Unity, which also sends
        /// messages such as OnEnable, LateUpdate and OnDestroy.
        /// </summary>
        public static void RunFrame()
        {
            foreach (Component c in components.ToArray())
            {
                if (Live(c) && !c.started)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (Live(c) && c.started) Send(c, "Update");
            }
            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            components.RemoveAll(c => c.destroyed);
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
            keys.Clear();
            Array.Clear(buttons, 0, buttons.Length);
            frame++;
        }

        static bool Live(Component c)
        {
            Behaviour b = c as Behaviour;
            return !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy && (b == null || b.enabled);
        }

        internal static void AwakeTree(GameObject g)
        {
            if (!g.inScene || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    Send(c, "Awake");
                }
            }
            for (int i = 0; i < g.transform.childCount; i++) AwakeTree(g.transform.GetChild(i).gameObject);
        }

        static void Kill(Object o)
        {
            o.destroyed = true;
            GameObject g = o as GameObject;
            if (ReferenceEquals(g, null)) return;
            objects.Remove(g);
            foreach (Component c in g.components) c.destroyed = true;
            for (int i = 0; i < g.transform.childCount; i++) Kill(g.transform.GetChild(i).gameObject);
        }

        // The message is found by name on the most-derived class that declares it, private ones included.
        static void Send(Component c, string message)
        {
            Dictionary<string, MethodInfo> found;
            Type type = c.GetType();
            if (!messages.TryGetValue(type, out found)) messages[type] = found = new Dictionary<string, MethodInfo>();
            MethodInfo method;
            if (!found.TryGetValue(message, out method))
            {
                for (Type t = type; method == null && t != typeof(Component); t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                found[message] = method;
            }
            if (method == null) return;
            try
            {
                // The return value is dropped, so a Start written as an IEnumerator runs only to
                // its first yield in this stub, unlike Unity, which runs it as a coroutine.
                method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
