// Stand-in for the Unity engine (objects, components, transforms and scripts), written from what
// the game's scripts and the example host call. See README.md.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>As in Unity, a destroyed object or a component on one equals null.</summary>
        static bool Gone(Object o) => o is null || (o as GameObject ?? (o as Component)?.gameObject)?.destroyed == true;

        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies the object with its children and components into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Host.Instantiate(original, position, rotation);

        /// <summary>Takes effect at the end of the frame, with the object's children.</summary>
        public static void Destroy(Object obj) => Host.Destroy(obj as GameObject ?? ((Component)obj).gameObject);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool template, destroyed, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Register(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>Live: active with all its parents, in the scene and not destroyed.</summary>
        public bool activeInHierarchy => activeSelf && !template && !destroyed &&
            (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Host.Awaken(this);
            else Host.StopRoutines(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(System.Type type)
        {
            var component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Host.Awaken(this);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>Moves along the object's own rotated axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>Keeps the local position and rotation, as SetParent(parent, false) does.</summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    /// <summary>A running coroutine, as StartCoroutine hands it back.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal double wakeAt;
        internal int frame;
        internal bool done;
    }

    /// <summary>
    /// Awake, Start, Update and the collision messages are found by name, private or public.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);

        public Coroutine StartCoroutine(string methodName) =>
            Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName), methodName);

        public void StopCoroutine(string methodName) => Host.StopRoutines(r => r.owner == this && r.method == methodName);

        public void StopCoroutine(IEnumerator routine) => Host.StopRoutines(r => r.owner == this && r.routine == routine);

        /// <summary>Calls the method by name after the delay, in scaled time.</summary>
        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
    }
}
