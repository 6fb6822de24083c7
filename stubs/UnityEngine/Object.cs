// Stand-in for the Unity engine (not the engine itself): objects, components and the messages the
// game's scripts use, with the engine's behaviour where the scripts rely on it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies a GameObject with its children and components, as the engine does: public fields of
        // the kinds the engine saves are copied, references into the copied tree point at the copies,
        // and the copy's Awake runs at once.
        public static Object Instantiate(Object original)
        {
            var map = new Dictionary<object, object>();
            // Only GameObjects can be copied here, and a component argument throws; Unity copies
            // the component's whole object and returns the copied component.
            GameObject copy = ((GameObject)original).CloneTree(null, map);
            foreach (object o in map.Values)
            {
                if (o is MonoBehaviour mb)
                {
                    foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        object v = f.GetValue(mb);
                        if (v is Object[] a)
                        {
                            var b = (Object[])a.Clone();
                            for (int i = 0; i < b.Length; i++)
                                if (b[i] != null && map.TryGetValue(b[i], out object m)) b[i] = (Object)m;
                            f.SetValue(mb, b);
                        }
                        else if (v != null && map.TryGetValue(v, out object m)) f.SetValue(mb, m);
                    }
                }
            }
            Engine.AwakeTree(copy);
            return copy;
        }

        // Destroys at the end of the frame.
        public static void Destroy(Object obj)
        {
            // A component passed here throws, whereas Unity would remove just that component.
            Engine.s_destroys.Add((GameObject)obj);
        }

        internal static bool IsSaved(Type t)
        {
            if (t.IsArray) t = t.GetElementType();
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3)
                || typeof(Object).IsAssignableFrom(t);
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public T GetComponent<T>() where T : class { return m_gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

        internal virtual Component CloneFor(GameObject go)
        {
            var c = (Component)MemberwiseClone();
            c.m_gameObject = go;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;

        internal override Component CloneFor(GameObject go)
        {
            var c = (MonoBehaviour)Activator.CreateInstance(GetType());
            foreach (FieldInfo f in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (IsSaved(f.FieldType)) f.SetValue(c, f.GetValue(this));
            c.enabled = enabled;
            c.m_gameObject = go;
            return c;
        }

        // Calls a message method by name, private ones too; false when this script has none.
        internal bool Call(string methodName, object[] args)
        {
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    try { m.Invoke(this, args); }
                    catch (TargetInvocationException e) { Debug.Log("Exception in " + GetType().Name + "." + methodName + ": " + e.InnerException); }
                    return true;
                }
            }
            return false;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.s_objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return m_active && (transform.m_parent == null || transform.m_parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes; Unity would also send OnEnable or OnDisable to the scripts.
        /// </summary>
        public void SetActive(bool value) { m_active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (FindComponent(r.m_type) == null) m_components.Add(NewComponent(r.m_type));
            // No Awake runs for the new script, unlike Unity, which calls it during AddComponent
            // on an active object.
            T c = (T)NewComponent(typeof(T));
            m_components.Add(c);
            return c;
        }

        Component NewComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.m_gameObject = this;
            c.name = name;
            return c;
        }

        public T GetComponent<T>() where T : class { return (T)(object)FindComponent(typeof(T)); }

        Component FindComponent(Type t)
        {
            foreach (Component c in m_components) if (t.IsInstanceOfType(c)) return c;
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour mb && mb.Call(methodName, new object[] { value })) received = true;
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(parent == null ? name + "(Clone)" : name);
            go.m_active = m_active;
            map[this] = go;
            map[transform] = go.transform;
            go.transform.m_localPosition = transform.m_localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.localRotation = transform.localRotation;
            if (parent != null) go.transform.SetParent(parent);
            foreach (Component c in m_components)
            {
                if (c is Transform) continue;
                Component copy = c.CloneFor(go);
                copy.name = c.name;
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in transform.m_children.ToArray()) child.gameObject.CloneTree(go.transform, map);
            return go;
        }
    }

    public class Transform : Component
    {
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        // World position: the parent's position plus the local one (parents are not rotated or scaled
        // in this game's scenes).
        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.position + m_localPosition; }
            set { m_localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        /// <summary>
        /// The local rotation is also returned as the world one; Unity combines the parents'
        /// rotations.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public Transform root { get { return m_parent == null ? this : m_parent.root; } }

        public void SetParent(Transform parent)
        {
            Vector3 p = position;
            m_parent = parent;
            // The transform stays in an earlier parent's m_children too, while Unity moves it out.
            parent.m_children.Add(this);
            position = p;
        }

        public Transform Find(string childName)
        {
            // Matches direct children by exact name only; Unity also accepts a slash-separated
            // path.
            foreach (Transform t in m_children) if (t.gameObject.name == childName) return t;
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal Type m_type;
        public RequireComponent(Type type) { m_type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
