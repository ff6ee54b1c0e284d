// Stand-in for the Unity engine: the player loop, scene loading and the host's input, with no
// counterpart in Unity's own API. The example host drives it. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        const double Epsilon = 1e-6;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static bool building;
        static string nextScene;
        static double now;
        static int frame;

        /// <summary>Where sounds, scene loads and script errors are printed.</summary>
        public static TextWriter Out { get; set; } = Console.Out;
        public static string Scene { get; private set; }
        public static bool Quitting { get; internal set; }

        /// <summary>Every object in the scene, live or not, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Clears the engine, reads PlayerPrefs from the file and builds the first scene.</summary>
        public static void Start(string prefsFile, string firstScene)
        {
            foreach (var go in objects.ToList()) Remove(go);
            doomed.Clear();
            routines.Clear();
            invokes.Clear();
            contacts.Clear();
            now = frame = 0;
            Time.timeScale = 1f;
            Quitting = false;
            nextScene = null;
            PlayerPrefs.Load(prefsFile);
            Build(firstScene);
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Takes the object and its children out of the scene as a template for Instantiate.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var go in Tree(root)) objects.Remove(go);
            root.template = true;
            return root;
        }

        /// <summary>One frame: Start, physics, Update, coroutines and Invokes, then destroys and a scene load.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Starts();
            // Unlike Unity, which steps physics in fixed timesteps (possibly several times or not
            // at all in one frame) before Update, this moves bodies and finds new contacts exactly
            // once per frame, using the frame's scaled delta.
            Physics();
            foreach (var b in Behaviours(b => b.started))
                if (b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (var r in routines.ToList())
                if (!r.done && r.frame < frame && now >= r.wakeAt - Epsilon) Step(r);
            routines.RemoveAll(r => r.done);
            foreach (var call in invokes.Where(i => now >= i.at - Epsilon).ToList())
            {
                invokes.Remove(call);
                Call(call.owner, call.method);
            }
            foreach (var go in doomed.ToList()) Remove(go);
            doomed.Clear();
            if (nextScene != null)
            {
                foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(go);
                var name = nextScene;
                nextScene = null;
                Build(name);
            }
        }

        /// <summary>Start for each live behaviour that has not had it, as before the frame that shows it.</summary>
        static void Starts()
        {
            Func<MonoBehaviour, bool> unstarted = b => !b.started && b.gameObject.activeInHierarchy;
            for (var fresh = Behaviours(unstarted); fresh.Count > 0; fresh = Behaviours(unstarted))
                foreach (var b in fresh.Where(unstarted))
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        /// <summary>Calls a public method of the first live component of that type, as a UI Button does.</summary>
        public static void Click(string type, string method)
        {
            Starts();
            var target = Live<Component>().FirstOrDefault(c => c.GetType().Name == type);
            var info = target?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, System.Type.EmptyTypes);
            if (info == null) Error($"no live {type} with a public {method}()");
            else Guard(() => info.Invoke(target, null), type, method);
        }

        public static void Press(string name) => Point(name, h => (h as IPointerDownHandler)?.OnPointerDown(new PointerEventData()));

        public static void Release(string name) => Point(name, h => (h as IPointerUpHandler)?.OnPointerUp(new PointerEventData()));

        public static void Type(string name, string text)
        {
            Starts();
            var field = Find(name)?.GetComponent<InputField>();
            if (field == null) Error($"no live InputField {name}");
            else field.text = text;
        }

        static void Point(string name, Action<Component> send)
        {
            Starts();
            var go = Find(name);
            if (go == null) Error($"no live object {name}");
            else foreach (var c in go.components.ToList()) Guard(() => send(c), c.GetType().Name, "pointer");
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Load(string name)
        {
            if (scenes.ContainsKey(name)) nextScene = name;
            else Error($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
        }

        static void Build(string name)
        {
            Scene = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            Out.WriteLine("scene loaded: " + name);
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Awaken(go);
        }

        /// <summary>Awake for each behaviour that has just become live, unless a scene is being built.</summary>
        internal static void Awaken(GameObject root)
        {
            if (building) return;
            foreach (var go in Tree(root).Where(o => o.activeInHierarchy))
                foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(Any))
                    {
                        var value = f.GetValue(c);
                        // Only fields whose type is Object or Object[] are pointed at the clone's
                        // own objects. References kept in lists or nested classes still lead into
                        // the original, whereas Unity also remaps references held in serialized
                        // lists.
                        if (value is Object o && map.TryGetValue(o, out var inside)) f.SetValue(c, inside);
                        if (value is Object[] array)
                        {
                            var items = (Object[])array.Clone();
                            for (int i = 0; i < items.Length; i++)
                                if (items[i] != null && map.TryGetValue(items[i], out var item)) items[i] = item;
                            f.SetValue(c, items);
                        }
                    }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Awaken(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            if (!original.activeSelf) copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private or not, and shares lists and other
                // reference-typed values with the original. Unity's Instantiate copies only
                // serialized fields and gives the clone its own copies of serialized lists.
                var k = (Component)c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void Destroy(GameObject go)
        {
            if (!go.destroyed && !doomed.Contains(go)) doomed.Add(go);
        }

        static void Remove(GameObject root)
        {
            root.transform.SetParent(null);
            foreach (var go in Tree(root))
            {
                go.destroyed = true;
                objects.Remove(go);
            }
            StopRoutines(root);
            invokes.RemoveAll(i => i.owner.gameObject.destroyed);
        }

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> which) =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(which).ToList();

        static List<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        /// <summary>Moves bodies by their velocity, then sends the messages of each new overlap.</summary>
        static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (var body in Live<Rigidbody2D>())
            {
                body.velocity = body.velocity * (1f / (1f + dt * body.linearDamping));
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            var live = Live<Collider2D>();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            var began = new List<(Collider2D a, Collider2D b)>();
            // Any two overlapping colliders on different objects count as a contact here, even
            // when neither has a Rigidbody2D, whereas Unity needs a body on at least one of them.
            // Solid colliders are never pushed apart either, so bodies pass through each other.
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j]))
                    {
                        touching.Add((live[i], live[j]));
                        if (!contacts.Contains((live[i], live[j]))) began.Add((live[i], live[j]));
                    }
            contacts = touching;
            // Only the Enter messages are sent. Unlike Unity, there is no OnTriggerStay2D,
            // OnTriggerExit2D, OnCollisionStay2D or OnCollisionExit2D.
            foreach (var (a, b) in began)
                if (a.isTrigger || b.isTrigger)
                {
                    Message(a.gameObject, "OnTriggerEnter2D", b);
                    Message(b.gameObject, "OnTriggerEnter2D", a);
                }
                else
                {
                    Message(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                    Message(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                }
        }

        static void Message(GameObject go, string method, object argument)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, method, argument);
        }

        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            var info = Method(b.GetType(), method, args.Length);
            if (info != null) Guard(() => info.Invoke(b, args), b.GetType().Name, method);
        }

        /// <summary>Calls a parameterless method by name, private or public, and hands back what it returns.</summary>
        internal static object Call(MonoBehaviour b, string method)
        {
            var info = Method(b.GetType(), method, 0);
            object result = null;
            if (info == null) Error($"{b.GetType().Name}.{method} not found");
            else Guard(() => result = info.Invoke(b, null), b.GetType().Name, method);
            return result;
        }

        static MethodInfo Method(System.Type type, string name, int arity)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var info = t.GetMethods(Any).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
                if (info != null) return info;
            }
            return null;
        }

        static void Guard(Action action, string type, string method)
        {
            try { action(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Error($"{inner.GetType().Name}: {inner.Message} ({type}.{method})");
            }
        }

        internal static void Error(string message) => Out.WriteLine("error: " + message);

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Error($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var r = new Coroutine { owner = owner, routine = routine, method = method };
            routines.Add(r);
            Step(r);
            return r;
        }

        /// <summary>Runs the coroutine to its next yield: WaitForSeconds waits scaled time, anything else a frame.</summary>
        static void Step(Coroutine r)
        {
            r.frame = frame;
            bool more = false;
            Guard(() => more = r.routine.MoveNext(), r.owner.GetType().Name, r.method ?? "coroutine");
            if (!more) r.done = true;
            else r.wakeAt = r.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        internal static void StopRoutines(Func<Coroutine, bool> which)
        {
            foreach (var r in routines.Where(which)) r.done = true;
        }

        /// <summary>Ends the coroutines of every behaviour in the tree that is no longer live.</summary>
        internal static void StopRoutines(GameObject root)
        {
            var dead = new HashSet<GameObject>(Tree(root).Where(o => !o.activeInHierarchy));
            StopRoutines(r => dead.Contains(r.owner.gameObject));
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, now + delay));
    }
}
