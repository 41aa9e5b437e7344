// Stand-in for the Unity engine's objects and its frame loop (Engine), which is not here: only the
// members the game and the example call. Engine.Step does one frame of the engine's work.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class ScriptableObject : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string name;
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets the flag. Unity's SetActive calls OnEnable or OnDisable at once, but here
        /// Engine.Step calls OnEnable on the next frame, and OnDisable is never called.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// Unity runs Awake, and OnEnable if the object is active, inside AddComponent. This stub
        /// leaves both to the next Engine.Step.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Itself and its children, depth first, leaving out inactive objects.
        public T[] GetComponentsInChildren<T>() =>
            transform.Walk().Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToList()) Engine.Call(component, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Camera camera => GetComponent<Camera>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        // No rotation: the world position is the parent's plus the local one scaled by the parent.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null) { localPosition = value; return; }
                Vector3 offset = value - parent.position, scale = parent.lossyScale;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        internal IEnumerable<Transform> Walk() => children.SelectMany(c => c.Walk()).Prepend(this);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        // Coroutines run through at once, with the ones they wait on.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is IEnumerator inner) StartCoroutine(inner);
            return new Coroutine();
        }
    }

    // The frame loop: what the engine does each frame for the active objects.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>(), started = new HashSet<Component>();
        static HashSet<Component> enabledLastFrame = new HashSet<Component>();

        static List<Component> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.ToList()).ToList();
        static bool Enabled(Component c) => c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);

        internal static object Call(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);

        public static void Step()
        {
            Time.time += Time.deltaTime;
            foreach (Component c in Live())
                if (awoken.Add(c)) Call(c, "Awake");
            List<Component> enabledNow = Live().Where(Enabled).ToList();
            foreach (Component c in enabledNow)
            {
                if (!enabledLastFrame.Contains(c)) Call(c, "OnEnable");
                if (started.Add(c) && Call(c, "Start") is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            }
            enabledLastFrame = new HashSet<Component>(enabledNow);
            // Each phase runs exactly once per Step here, whereas Unity can run FixedUpdate zero
            // or several times in one frame.
            foreach (string phase in new[] { "FixedUpdate", "Update", "LateUpdate" })
                foreach (Component c in Live())
                    if (started.Contains(c) && Enabled(c)) Call(c, phase);
            Input.mouseButtonsDown.Clear();
            Input.keysHeldLastFrame.Clear();
            Input.keysHeldLastFrame.UnionWith(Input.keysHeld);
        }

        // Quitting destroys every object (OnDestroy for those that woke) and leaves an empty world.
        public static void Quit()
        {
            foreach (GameObject o in objects)
                foreach (Component c in o.components)
                {
                    if (awoken.Contains(c)) Call(c, "OnDestroy");
                    c.destroyed = true;
                }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            awoken.Clear();
            started.Clear();
            enabledLastFrame.Clear();
            Time.time = 0;
        }
    }
}
