// Stand-in for the Unity engine, not Unity's code: the frame loop, scene loading, Instantiate and messages.
// The public members of Engine are the few that only the example and the tests use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Scene builders by build index, the input as it is now, and whether Application.Quit was called.
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly List<Touch> Touches = new List<Touch>();
        public static Vector3 Mouse;
        public static bool MouseHeld;
        public static bool Quit;
        public static int Scene { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static int frames;
        internal static bool mouseWasHeld;
        internal static int? loading;

        internal static IEnumerable<GameObject> Live => objects.Where(g => g.InScene);

        public static List<Transform> Roots =>
            Live.Where(g => g.transform.parent == null).Select(g => g.transform).ToList();

        // A prefab: out of the scene, kept across loads, deaf to messages.
        public static GameObject Asset(string name) => new GameObject(name) { asset = true };

        // Starts afresh in the scene of that build index.
        public static void Open(int buildIndex)
        {
            objects.Clear();
            destroying.Clear();
            Keys.Clear();
            Touches.Clear();
            frames = 0;
            Mouse = Vector3.zero;
            MouseHeld = mouseWasHeld = Quit = false;
            loading = null;
            Load(buildIndex);
        }

        // One frame: mouse down, Start, Update, then the destroyed objects go and a scene loaded is built.
        public static void Step()
        {
            frames++;
            var live = Live.ToList();
            foreach (var canvas in live.SelectMany(g => g.components.OfType<Canvas>()))
                if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                    canvas.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            var camera = live.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>())
                .FirstOrDefault(c => c is not null);
            if (Input.GetMouseButtonDown(0) && camera is not null &&
                Physics.Raycast(camera.ScreenPointToRay(Mouse), out var hit, Mathf.Infinity))
                SendAll(hit.collider.gameObject, "OnMouseDown");
            var behaviours = live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }

            foreach (var behaviour in behaviours)
                Send(behaviour, "Update");
            foreach (var obj in destroying.ToList())
                Kill(obj);
            destroying.Clear();
            mouseWasHeld = MouseHeld;
            if (loading is int index)
            {
                loading = null;
                foreach (var root in Roots)
                    Kill(root.gameObject);
                Load(index);
            }
        }

        static void Load(int buildIndex)
        {
            Scene = buildIndex;
            if (Scenes.TryGetValue(buildIndex, out var build))
                build();
        }

        /// <summary>
        /// Nothing here sends OnDestroy, so destroyed behaviours and those dropped by a scene load
        /// never get it, where Unity calls OnDestroy on each.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                Remove(g);
            }
            else if (obj is Component c && c.gameObject is not null)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (var child in g.transform.children)
                Remove(child.gameObject);
        }

        // As Unity makes components: the parameterless constructor where there is one, else none; a
        // [Serializable] class field left null is made the same way.
        internal static object Make(Type type)
        {
            var made = type.GetConstructor(Members, Type.EmptyTypes) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (field.GetValue(made) == null && Serialized(field.FieldType))
                    field.SetValue(made, Make(field.FieldType));
            return made;
        }

        static bool Serialized(Type type) => type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) &&
                                             type.Assembly != typeof(object).Assembly &&
                                             type.Assembly != typeof(Engine).Assembly;

        // Copies the hierarchy and every field; references inside it point at the copy; then Awake.
        internal static GameObject Instantiate(GameObject original, Action<Transform> place)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(original.transform, null, map).gameObject;
            copy.name = original.name + "(Clone)";
            var components = map.Values.OfType<Component>().Where(c => c is not Transform).ToList();
            foreach (var component in components)
                Rebind(component, map);
            place?.Invoke(copy.transform);
            foreach (var component in components)
                Send(component, "Awake");
            return copy;
        }

        static Transform CopyTree(Transform source, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(source.gameObject.name) { tag = source.gameObject.tag, layer = source.gameObject.layer };
            var t = g.transform;
            if (parent != null)
                t.SetParent(parent);
            (t.localPosition, t.localRotation, t.localScale) = (source.localPosition, source.localRotation, source.localScale);
            map[source.gameObject] = g;
            map[source] = t;
            foreach (var component in source.gameObject.components.Where(c => c is not Transform))
            {
                var copy = component.Copy();
                copy.gameObject = g;
                if (copy is MonoBehaviour behaviour)
                    behaviour.started = false;
                g.components.Add(copy);
                map[component] = copy;
            }

            foreach (var child in source.children)
                CopyTree(child, t, map);
            return t;
        }

        static void Rebind(object target, Dictionary<object, object> map)
        {
            for (var type = target.GetType(); type != null && type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(Members | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(target);
                    if (value == null)
                        continue;
                    if (map.TryGetValue(value, out var mapped))
                        field.SetValue(target, mapped);
                    else if (value is UnityEvent e)
                        field.SetValue(target, CopyEvent(e, map));
                    else if (Serialized(value.GetType()))
                    {
                        var copy = typeof(object).GetMethod("MemberwiseClone", Members).Invoke(value, null);
                        map[value] = copy;
                        Rebind(copy, map);
                        field.SetValue(target, copy);
                    }
                }
        }

        /// <summary>
        /// Listeners added in code are copied and pointed at the clone's components; Unity's
        /// Instantiate copies only the persistent listeners set in the Inspector, and one added
        /// with AddListener stays on the original alone.
        /// </summary>
        static UnityEvent CopyEvent(UnityEvent source, Dictionary<object, object> map)
        {
            var copy = new UnityEvent();
            foreach (var listener in source.listeners)
                copy.AddListener(listener.Target != null && map.TryGetValue(listener.Target, out var target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, listener.Method)
                    : listener);
            return copy;
        }

        // A message is found by name, whatever its access; an exception in it goes to the log.
        internal static void Send(Component component, string message, params object[] args)
        {
            var method = component is MonoBehaviour ? component.GetType().GetMethod(message, Members) : null;
            if (method == null || method.GetParameters().Length != args.Length)
                return;
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal static void SendAll(GameObject g, string message, params object[] args)
        {
            foreach (var component in g.components.ToList())
                Send(component, message, args);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.loading = sceneBuildIndex;
    }
}
