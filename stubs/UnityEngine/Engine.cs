// Stands in for Unity: the frame loop, messages, coroutines, level loading, time, input and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Object> s_ToDestroy = new List<Object>();
        internal static bool s_Building;
        static readonly List<GameObject> s_Built = new List<GameObject>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();
        static int s_Frame;

        class Routine
        {
            internal MonoBehaviour m_Owner;
            internal IEnumerator m_Body;
            internal object m_Wait;
            internal float m_Until;
            internal int m_Frame;
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
            if (s_Building)
                s_Built.Add(go);
        }

        internal static void Clear()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component component in go.m_Components)
                    component.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_ToDestroy.Clear();
            s_Routines.Clear();
            s_Touching.Clear();
        }

        internal static List<T> Live<T>() where T : class
        {
            List<T> found = new List<T>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component component in go.m_Components)
                {
                    if (component is T && !component.m_Destroyed)
                        found.Add(component as T);
                }
            }
            return found;
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject> { root };
            foreach (Transform child in root.transform.m_Children)
                tree.AddRange(Tree(child.gameObject));
            return tree;
        }

        // Messages are found by name, private ones and those of base classes included; the most derived one is called.
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            string key = script.GetType().FullName + "." + message;
            MethodInfo method;
            if (!s_Methods.TryGetValue(key, out method))
            {
                for (Type type = script.GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message && m.GetParameters().Length == args.Length)
                            method = m;
                    }
                }
                s_Methods[key] = method;
            }
            if (method == null || script.m_Destroyed)
                return;
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            string trace = e.StackTrace ?? "";
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + trace.Split('\n')[0]);
        }

        static bool Alive(MonoBehaviour script)
        {
            return !script.m_Destroyed && script.m_Awoken && script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (script.m_Started && Alive(script))
                    Send(script, message, args);
            }
        }

        internal static void Wake(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script == null || script.m_Destroyed)
                return;
            if (!script.m_Awoken)
            {
                script.m_Awoken = true;
                Send(script, "Awake");
            }
            if (Alive(script))
                Send(script, "OnEnable");
        }

        internal static void Enable(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component component in go.m_Components.ToArray())
                Wake(component);
        }

        internal static void Disable(IEnumerable<Component> components)
        {
            foreach (Component component in components)
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && script.m_Awoken && script.enabled)
                    Send(script, "OnDisable");
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj || obj is Transform)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                Retire(new List<Component> { component }, component.gameObject.activeInHierarchy);
                component.gameObject.m_Components.Remove(component);
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Transform child in go.transform.m_Children.ToArray())
                DestroyNow(child.gameObject);
            Retire(new List<Component>(go.m_Components), active);
            go.m_Destroyed = true;
            if (go.transform.m_Parent != null)
                go.transform.m_Parent.m_Children.Remove(go.transform);
            s_Objects.Remove(go);
        }

        // OnDisable, then OnDestroy, while the object's components are all still there.
        static void Retire(List<Component> components, bool active)
        {
            if (active)
                Disable(components);
            foreach (Component component in components)
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && script.m_Awoken)
                    Send(script, "OnDestroy");
            }
            foreach (Component component in components)
                component.m_Destroyed = true;
        }

        // Instantiate: the whole hierarchy is cloned; references inside it point to the clones.
        internal static T Clone<T>(T original, Vector3? position = null, Quaternion rotation = default) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            Dictionary<Object, Object> clones = new Dictionary<Object, Object>();
            GameObject root = Copy(source, null, clones);
            foreach (KeyValuePair<Object, Object> pair in clones)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, clones);
            }
            root.name = source.name + "(Clone)";
            if (position != null)
            {
                root.transform.localPosition = position.Value;
                root.transform.localRotation = rotation;
            }
            if (!s_Building)
            {
                foreach (GameObject go in Tree(root))
                    Enable(go);
            }
            return (T)clones[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> clones)
        {
            GameObject go = new GameObject(source.name);
            go.layer = source.layer;
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.Attach(parent);
            clones[source] = go;
            clones[source.transform] = go.transform;
            foreach (Component component in source.m_Components)
            {
                if (!(component is Transform))
                    clones[component] = go.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (Transform child in source.transform.m_Children)
                Copy(child.gameObject, go.transform, clones);
            return go;
        }

        // Scripts and [Serializable] classes keep their public fields; built-in components all their state.
        static void CopyFields(object from, object to, Dictionary<Object, Object> clones)
        {
            for (Type type = from.GetType(); type != typeof(Component) && type != typeof(object); type = type.BaseType)
            {
                if (type == typeof(MonoBehaviour))
                    continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields are copied only for types of this assembly, so a script's
                    // clone carries only its public fields. Unity also copies private fields
                    // marked SerializeField.
                    if (field.IsPublic || type.Assembly == typeof(Engine).Assembly)
                        field.SetValue(to, CopyValue(field.GetValue(from), clones));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> clones)
        {
            Object obj = value as Object;
            Object clone;
            if (!ReferenceEquals(obj, null))
                return clones.TryGetValue(obj, out clone) ? clone : obj;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), clones), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(CopyValue(item, clones));
                return copy;
            }
            if (value != null && !(value is string) && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, clones);
                return copy;
            }
            return value;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { m_Owner = owner, m_Body = body };
            if (Resume(routine))
                s_Routines.Add(routine);
        }

        // Runs a routine to its next yield; false once it has ended.
        static bool Resume(Routine routine)
        {
            try
            {
                if (!routine.m_Body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            routine.m_Wait = routine.m_Body.Current;
            routine.m_Frame = s_Frame;
            WaitForSeconds wait = routine.m_Wait as WaitForSeconds;
            routine.m_Until = wait != null ? Time.time + wait.m_Seconds : 0;
            return true;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine routine in s_Routines.ToArray())
            {
                if (!routine.m_Owner || !routine.m_Owner.gameObject.activeInHierarchy)
                {
                    s_Routines.Remove(routine);
                    continue;
                }
                bool ready = routine.m_Wait is WaitForEndOfFrame ? endOfFrame
                    : !endOfFrame && routine.m_Frame < s_Frame && Time.time >= routine.m_Until;
                if (ready && !Resume(routine))
                    s_Routines.Remove(routine);
            }
        }

        /// <summary>
        /// Rigidbody2D here only moves by its velocity each step, with no gravity, forces or
        /// collision response, unlike Unity.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                Vector3 velocity = body.velocity;
                body.transform.position += velocity * Time.fixedDeltaTime;
            }
            List<Collider2D> colliders = Live<Collider2D>().FindAll(collider => collider.enabled);
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two enabled colliders on different objects touch when either contains
                    // the other's centre, and both get trigger messages with no check of trigger
                    // flags, rigidbodies or layers. Unity sends trigger messages only for trigger
                    // colliders with a rigidbody involved, on layers that collide.
                    if (a.gameObject != b.gameObject && (a.Contains(b.centre) || b.Contains(a.centre)))
                        touching.Add((a, b));
                }
            }
            foreach ((Collider2D, Collider2D) pair in touching)
                Touch(pair, s_Touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach ((Collider2D, Collider2D) pair in s_Touching)
            {
                if (!touching.Contains(pair))
                    Touch(pair, "OnTriggerExit2D");
            }
            s_Touching = touching;
        }

        static void Touch((Collider2D, Collider2D) pair, string message)
        {
            SendTo(pair.Item1.gameObject, message, pair.Item2);
            SendTo(pair.Item2.gameObject, message, pair.Item1);
        }

        static void SendTo(GameObject go, string message, params object[] args)
        {
            foreach (Component component in go.m_Components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && Alive(script))
                    Send(script, message, args);
            }
        }

        internal static void Frame()
        {
            s_Frame++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (!script.m_Started && Alive(script))
                {
                    script.m_Started = true;
                    Send(script, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame here; Unity may run it zero or several times
            // per frame.
            Broadcast("FixedUpdate");
            Physics();
            Broadcast("Update");
            RunRoutines(false);
            // OnRenderImage gets a null source and destination here, where Unity passes render
            // textures.
            foreach (Camera camera in Live<Camera>())
                SendTo(camera.gameObject, "OnRenderImage", null, null);
            RunRoutines(true);
            foreach (Object obj in s_ToDestroy.ToArray())
                DestroyNow(obj);
            s_ToDestroy.Clear();
        }

        // The level's objects get Awake and OnEnable in creation order once the host has built them all.
        internal static void Load(int level, Action build)
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.transform.m_Parent == null && !go.m_Kept)
                    DestroyNow(go);
            }
            s_Building = true;
            s_Built.Clear();
            build();
            s_Building = false;
            foreach (GameObject go in s_Built.ToArray())
                Enable(go);
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (Alive(script))
                    Send(script, "OnLevelWasLoaded", level);
            }
        }
    }

    public static class Application
    {
        static Action[] s_Levels;
        static int s_LevelToLoad = -1;

        public static int loadedLevel { get; private set; }
        public static bool isPlaying { get; private set; }

        public static void LoadLevel(int index)
        {
            s_LevelToLoad = index;
        }

        public static void Quit()
        {
            isPlaying = false;
        }

        // For the host: empties the world and takes the builders of the levels, by index.
        public static void Boot(params Action[] levels)
        {
            Engine.Clear();
            Input.Clear();
            Time.time = 0;
            s_Levels = levels;
            s_LevelToLoad = -1;
            loadedLevel = -1;
            isPlaying = true;
        }

        // For the host: one frame, then the level load that was asked for, then the buttons come up.
        public static void RunFrame()
        {
            Engine.Frame();
            if (s_LevelToLoad >= 0)
            {
                loadedLevel = s_LevelToLoad;
                s_LevelToLoad = -1;
                Engine.Load(loadedLevel, s_Levels[loadedLevel]);
            }
            Input.Clear(false);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.02 seconds every frame, where Unity measures the real frame time.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only five keys, where Unity's KeyCode has many more.
        /// </summary>
        A, E, R, Z, Escape
    }

    public static class Input
    {
        static readonly HashSet<string> s_Down = new HashSet<string>();
        static readonly HashSet<string> s_Held = new HashSet<string>();
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        public static bool GetButtonDown(string buttonName) { return s_Down.Contains(buttonName); }
        public static bool GetButton(string buttonName) { return s_Down.Contains(buttonName) || s_Held.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }

        /// <summary>
        /// An axis that was never set reads 0 here; Unity throws for an axis not defined in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            s_Axes.TryGetValue(axisName, out value);
            return value;
        }

        // For the host: a press lasts the next frame; a held button until it is released; an axis until changed.
        public static void PressButton(string buttonName) { s_Down.Add(buttonName); }
        public static void HoldButton(string buttonName) { s_Down.Add(buttonName); s_Held.Add(buttonName); }
        public static void ReleaseButton(string buttonName) { s_Held.Remove(buttonName); }
        public static void PressKey(KeyCode key) { s_Keys.Add(key); }
        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }

        internal static void Clear(bool all = true)
        {
            s_Down.Clear();
            s_Keys.Clear();
            if (!all)
                return;
            s_Held.Clear();
            s_Axes.Clear();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, where Unity writes to its console and log.
            Console.WriteLine(message);
        }
    }
}
