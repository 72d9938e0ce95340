// The plain stand-in of the engine's API (there is no real engine here): Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform and RectTransform. The life cycle itself (messages,
// deferred Destroy, Instantiate, coroutines) lives in Engine.cs; these classes hold the state.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null
    /// (==, !=, and the implicit bool), as the engine's objects do.
    /// </summary>
    public class Object
    {
        static int s_nextId;
        internal int m_id;
        internal bool m_destroyed;
        string m_name = "";

        public Object() { m_id = ++s_nextId; }

        internal static int NewId() => ++s_nextId;

        public string name
        {
            get => GetName();
            set => m_name = value ?? "";
        }
        internal virtual string GetName() => m_name;

        public int GetInstanceID() => m_id;

        internal Object CloneShallow() => (Object)MemberwiseClone();

        internal static bool IsNull(Object o) => o is null || o.m_destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn && yn) return true;
            if (xn || yn) return false;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            if (other == null) return m_destroyed;
            return false;
        }
        public override int GetHashCode() => m_id;
        public override string ToString() => m_destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // ---- destruction (deferred to the end of the frame) ----
        public static void Destroy(GameObject obj) => Engine.QueueDestroy(obj);

        // ---- cloning ----
        public static GameObject Instantiate(GameObject original, Transform parent) => Engine.Instantiate(original, parent, true, null, null);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, null, false, position, rotation);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) => Engine.Instantiate(original, parent, true, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_destroyQueued;
        string m_tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            m_transform = Engine.CreateTransform(this);
            Engine.RegisterObject(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            if (components == null) return;
            foreach (Type t in components) AddComponent(t);
        }

        /// <summary>Bare object for Instantiate: no Transform yet, not registered.</summary>
        internal GameObject(string name, bool raw)
        {
            this.name = name;
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;

        public string tag
        {
            get => m_tag;
            // Any non-empty string becomes the tag in this stub, unlike Unity, which throws a
            // UnityException for a tag that is not defined.
            set => m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }

        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed) return false;
                if (!m_activeSelf) return false;
                for (Transform p = m_transform?.m_parent; !(p is null); p = p.m_parent)
                    if (!p.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (!was && now) Engine.ActivateTree(this);
            else if (was && !now) Engine.DeactivateTree(this);
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)Engine.AddComponent(this, typeof(T));
        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType);

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            if (type == null) return null;
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        /// <summary>The first T on this active object or its active descendants.</summary>
        public T GetComponentInChildren<T>()
        {
            if (activeInHierarchy)
            {
                T own = GetComponent<T>();
                if (own != null) return own;
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                T found = child.m_gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            CollectInChildren(list);
            return list.ToArray();
        }
        void CollectInChildren<T>(List<T> list)
        {
            if (activeInHierarchy)
                foreach (Component c in m_components)
                    if (c is T t) list.Add(t);
            foreach (Transform child in m_transform.m_children)
                child.m_gameObject.CollectInChildren(list);
        }

        // ---- finding ----
        public static GameObject Find(string name) => Engine.FindGameObject(name);
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public Component() { m_gameObject = Engine.s_pendingOwner; }

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;

        internal override string GetName() => m_gameObject is null ? base.GetName() : m_gameObject.name;

        /// <summary>
        /// Read-only in this stub, unlike Unity, where Component.tag can also be set.
        /// </summary>
        public string tag => m_gameObject.tag;

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set => SetEnabled(value);
        }

        internal virtual void SetEnabled(bool value)
        {
            if (m_enabled == value) return;
            m_enabled = value;
        }

        public bool isActiveAndEnabled => IsActiveAndEnabledCore();
        internal virtual bool IsActiveAndEnabledCore() => m_enabled && !m_destroyed && !(m_gameObject is null) && m_gameObject.activeInHierarchy;
    }

    /// <summary>
    /// A script. Its messages (Awake, OnEnable, Start, Update, OnDisable, OnTriggerEnter,
    /// OnApplicationFocus) are found by name, private ones too, and called by the Engine.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awakeCalled;
        internal bool m_enabledCalled;   // OnEnable ran and OnDisable has not since
        internal bool m_startCalled;
        internal bool m_startQueued;
        internal List<Coroutine> m_coroutines = new List<Coroutine>();
        internal Engine.MessageSet m_messages;

        internal override void SetEnabled(bool value)
        {
            if (m_enabled == value) return;
            m_enabled = value;
            if (m_destroyed) return;
            if (value) Engine.EnableBehaviour(this);
            else Engine.DisableBehaviour(this);
        }

        internal override bool IsActiveAndEnabledCore() => m_enabledCalled && !m_destroyed;

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopAllCoroutines(this);
    }

    /// <summary>
    /// Position, rotation and scale, and the parent/child hierarchy. World position is the
    /// parent's world position plus localPosition (a plain 2D stand-in: parent rotation and scale
    /// do not move children); world rotation composes the parents' rotations.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal List<Transform> m_children = new List<Transform>();
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_replacedBy;   // set when AddComponent<RectTransform> swapped this one out

        /// <summary>The transform that now stands for t (a Transform swapped for a RectTransform is followed).</summary>
        internal static Transform Current(Transform t)
        {
            while (!(t is null) && !(t.m_replacedBy is null)) t = t.m_replacedBy;
            return t;
        }

        public Vector3 localPosition
        {
            get => m_localPosition;
            set => m_localPosition = value;
        }

        public Vector3 position
        {
            get
            {
                Vector3 p = m_localPosition;
                for (Transform t = m_parent; !(t is null); t = t.m_parent) p += t.m_localPosition;
                return p;
            }
            set
            {
                m_localPosition = m_parent is null ? value : value - m_parent.position;
            }
        }

        public Quaternion rotation
        {
            get
            {
                Quaternion r = m_localRotation;
                for (Transform t = m_parent; !(t is null); t = t.m_parent) r = t.m_localRotation * r;
                return r;
            }
            set
            {
                m_localRotation = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value;
            }
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 localScale
        {
            get => m_localScale;
            set => m_localScale = value;
        }

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = m_localScale;
                for (Transform t = m_parent; !(t is null); t = t.m_parent) s = Vector3.Scale(s, t.m_localScale);
                return s;
            }
        }

        // ---- hierarchy ----
        public Transform parent
        {
            get => m_parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (!(m_replacedBy is null))
            {
                Current(this).SetParent(parent, worldPositionStays);
                return;
            }
            parent = Current(parent);
            if (parent is object && parent.m_destroyed) parent = null;
            if (ReferenceEquals(parent, m_parent)) return;
            if (ReferenceEquals(parent, this) || (parent is object && parent.IsChildOf(this)))
            {
                Debug.LogError("SetParent: a transform cannot be parented to itself or to one of its children (" + name + ")");
                return;
            }
            bool wasActive = m_gameObject.activeInHierarchy;
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;

            m_parent?.m_children.Remove(this);
            m_parent = parent;
            parent?.m_children.Add(this);

            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                Vector3 ps = parent is null ? Vector3.one : parent.lossyScale;
                m_localScale = new Vector3(ps.x != 0f ? worldScale.x / ps.x : worldScale.x,
                                           ps.y != 0f ? worldScale.y / ps.y : worldScale.y,
                                           ps.z != 0f ? worldScale.z / ps.z : worldScale.z);
            }

            bool nowActive = m_gameObject.activeInHierarchy;
            if (!wasActive && nowActive) Engine.ActivateTree(m_gameObject);
            else if (wasActive && !nowActive) Engine.DeactivateTree(m_gameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!(t.m_parent is null)) t = t.m_parent;
                return t;
            }
        }

        public int childCount => m_children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_children.Count) throw new UnityException("Transform child out of bounds");
            return m_children[index];
        }

        /// <summary>A child by name, or a path of names ("a/b"); inactive children are found too.</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in current.m_children)
                    if (c.name == part) { next = c; break; }
                if (next is null) return null;
                current = next;
            }
            return current;
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; !(t is null); t = t.m_parent)
                if (ReferenceEquals(t, parent)) return true;
            return false;
        }

        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            List<Transform> all = new List<Transform>();
            Collect(this, all);
            return all;
        }
        static void Collect(Transform t, List<Transform> into)
        {
            into.Add(t);
            foreach (Transform c in t.m_children) Collect(c, into);
        }

        // ---- movement ----
        public void Rotate(Vector3 eulers) => m_localRotation = m_localRotation * Quaternion.Euler(eulers);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
    }

    /// <summary>
    /// A UI element's transform. anchoredPosition is localPosition's x and y (anchors at the
    /// parent's centre).
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(m_localPosition.x, m_localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, m_localPosition.z);
        }
    }
}
