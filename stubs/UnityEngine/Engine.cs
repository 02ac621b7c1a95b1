// Stand-in for the Unity engine's player loop (not the engine itself): scene loads, the order of
// the message methods, coroutines on scaled time, trigger and collision messages, end-of-frame
// Destroy. The host builds each scene's objects and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static string pendingLoad;
        static bool building;

        // Where log lines, scene loads, addresses, sounds and the quit go.
        public static Action<string> Log = Console.WriteLine;
        // Builds the named scene's objects; false when there is no such scene.
        public static Func<string, bool> Build;
        public static bool quit;

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public float wake;
            public bool done;

            public void Step()
            {
                if (body.MoveNext()) wake = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
                else done = true;
            }
        }

        internal static object Call(object target, string method, params object[] args)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            return null;
        }

        internal static void Awaken(GameObject root)
        {
            if (building) return;
            foreach (var b in Behaviours(root).ToList())
                if (b.gameObject.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject root) =>
            root.components.OfType<MonoBehaviour>().Concat(root.transform.children.ToList().SelectMany(c => Behaviours(c.gameObject)));

        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy && !g.destroyed)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        public static void Load(string name)
        {
            // The old objects are dropped with no OnDisable or OnDestroy call, which Unity makes
            // when it unloads a scene.
            objects.Clear();
            routines.Clear();
            touching.Clear();
            doomed.Clear();
            pendingLoad = null;
            Application.loadedLevelName = name;
            Log("[scene] " + name);
            building = true;
            if (!Build(name)) Log("no builder for scene " + name + ": it loads empty");
            building = false;
            foreach (var root in objects.Where(g => g.transform.parent is null).ToList()) Awaken(root);
        }

        internal static void LoadAtEndOfFrame(string name) => pendingLoad = name;

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Live()) if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) { b.started = true; Call(b, "Start"); }
            foreach (var b in Live()) if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.done && (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)) r.done = true;
                if (!r.done && Time.time >= r.wake) r.Step();
            }
            routines.RemoveAll(r => r.done);
            // Trigger and collision messages come once a frame, after Update and the coroutines;
            // Unity sends them from its fixed-step physics, which runs before Update.
            Collide();
            GUI.drawn.Clear();
            foreach (var b in Live()) if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnGUI");
            foreach (var o in doomed.ToList())
                if (o is GameObject g) { g.Kill(); objects.RemoveAll(x => x.destroyed); }
                else o.destroyed = true;
            doomed.Clear();
            if (pendingLoad != null) Load(pendingLoad);
        }

        internal static IEnumerable<BoxCollider> Colliders() => objects.Where(g => g.activeInHierarchy && !g.destroyed)
            .SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled);

        // Colliders of one hierarchy move as one body and do not touch each other.
        static void Collide()
        {
            var list = Colliders().Select(c => (collider: c, root: Root(c), bounds: c.Bounds())).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count; j++)
                {
                    var ((a, rootA, boundsA), (b, rootB, boundsB)) = (list[i], list[j]);
                    if (rootA == rootB || !Overlap(boundsA, boundsB)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only Enter messages are sent here, with no Rigidbody needed; Unity also
                    // sends Stay and Exit messages and needs a Rigidbody on one of the pair.
                    if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
                    else { Send(a, "OnCollisionEnter", new Collision { collider = b }); Send(b, "OnCollisionEnter", new Collision { collider = a }); }
                }
            touching = now;
        }

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

        static Transform Root(Component c)
        {
            var t = c.transform;
            while (t.parent != null) t = t.parent;
            return t;
        }

        static void Send(Component to, string message, object arg)
        {
            foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
        }
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
        /// <summary>
        /// DrawLine does nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class PlayerPrefs
    {
        public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        // The scenes in build order: the host sets them, Splash first.
        public static string[] levels = { "Splash" };
        public static string loadedLevelName;
        public static int loadedLevel => Array.IndexOf(levels, loadedLevelName);
        public static void LoadLevel(string name) => Engine.LoadAtEndOfFrame(name);
        public static void OpenURL(string url) => Engine.Log("[url] " + url);

        public static void Quit()
        {
            Engine.Log("[quit]");
            Engine.quit = true;
        }
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool[] mouseDown = new bool[3], mouseUp = new bool[3];
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static bool GetMouseButtonDown(int button) => mouseDown[button];
        public static bool GetMouseButtonUp(int button) => mouseUp[button];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class GUI
    {
        public static List<Texture2D> drawn = new List<Texture2D>();
        public static void DrawTexture(Rect position, Texture2D image) => drawn.Add(image);
    }
}
