// Stands in for Unity: objects, components and the transform hierarchy, with Unity's rules for their life.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
#pragma warning disable 660, 661 // equality is by reference, with a destroyed object equal to null
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aLives = a, bLives = b;
            return aLives && bLives ? ReferenceEquals(a, b) : aLives == bLives;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Engine.Clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Engine.s_ToDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        /// <summary>
        /// A component passed here throws an invalid cast in this stub, unlike Unity, which accepts
        /// a component and keeps the GameObject it belongs to.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).m_Kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Kept;
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Register(this);
        }

        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool active { get { return activeInHierarchy; } }

        internal bool activeInHierarchy
        {
            get { return m_ActiveSelf && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            List<GameObject> wasActive = Engine.Tree(this).FindAll(go => go.activeInHierarchy);
            m_ActiveSelf = value;
            if (Engine.s_Building)
                return;
            foreach (GameObject go in value ? Engine.Tree(this) : wasActive)
            {
                if (value)
                    Engine.Enable(go);
                else
                    Engine.Disable(go.m_Components.ToArray());
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type) == null)
                    AddComponent(required.m_Type);
            }
            Component component = Attach((Component)Activator.CreateInstance(type, true));
            if (!Engine.s_Building && activeInHierarchy)
                Engine.Wake(component);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.m_GameObject = this;
            m_Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in m_Components)
            {
                if (!component.m_Destroyed && type.IsInstanceOfType(component))
                    return component;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                MonoBehaviour script = this as MonoBehaviour;
                if (script != null && script.m_Awoken && gameObject.activeInHierarchy)
                    Engine.Send(script, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;

        /// <summary>
        /// This stub returns nothing, unlike Unity, which returns a Coroutine handle that can later
        /// be passed to StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }

    // Rotations are about z only. A world point is the parent's world transform applied to the local
    // point after this transform's scale, then rotation, then position.
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }

        /// <summary>
        /// Only the world position is kept across the reparenting here, while Unity's SetParent
        /// also keeps world rotation and scale by adjusting the local ones.
        /// </summary>
        public void SetParent(Transform value)
        {
            Vector3 world = position;
            Attach(value);
            position = world;
        }

        internal void Attach(Transform value)
        {
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            m_Parent = value;
            if (value != null)
                value.m_Children.Add(this);
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        float angle { get { return localRotation.m_Angle + (m_Parent == null ? 0 : m_Parent.angle); } }

        public Vector3 right { get { return new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0); } }

        public Vector3 up
        {
            get { return new Vector3(-(float)Math.Sin(angle), (float)Math.Cos(angle), 0); }
            set { localRotation.m_Angle += (float)Math.Atan2(-value.x, value.y) - angle; }
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            float cos = (float)Math.Cos(localRotation.m_Angle), sin = (float)Math.Sin(localRotation.m_Angle);
            float x = point.x * localScale.x, y = point.y * localScale.y;
            Vector3 result = localPosition + new Vector3(cos * x - sin * y, sin * x + cos * y, point.z);
            return m_Parent == null ? result : m_Parent.TransformPoint(result);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = (m_Parent == null ? point : m_Parent.InverseTransformPoint(point)) - localPosition;
            float cos = (float)Math.Cos(localRotation.m_Angle), sin = (float)Math.Sin(localRotation.m_Angle);
            return new Vector3((cos * p.x + sin * p.y) / localScale.x, (cos * p.y - sin * p.x) / localScale.y, p.z);
        }
    }
}
