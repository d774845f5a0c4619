// Stand-in for the Unity engine (not Unity itself): objects, components, behaviours and transforms,
// with only the members that the game's scripts and the host example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        string _name = "";
        internal bool destroyed, kept;

        public virtual string name { get => _name; set => _name = value; }
        public int GetInstanceID() => id;
        public override string ToString() => $"{name} ({GetType().FullName})";

        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        internal Object Copy()
        {
            var o = (Object)MemberwiseClone();
            o.id = ++lastId;
            o.kept = false;
            return o;
        }

        /// <summary>
        /// Only a GameObject can be copied here, while Unity's Instantiate also takes a component
        /// and returns that component on the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Clone();
        public static void Destroy(Object o) => Engine.doomed.Add(o);
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool _active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every new object gets a RectTransform here, while Unity gives a new GameObject a
            // plain Transform.
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => _active; set => _active = value; }
        public void SetActive(bool value) => _active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// A message no script handles is silently dropped here, while Unity's SendMessage logs an
        /// error by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Call(methodName);
        }

        public static GameObject Find(string path)
        {
            var names = path.Trim('/').Split('/');
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.Matches(names, names.Length - 1));
        }

        bool Matches(string[] names, int i) =>
            name == names[i] && (i == 0 || (transform.parent != null && transform.parent.gameObject.Matches(names, i - 1)));

        internal GameObject Clone()
        {
            var g = (GameObject)Copy();
            g.components = components.Select(c => { var k = (Component)c.Copy(); k.gameObject = g; return k; }).ToList();
            g.transform = g.GetComponent<Transform>();
            g.transform.children = new List<Transform>();
            g.transform.SetParent(null, false);
            Engine.objects.Add(g);
            foreach (var child in transform.children)
                child.gameObject.Clone().transform.SetParent(g.transform, false);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal object Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
        public void StopAllCoroutines() => Engine.routines.ForEach(r => { if (r.owner == this) r.done = true; });
    }

    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Only local offsets are added, ignoring the parents' scale and rotation, both of
            // which Unity applies.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Transform parent { get => _parent; set => SetParent(value); }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            var world = position;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;

        public void SetSiblingIndex(int index)
        {
            _parent.children.Remove(this);
            _parent.children.Insert(index, this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, offsetMin, offsetMax;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }
}
