// The plain stand-in of the engine's API (there is no real engine here): Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform and RectTransform. The life cycle itself (messages,
// deferred Destroy, Instantiate, coroutines) lives in Engine.cs; these classes hold the state.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum Space { World = 0, Self = 1 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class UnityException : Exception
    {
        public UnityException() : base("A Unity Runtime error occurred!") { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception inner) : base(message, inner) { }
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
        internal bool m_destroyQueued;
        internal bool m_dontDestroyOnLoad;
        string m_name = "";

        public Object() { m_id = ++s_nextId; }

        internal static int NewId() => ++s_nextId;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }
        internal virtual string GetName() => m_name;
        internal virtual void SetName(string value) { m_name = value ?? ""; }

        public HideFlags hideFlags { get; set; }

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
        public static implicit operator bool(Object exists) => !IsNull(exists);

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            if (other == null) return m_destroyed;
            return false;
        }
        public override int GetHashCode() => m_id;
        public override string ToString() => m_destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // ---- destruction (deferred to the end of the frame) ----
        public static void Destroy(Object obj) => Engine.QueueDestroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.QueueDestroy(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            if (!IsNull(target)) target.m_dontDestroyOnLoad = true;
        }

        // ---- cloning ----
        public static Object Instantiate(Object original) => Engine.Instantiate(original, null, false, false, null, null);
        public static Object Instantiate(Object original, Transform parent) => Engine.Instantiate(original, parent, true, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Engine.Instantiate(original, parent, true, instantiateInWorldSpace, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, null, false, false, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Engine.Instantiate(original, parent, true, false, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null, false, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Instantiate(original, parent, true, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Engine.Instantiate(original, parent, true, worldPositionStays, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Instantiate(original, null, false, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Instantiate(original, parent, true, false, position, rotation);

        // ---- finding (active objects only, as the engine does) ----
        public static T FindObjectOfType<T>() where T : Object => (T)Engine.FindObjectOfType(typeof(T), false);
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => (T)Engine.FindObjectOfType(typeof(T), includeInactive);
        public static Object FindObjectOfType(Type type) => Engine.FindObjectOfType(type, false);
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<Object> found = Engine.FindObjectsOfType(typeof(T), false);
            T[] result = new T[found.Count];
            for (int i = 0; i < found.Count; i++) result[i] = (T)found[i];
            return result;
        }
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            List<Object> found = Engine.FindObjectsOfType(typeof(T), includeInactive);
            T[] result = new T[found.Count];
            for (int i = 0; i < found.Count; i++) result[i] = (T)found[i];
            return result;
        }
        public static Object[] FindObjectsOfType(Type type) => Engine.FindObjectsOfType(type, false).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        string m_tag = "Untagged";

        public int layer { get; set; }
        public bool isStatic { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_transform = Engine.CreateRawComponent<Transform>(this);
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
            set => m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }
        public bool CompareTag(string tag) => m_tag == tag;

        public bool activeSelf => m_activeSelf;
        [Obsolete("use activeSelf or activeInHierarchy")]
        public bool active { get => activeInHierarchy; set => SetActive(value); }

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
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_components)
                if (c is T t) list.Add(t);
            return list.ToArray();
        }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                T own = GetComponent<T>();
                if (own != null) return own;
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                T found = child.m_gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default;
        }
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                Component own = GetComponent(type);
                if (own != null) return own;
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                Component found = child.m_gameObject.GetComponentInChildren(type, includeInactive);
                if (found != null) return found;
            }
            return null;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }
        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
                foreach (Component c in m_components)
                    if (c is T t) list.Add(t);
            foreach (Transform child in m_transform.m_children)
                child.m_gameObject.CollectInChildren(list, includeInactive);
        }
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = m_transform; !(t is null); t = t.m_parent)
            {
                GameObject g = t.m_gameObject;
                if (!includeInactive && !g.activeInHierarchy) continue;
                T found = g.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T[] GetComponentsInParent<T>() => GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            for (Transform t = m_transform; !(t is null); t = t.m_parent)
            {
                GameObject g = t.m_gameObject;
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.m_components)
                    if (c is T tc) list.Add(tc);
            }
            return list.ToArray();
        }

        // ---- messages by name ----
        public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(this, methodName, value, true, options);
        public void SendMessage(string methodName, SendMessageOptions options) => Engine.SendMessage(this, methodName, null, false, options);
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter) => BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            foreach (Transform t in m_transform.SelfAndDescendants())
                if (t.m_gameObject.activeInHierarchy)
                    Engine.SendMessage(t.m_gameObject, methodName, parameter, parameter != null, SendMessageOptions.DontRequireReceiver);
        }

        // ---- finding ----
        public static GameObject Find(string name) => Engine.FindGameObject(name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.s_objects)
                if (!g.m_destroyed && g.m_tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Engine.s_objects)
                if (!g.m_destroyed && g.m_tag == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public Component() { m_gameObject = Engine.s_pendingOwner; }

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;

        internal override string GetName() => m_gameObject is null ? base.GetName() : m_gameObject.name;
        internal override void SetName(string value)
        {
            if (m_gameObject is null) base.SetName(value);
            else m_gameObject.name = value;
        }

        public string tag
        {
            get => m_gameObject.tag;
            set => m_gameObject.tag = value;
        }
        public bool CompareTag(string tag) => m_gameObject.CompareTag(tag);

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_gameObject.GetComponent(type);
        public Component GetComponent(string type) => m_gameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_gameObject.TryGetComponent(out component);
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => m_gameObject.GetComponents(type);
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => m_gameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => m_gameObject.GetComponentInChildren(type, false);
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>(false);
        public T[] GetComponentsInParent<T>() => m_gameObject.GetComponentsInParent<T>(false);
        public T[] GetComponentsInParent<T>(bool includeInactive) => m_gameObject.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => m_gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => m_gameObject.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => m_gameObject.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName) => m_gameObject.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object parameter) => m_gameObject.BroadcastMessage(methodName, parameter);
    }

    /// <summary>Engine-side hook for built-in components that react to their object turning on or off.</summary>
    internal interface IEngineActivation
    {
        void OnEngineActivated();
        void OnEngineDeactivated();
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
            if (this is IEngineActivation hook && m_gameObject != null && m_gameObject.activeInHierarchy)
            {
                if (value) hook.OnEngineActivated();
                else hook.OnEngineDeactivated();
            }
        }

        public bool isActiveAndEnabled => IsActiveAndEnabledCore();
        internal virtual bool IsActiveAndEnabledCore() => m_enabled && !m_destroyed && !(m_gameObject is null) && m_gameObject.activeInHierarchy;
    }

    /// <summary>
    /// A script. Its messages (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable,
    /// OnDestroy, OnTriggerEnter, OnTriggerExit, OnApplicationFocus, OnApplicationPause) are found by
    /// name, private ones too, and called by the Engine.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awakeCalled;
        internal bool m_enabledCalled;   // OnEnable ran and OnDisable has not since
        internal bool m_startCalled;
        internal bool m_startQueued;
        internal bool m_destroyCalled;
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

        public bool useGUILayout { get; set; } = true;

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutineByName(this, methodName, null, false);
        public Coroutine StartCoroutine(string methodName, object value) => Engine.StartCoroutineByName(this, methodName, value, true);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(this, routine);
        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
        public void StopAllCoroutines() => Engine.StopAllCoroutines(this);

        // ---- delayed calls (scaled game time) ----
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
        public bool IsInvoking() => Engine.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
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

        public bool hasChanged { get; set; }

        public Vector3 localPosition
        {
            get => m_localPosition;
            set { m_localPosition = value; hasChanged = true; }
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
                hasChanged = true;
            }
        }

        public Quaternion localRotation
        {
            get => m_localRotation;
            set { m_localRotation = value; hasChanged = true; }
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
                hasChanged = true;
            }
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => m_localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 localScale
        {
            get => m_localScale;
            set { m_localScale = value; hasChanged = true; }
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

        public Vector3 up
        {
            get => rotation * Vector3.up;
            set => rotation = Quaternion.FromToRotation(Vector3.up, value);
        }
        public Vector3 right
        {
            get => rotation * Vector3.right;
            set => rotation = Quaternion.FromToRotation(Vector3.right, value);
        }
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        // ---- hierarchy ----
        public Transform parent
        {
            get => m_parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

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
            hasChanged = true;

            bool nowActive = m_gameObject.activeInHierarchy;
            if (!wasActive && nowActive) Engine.ActivateTree(m_gameObject);
            else if (wasActive && !nowActive) Engine.DeactivateTree(m_gameObject);
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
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

        public int GetSiblingIndex() => m_parent is null ? Engine.RootIndex(this) : m_parent.m_children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (m_parent is null) return;
            m_parent.m_children.Remove(this);
            m_parent.m_children.Insert(Mathf.Clamp(index, 0, m_parent.m_children.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void DetachChildren()
        {
            foreach (Transform c in m_children.ToArray()) c.SetParent(null, true);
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
        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.World) position += translation;
            else position += rotation * translation;
        }
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
        public void Translate(Vector3 translation, Transform relativeTo)
        {
            if (relativeTo is null) position += translation;
            else position += relativeTo.rotation * translation;
        }

        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion r = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = m_localRotation * r;
            else rotation = r * rotation;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) => Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion r = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRotation = m_localRotation * r;
            else rotation = r * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { if (!(target is null)) LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { if (!(target is null)) LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
        public Vector3 TransformVector(Vector3 vector) => rotation * Vector3.Scale(lossyScale, vector);
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x != 0f ? local.x / s.x : local.x, s.y != 0f ? local.y / s.y : local.y, s.z != 0f ? local.z / s.z : local.z);
        }
    }

    /// <summary>
    /// A UI element's transform. anchoredPosition is localPosition's x and y (anchors at the
    /// parent's centre); sizeDelta is the element's size.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        internal Vector2 m_sizeDelta = new Vector2(100f, 100f);
        internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition
        {
            get => new Vector2(m_localPosition.x, m_localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, m_localPosition.z);
        }
        public Vector3 anchoredPosition3D
        {
            get => m_localPosition;
            set => localPosition = value;
        }
        public Vector2 sizeDelta { get => m_sizeDelta; set => m_sizeDelta = value; }
        public Vector2 anchorMin { get => m_anchorMin; set => m_anchorMin = value; }
        public Vector2 anchorMax { get => m_anchorMax; set => m_anchorMax = value; }
        public Vector2 pivot { get => m_pivot; set => m_pivot = value; }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot);
            set
            {
                Vector2 offset = value - offsetMin;
                m_sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - m_pivot);
            }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot);
            set
            {
                Vector2 offset = value - offsetMax;
                m_sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, m_pivot);
            }
        }

        public Rect rect => new Rect(-m_pivot.x * m_sizeDelta.x, -m_pivot.y * m_sizeDelta.y, m_sizeDelta.x, m_sizeDelta.y);

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) m_sizeDelta.x = size;
            else m_sizeDelta.y = size;
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4) return;
            Rect r = rect;
            Vector3 p = position;
            fourCornersArray[0] = p + new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = p + new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = p + new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = p + new Vector3(r.xMax, r.yMin, 0f);
        }
    }
}
