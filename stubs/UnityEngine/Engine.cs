// The engine's stand-in: the frame loop that the host calls, time, input, logging, quitting and scenes.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>The host's side: the loaded scene and the frame that runs its scripts.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static bool started;
        internal static string sceneToLoad;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs one frame of the given length: Awake and Start where due, FixedUpdate and a physics
        /// step when time runs, Update, then the pending Destroys and scene load.</summary>
        public static void Frame(float seconds)
        {
            Input.NextFrame();
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour mb in Active<MonoBehaviour>()) Awake(mb);
            started = true;
            foreach (MonoBehaviour mb in Active<MonoBehaviour>())
                if (mb.enabled && !mb.started && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", null); }
            if (Time.deltaTime > 0)
            {
                foreach (MonoBehaviour mb in Active<MonoBehaviour>()) if (mb.enabled) Call(mb, "FixedUpdate", null);
                Physics2D.Step(Time.deltaTime);
            }
            foreach (MonoBehaviour mb in Active<MonoBehaviour>()) if (mb.enabled) Call(mb, "Update", null);
            foreach (Object o in toDestroy.ToArray()) if (o is GameObject go) Remove(go);
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                SceneManagement.SceneManager.active = sceneToLoad;
                sceneToLoad = null;
                Unload();
            }
        }

        /// <summary>Unloads every object, leaving an empty scene whose Awake and Start are still to come.</summary>
        public static void Unload()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            started = false;
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        // Components of active objects, in the order they were made.
        internal static List<T> Active<T>()
        {
            var list = new List<T>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is T t) list.Add(t);
            return list;
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        /// <summary>Sends a message to every script of an active object.</summary>
        internal static void Send(GameObject go, string name, object arg)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Call(mb, name, arg);
        }

        // Finds the method by name, public or private, with one parameter or none.
        static void Call(MonoBehaviour mb, string name, object arg)
        {
            if (!methods.TryGetValue((mb.GetType(), name), out MethodInfo m))
            {
                foreach (MethodInfo candidate in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1) m = candidate;
                methods[(mb.GetType(), name)] = m;
            }
            if (m == null || !mb.gameObject.activeInHierarchy) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();

        /// <summary>The host's side: the keys held from the next frame on.</summary>
        public static void Hold(params KeyCode[] keys) => next = new HashSet<KeyCode>(keys);

        internal static void NextFrame()
        {
            before = held;
            held = new HashSet<KeyCode>(next);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName)
        {
            if (axisName != "Horizontal") return 0;
            return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public static class ScreenCapture
    {
        // A blank 1×1 PNG: nothing is rendered here.
        const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";
        public static void CaptureScreenshot(string filename, int superSize) => System.IO.File.WriteAllBytes(filename, Convert.FromBase64String(BlankPng));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = "";
        public static Scene GetActiveScene() => new Scene { name = active };
        /// <summary>Loads the scene at the end of the frame: no scene files exist here, so it is an empty one.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
