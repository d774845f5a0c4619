// Stand-in for the Unity engine (not Unity itself): the frame loop with its coroutines, box
// collisions and scene loading. Engine's public members are the hooks that the host example uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Object> doomed = new List<Object>();
        internal static double time;
        internal static int frame;
        internal static KeyCode keyDown;
        static string sceneToLoad;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void Reset()
        {
            objects.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); scenes.Clear();
            time = 0; frame = 0; quit = false; sceneToLoad = null; keyDown = KeyCode.None;
            PlayerPrefs.values = null;
        }

        // The objects of the scene as the host walks them: the roots, in the order they were made.
        public static IEnumerable<GameObject> Roots => objects.Where(o => o.transform.parent == null).ToList();
        public static IEnumerable<GameObject> Children(GameObject g) => g.transform.children.Select(c => c.gameObject).ToList();

        // A prefab is an object outside any scene: only its copies live.
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (var c in Children(g)) Prefab(c);
            return g;
        }

        internal static void LoadScene(string name) => sceneToLoad = name;

        public static void Load(string name)
        {
            Console.WriteLine($"[scene] {name}" + (scenes.ContainsKey(name) ? "" : " is not in the build"));
            if (!scenes.ContainsKey(name)) return;
            foreach (var o in objects.ToList())
                if (!Root(o).kept) Remove(o);
            touching.Clear();
            scene = name;
            scenes[name]();
        }

        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

        static void Remove(GameObject o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            objects.Remove(o);
            o.components.ForEach(c => c.destroyed = true);
            o.transform.parent?.children.Remove(o.transform);
            foreach (var c in Children(o)) Remove(c);
        }

        public static void PressKey(KeyCode key)
        {
            keyDown = key;
            Frame();
            keyDown = KeyCode.None;
        }

        static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame()
        {
            // Awake runs at the first frame after a component is added, not inside AddComponent as
            // in Unity, where a component added to an active object is awoken at once.
            foreach (var b in Live().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in Live().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                if (b.Call("Start") is IEnumerator e) StartCoroutine(b, e);
            }
            foreach (var b in Live().Where(b => b.started && b.enabled && !b.destroyed))
                b.Call("Update");
            foreach (var r in routines.ToList())
                if (!r.done && r.frame < frame && r.at <= time) Step(r);
            routines.RemoveAll(r => r.done);
            Collide();
            frame++;
            time = frame * (double)FrameTime;
            foreach (var o in doomed.ToList())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            doomed.Clear();
            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        public static void Run(double seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !quit; i++) Frame();
        }

        internal static Coroutine StartCoroutine(Behaviour owner, IEnumerator e)
        {
            var r = new Coroutine { owner = owner, e = e };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || !r.e.MoveNext())
            {
                r.done = true;
                return;
            }
            r.frame = frame;
            // Every yield except WaitForSeconds, WaitForEndOfFrame included, resumes next frame;
            // Unity resumes WaitForEndOfFrame at the end of the same frame.
            r.at = r.e.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        static void Collide()
        {
            var boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>())
                .Where(b => b.enabled).OrderBy(b => b.GetInstanceID()).ToList();
            touching.RemoveWhere(p => !boxes.Contains(p.Item1) || !boxes.Contains(p.Item2));
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = (boxes[i], boxes[j]);
                    // Overlapping enabled boxes get collision messages without any Rigidbody2D,
                    // unlike Unity, where a 2D collision needs a Rigidbody2D on at least one side.
                    if (boxes[i].Overlaps(boxes[j]) ? touching.Add(pair) : touching.Remove(pair))
                    {
                        var message = touching.Contains(pair) ? "OnCollisionEnter2D" : "OnCollisionExit2D";
                        Send(boxes[i].gameObject, boxes[j].gameObject, message);
                        Send(boxes[j].gameObject, boxes[i].gameObject, message);
                    }
                }
        }

        static void Send(GameObject to, GameObject other, string message)
        {
            foreach (var b in to.components.OfType<MonoBehaviour>().ToList())
                b.Call(message, new Collision2D(other));
        }
    }

    public class Coroutine
    {
        internal Behaviour owner;
        internal IEnumerator e;
        internal bool done;
        internal int frame;
        internal double at;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here; in Unity deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
