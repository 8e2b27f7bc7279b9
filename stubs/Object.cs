// Stand-in for the Unity engine (a host this machine lacks, not rebuilt): only the object, scene
// tree and lifecycle members that the game scripts and the example call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool destroyed;

        /// <summary>
        /// A deep copy of the GameObject (active state, components with their values, children),
        /// added as the parent's last child.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            copy.transform.SetParent(parent);
            if (copy.activeSelf) copy.Activate();
            return copy;
        }

        /// <summary>
        /// Marks the object, and a GameObject's components and children, destroyed: from then on it
        /// compares equal to null, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                go.transform.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                foreach (Transform child in go.transform.children) Destroy(child.gameObject);
            }
        }

        public static bool operator ==(Object x, Object y)
        {
            return IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>
        /// Runs the MonoBehaviours' Awake, OnEnable and Start on the first activation, OnEnable on
        /// later ones, and OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            if (value) Activate();
            else foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Send("OnDisable");
        }

        public T GetComponent<T>() where T : Component
        {
            if (transform is T t) return t;
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return null;
        }

        /// <summary>
        /// A RectTransform takes the Transform's place, as on a UI object; add it before parenting.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            if (c is Transform t) transform = t;
            else components.Add(c);
            if (active) (c as MonoBehaviour)?.Activate();
            return c;
        }

        internal void Activate()
        {
            foreach (Component c in components.ToArray()) (c as MonoBehaviour)?.Activate();
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.active = active;
            copy.transform = (Transform)transform.CopyTo(copy);
            foreach (Component c in components) copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform.children) child.gameObject.Copy().transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private bool awoken;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
                Send("OnEnable");
                Send("Start");
            }
            else Send("OnEnable");
        }

        /// <summary>
        /// Calls the message method of that name, private or not, as Unity finds them.
        /// </summary>
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>
        /// Throws past the last child.
        /// </summary>
        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Moves this among its siblings; an index past the end makes it the last.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(System.Math.Min(index, parent.children.Count), this);
        }

        internal override Component CopyTo(GameObject owner)
        {
            Transform copy = (Transform)base.CopyTo(owner);
            copy.parent = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Set by the host; a Unity layout would compute it.
        /// </summary>
        public Rect rect;
    }
}
