// The plain stand-in of the engine's API (there is no real engine here): the frame loop
// (Engine.Step), the objects' life cycle (Awake/OnEnable/Start/Update/OnDisable),
// deferred Destroy, Instantiate, coroutines and their yield instructions, UI fades,
// trigger contacts, and the stand-in's own extras (Reset, FillEmptyFields, Print).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine.UI;

namespace UnityEngine
{
    // ---------------------------------------------------------------- yield instructions

    public class YieldInstruction
    {
    }

    /// <summary>Waits this many seconds of scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>Resumes at the end of the same frame (or in the next frame's end when yielded there).</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A yield that keeps the coroutine waiting while keepWaiting is true (checked once a frame).</summary>
    public abstract class CustomYieldInstruction
    {
        /// <summary>
        /// keepWaiting is all this class has, unlike Unity, where CustomYieldInstruction implements
        /// IEnumerator and its MoveNext returns keepWaiting; Advance and Ready here read
        /// keepWaiting directly instead of stepping it as an enumerator.
        /// </summary>
        public abstract bool keepWaiting { get; }
    }

    /// <summary>A running coroutine.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Custom }

        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_root;
        internal readonly string m_methodName;
        internal bool m_finished;
        internal Wait m_wait;
        internal int m_yieldFrame;
        internal int m_eofFrame;
        internal double m_until;
        internal CustomYieldInstruction m_custom;

        internal Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
        {
            m_owner = owner;
            m_root = root;
            m_methodName = methodName;
        }
    }

    // ---------------------------------------------------------------- the engine

    public static class Engine
    {
        // ---- settings (read by Reset from its argument and the environment) ----
        public static string dataFolder { get; private set; }
        internal static SystemLanguage s_language = SystemLanguage.English;
        internal static int s_screenWidth = 1080;
        internal static int s_screenHeight = 1920;
        internal static readonly Dictionary<string, string> s_hostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Every line given to Print (OpenURL, Quit, share, leaderboard, ...).</summary>
        public static readonly List<string> printed = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;
        /// <summary>Exceptions thrown by scripts' messages and coroutines (logged to stderr, as the engine does, and kept here).</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        [ThreadStatic] internal static GameObject s_pendingOwner;

        // ---- registries ----
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_updaters = new List<MonoBehaviour>();
        static List<MonoBehaviour> s_startQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<Fade> s_fades = new List<Fade>();
        static readonly List<Collider> s_colliders = new List<Collider>();
        static HashSet<long> s_overlaps = new HashSet<long>();
        static List<GameObject> s_destroyQueue = new List<GameObject>();
        static bool s_inStep;
        static bool s_inEndOfFrame;
        static bool s_dirty;

        static Engine()
        {
            LoadSettings(null);
            PlayerPrefs.Reload(dataFolder);
        }

        // =============================================================== stand-in extras

        /// <summary>
        /// Destroys every object at once (no messages), clears every frame list, puts Time back to 0
        /// with timeScale 1, clears Input, and re-reads the settings and the PlayerPrefs.
        /// </summary>
        public static void Reset(string dataFolder = null)
        {
            if (s_inStep) throw new InvalidOperationException("Engine.Reset cannot be called inside a frame");
            foreach (GameObject g in s_objects)
            {
                g.m_destroyed = true;
                foreach (Component c in g.m_components)
                {
                    c.m_destroyed = true;
                    if (c is MonoBehaviour mb)
                    {
                        foreach (Coroutine co in mb.m_coroutines) co.m_finished = true;
                        mb.m_coroutines.Clear();
                    }
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_updaters.Clear();
            s_startQueue = new List<MonoBehaviour>();
            foreach (Coroutine co in s_coroutines) co.m_finished = true;
            s_coroutines.Clear();
            s_fades.Clear();
            s_colliders.Clear();
            s_overlaps = new HashSet<long>();
            s_destroyQueue = new List<GameObject>();
            s_dirty = false;

            Time.ResetClock();
            Input.ResetState();
            printed.Clear();
            exceptions.Clear();
            quitRequested = false;
            Application.ResetState();
            AudioListener.volume = 1f;

            LoadSettings(dataFolder);
            PlayerPrefs.Reload(Engine.dataFolder);
        }

        static void LoadSettings(string folder)
        {
            string dir = folder;
            if (string.IsNullOrEmpty(dir)) dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".planegame");
            dataFolder = dir;

            s_language = SystemLanguage.English;
            string lang = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
            if (!string.IsNullOrWhiteSpace(lang))
            {
                if (Enum.TryParse(lang.Trim(), true, out SystemLanguage parsed) && Enum.IsDefined(typeof(SystemLanguage), parsed)) s_language = parsed;
                else Console.Error.WriteLine("GAME_LANGUAGE: unknown language '" + lang + "', using English");
            }

            s_screenWidth = 1080;
            s_screenHeight = 1920;
            string screen = Environment.GetEnvironmentVariable("GAME_SCREEN");
            if (!string.IsNullOrWhiteSpace(screen))
            {
                string[] parts = screen.Trim().ToLowerInvariant().Split('x');
                if (parts.Length == 2 && int.TryParse(parts[0], out int w) && int.TryParse(parts[1], out int h) && w > 0 && h > 0)
                {
                    s_screenWidth = w;
                    s_screenHeight = h;
                }
                else Console.Error.WriteLine("GAME_SCREEN: expected WIDTHxHEIGHT, got '" + screen + "'");
            }

            s_hostMap.Clear();
            string map = Environment.GetEnvironmentVariable("GAME_HOST_MAP");
            if (!string.IsNullOrWhiteSpace(map))
            {
                foreach (string entry in map.Split(','))
                {
                    int eq = entry.IndexOf('=');
                    if (eq <= 0) continue;
                    string host = entry.Substring(0, eq).Trim();
                    string target = entry.Substring(eq + 1).Trim().TrimEnd('/');
                    if (host.Length > 0 && target.Length > 0)
                    {
                        s_hostMap[host] = target;
                        // The scripts' own System.Net requests (CheckNetConn) follow the map too.
                        System.Net.WebRequest.RegisterPrefix("http://" + host + "/", MappedRequests.instance);
                        System.Net.WebRequest.RegisterPrefix("https://" + host + "/", MappedRequests.instance);
                    }
                }
            }
        }

        /// <summary>Makes a System.Net request for a mapped host go to its base address (a host left out of a later map goes out as it is).</summary>
        sealed class MappedRequests : System.Net.IWebRequestCreate
        {
            internal static readonly MappedRequests instance = new MappedRequests();
#pragma warning disable SYSLIB0014
            public System.Net.WebRequest Create(Uri uri) => System.Net.WebRequest.CreateDefault(new Uri(MapUrl(uri.AbsoluteUri, out _)));
#pragma warning restore SYSLIB0014
        }

        /// <summary>The URL a request really goes to: a mapped host's scheme, host and port are replaced by its base address.</summary>
        internal static string MapUrl(string url, out bool mapped)
        {
            mapped = false;
            if (s_hostMap.Count == 0 || !Uri.TryCreate(url, UriKind.Absolute, out Uri u)) return url;
            if (s_hostMap.TryGetValue(u.Authority, out string target) || s_hostMap.TryGetValue(u.Host, out target))
            {
                mapped = true;
                return target + u.PathAndQuery;
            }
            return url;
        }

        /// <summary>What the player shows the user: to standard output, and kept in printed.</summary>
        public static void Print(string line)
        {
            Console.Out.WriteLine(line);
            Console.Out.Flush();
            printed.Add(line);
        }

        /// <summary>Live objects, roots and children.</summary>
        public static IEnumerable<GameObject> AllObjects
        {
            get
            {
                List<GameObject> list = new List<GameObject>(s_objects.Count);
                foreach (GameObject g in s_objects)
                    if (!g.m_destroyed) list.Add(g);
                return list;
            }
        }

        /// <summary>Blocks (real time) until every WWW request has finished, or the timeout passes; true when none is left.</summary>
        public static bool WaitForRequests(float timeoutSeconds = 10f)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (WWW.s_pending > 0 && sw.Elapsed.TotalSeconds < timeoutSeconds) Thread.Sleep(1);
            return WWW.s_pending == 0;
        }

        static void WaitForMappedRequests(double timeoutSeconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (WWW.s_pendingMapped > 0 && sw.Elapsed.TotalSeconds < timeoutSeconds) Thread.Sleep(1);
        }

        /// <summary>OnApplicationFocus(focus) on every active, enabled behaviour.</summary>
        public static void SendFocus(bool focus)
        {
            object[] args = { focus };
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
                if (!mb.m_destroyed && mb.m_enabledCalled && mb.m_messages.onApplicationFocus != null)
                    Call(mb, mb.m_messages.onApplicationFocus, args);
        }

        // =============================================================== the frame

        /// <summary>
        /// One frame: time advances, pending Starts, Update, coroutines, UI fades, trigger
        /// contacts, end-of-frame coroutines, deferred Destroy, key-downs cleared.
        /// </summary>
        public static void Step(float dt = 1f / 60f)
        {
            if (s_inStep) throw new InvalidOperationException("Engine.Step cannot be called inside a frame");
            // Requests to mapped hosts (the server stand-in on this machine) are answered between
            // frames: a reply is there by the frame after the request, whatever the real speed.
            if (WWW.s_pendingMapped > 0) WaitForMappedRequests(10.0);
            s_inStep = true;
            try
            {
                Time.Advance(dt);
                Input.BeginFrame();
                RunStarts();
                RunUpdates();
                RunCoroutines(false);
                RunFades();
                // Trigger contacts are worked out and sent after Update and the frame's
                // coroutines, from the positions they left, unlike Unity, where physics and its
                // trigger messages run in the fixed-step part of the frame before Update.
                RunTriggers();
                s_inEndOfFrame = true;
                RunCoroutines(true);
                s_inEndOfFrame = false;
                RunDestroys();
                Input.EndFrame();
            }
            finally
            {
                s_inStep = false;
                s_inEndOfFrame = false;
            }
        }

        static void RunStarts()
        {
            if (s_startQueue.Count == 0) return;
            List<MonoBehaviour> queue = s_startQueue;
            s_startQueue = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in queue)
            {
                mb.m_startQueued = false;
                if (mb.m_destroyed || mb.m_startCalled || !mb.m_enabledCalled) continue;
                mb.m_startCalled = true;
                MethodInfo start = mb.m_messages.start;
                if (start == null) continue;
                object result = Call(mb, start, null);
                if (mb.m_messages.startIsCoroutine && result is IEnumerator routine && !mb.m_destroyed)
                    StartCoroutine(mb, routine, "Start");
            }
        }

        static void RunUpdates()
        {
            if (s_updaters.Count == 0) return;
            foreach (MonoBehaviour mb in s_updaters.ToArray())
            {
                if (mb.m_destroyed || !mb.m_enabledCalled || !mb.m_startCalled) continue;
                Call(mb, mb.m_messages.update, null);
            }
        }

        // =============================================================== messages

        internal sealed class MessageSet
        {
            /// <summary>
            /// Only these seven messages are looked up, so a script's LateUpdate, FixedUpdate,
            /// OnDestroy, OnTriggerStay or OnTriggerExit is never called here, unlike Unity, which
            /// calls each of them.
            /// </summary>
            internal MethodInfo awake, onEnable, start, update, onDisable;
            internal MethodInfo onTriggerEnter, onApplicationFocus;
            internal bool startIsCoroutine;
            internal bool needsStartGate;
        }

        static readonly Dictionary<Type, MessageSet> s_messageCache = new Dictionary<Type, MessageSet>();
        const BindingFlags DeclaredInstance = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static MessageSet GetMessages(Type type)
        {
            if (s_messageCache.TryGetValue(type, out MessageSet set)) return set;
            Type[] none = Type.EmptyTypes;
            Type[] collider = { typeof(Collider) };
            Type[] flag = { typeof(bool) };
            set = new MessageSet
            {
                awake = FindMessage(type, "Awake", none, false),
                onEnable = FindMessage(type, "OnEnable", none, false),
                start = FindMessage(type, "Start", none, true),
                update = FindMessage(type, "Update", none, false),
                onDisable = FindMessage(type, "OnDisable", none, false),
                onTriggerEnter = FindMessage(type, "OnTriggerEnter", collider, false),
                onApplicationFocus = FindMessage(type, "OnApplicationFocus", flag, false),
            };
            set.startIsCoroutine = set.start != null && set.start.ReturnType == typeof(IEnumerator);
            set.needsStartGate = set.start != null || set.update != null;
            s_messageCache[type] = set;
            return set;
        }

        /// <summary>The most derived declaration of a message, private ones included (below MonoBehaviour).</summary>
        static MethodInfo FindMessage(Type type, string name, Type[] args, bool allowCoroutine)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, DeclaredInstance, null, args, null);
                if (m == null || m.IsAbstract || m.IsGenericMethodDefinition) continue;
                if (m.ReturnType == typeof(void) || (allowCoroutine && m.ReturnType == typeof(IEnumerator))) return m;
            }
            return null;
        }

        internal static object Call(Object target, MethodInfo method, object[] args)
        {
            if (method == null) return null;
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                ReportException(e, target, method.Name);
                return null;
            }
        }

        internal static void ReportException(Exception e, Object context, string where)
        {
            exceptions.Add(e);
            string who = context is null ? "" : context.GetType().Name + ".";
            Console.Error.WriteLine("Exception in " + who + where + ": " + e);
        }

        // =============================================================== objects and components

        internal static void RegisterObject(GameObject go) => s_objects.Add(go);

        internal static Transform CreateTransform(GameObject go)
        {
            GameObject previous = s_pendingOwner;
            s_pendingOwner = go;
            try
            {
                Transform c = new Transform();
                c.m_gameObject = go;
                go.m_components.Insert(0, c);
                return c;
            }
            finally { s_pendingOwner = previous; }
        }

        static void RegisterComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.m_messages = GetMessages(mb.GetType());
                s_behaviours.Add(mb);
                if (mb.m_messages.update != null) s_updaters.Add(mb);
            }
            else if (c is Collider col) s_colliders.Add(col);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (Object.IsNull(go))
            {
                Debug.LogError("AddComponent on a destroyed GameObject");
                return null;
            }
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: " + (type == null ? "null" : type.FullName) + " is not a Component");
                return null;
            }
            if (type.IsAbstract || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: cannot add the abstract type " + type.FullName);
                return null;
            }
            if (type == typeof(RectTransform)) return MakeRectTransform(go);
            // Only the first type of each RequireComponent is read and added, unlike Unity, whose
            // attribute can name up to three types and adds each one that is missing.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && go.GetComponent(rc.m_Type0) == null) AddComponent(go, rc.m_Type0);

            Component c;
            GameObject previous = s_pendingOwner;
            s_pendingOwner = go;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                ReportException(e.InnerException ?? e, go, type.Name + " constructor");
                return null;
            }
            finally { s_pendingOwner = previous; }
            c.m_gameObject = go;
            go.m_components.Add(c);
            RegisterComponent(c);
            if (go.activeInHierarchy && c is MonoBehaviour mb) ActivateBehaviour(mb);
            return c;
        }

        static RectTransform MakeRectTransform(GameObject go)
        {
            if (go.m_transform is RectTransform existing) return existing;
            Transform old = go.m_transform;
            RectTransform rt;
            GameObject previous = s_pendingOwner;
            s_pendingOwner = go;
            try { rt = new RectTransform(); }
            finally { s_pendingOwner = previous; }
            rt.m_gameObject = go;
            rt.m_localPosition = old.m_localPosition;
            rt.m_localRotation = old.m_localRotation;
            rt.m_localScale = old.m_localScale;
            rt.m_parent = old.m_parent;
            if (!(old.m_parent is null))
            {
                int i = old.m_parent.m_children.IndexOf(old);
                if (i >= 0) old.m_parent.m_children[i] = rt;
            }
            rt.m_children = old.m_children;
            foreach (Transform child in rt.m_children) child.m_parent = rt;
            old.m_children = new List<Transform>();
            old.m_parent = null;
            old.m_replacedBy = rt;
            int index = go.m_components.IndexOf(old);
            go.m_components[index] = rt;
            go.m_transform = rt;
            old.m_destroyed = true;
            return rt;
        }

        // =============================================================== activation

        internal static void ActivateTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c.m_destroyed) continue;
                if (c is MonoBehaviour mb) ActivateBehaviour(mb);
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!child.m_destroyed && child.m_gameObject.m_activeSelf) ActivateTree(child.m_gameObject);
            }
        }

        static void ActivateBehaviour(MonoBehaviour mb)
        {
            if (!mb.m_awakeCalled)
            {
                mb.m_awakeCalled = true;
                if (mb.m_messages.awake != null) Call(mb, mb.m_messages.awake, null);
                if (mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) return;
            }
            if (mb.m_enabled && !mb.m_enabledCalled)
            {
                mb.m_enabledCalled = true;
                QueueStart(mb);
                if (mb.m_messages.onEnable != null) Call(mb, mb.m_messages.onEnable, null);
            }
        }

        static void QueueStart(MonoBehaviour mb)
        {
            if (mb.m_startCalled || mb.m_startQueued) return;
            if (!mb.m_messages.needsStartGate)
            {
                mb.m_startCalled = true;
                return;
            }
            mb.m_startQueued = true;
            s_startQueue.Add(mb);
        }

        internal static void EnableBehaviour(MonoBehaviour mb)
        {
            if (mb.m_gameObject is null || !mb.m_gameObject.activeInHierarchy) return;
            if (!mb.m_awakeCalled)
            {
                ActivateBehaviour(mb);
                return;
            }
            if (mb.m_enabledCalled) return;
            mb.m_enabledCalled = true;
            QueueStart(mb);
            if (mb.m_messages.onEnable != null) Call(mb, mb.m_messages.onEnable, null);
        }

        internal static void DisableBehaviour(MonoBehaviour mb)
        {
            if (!mb.m_enabledCalled) return;
            mb.m_enabledCalled = false;
            if (mb.m_messages.onDisable != null) Call(mb, mb.m_messages.onDisable, null);
        }

        internal static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (go.activeInHierarchy) return;
                if (c.m_destroyed) continue;
                if (c is MonoBehaviour mb)
                {
                    DisableBehaviour(mb);
                    StopAllCoroutines(mb);
                }
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
            {
                if (go.activeInHierarchy) return;
                if (!child.m_destroyed && child.m_gameObject.m_activeSelf) DeactivateTree(child.m_gameObject);
            }
        }

        // =============================================================== destruction

        internal static void QueueDestroy(GameObject go)
        {
            if (Object.IsNull(go)) return;
            if (go.m_destroyQueued) return;
            go.m_destroyQueued = true;
            s_destroyQueue.Add(go);
        }

        static void CollectTree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.m_transform.m_children)
                if (!child.m_destroyed) CollectTree(child.m_gameObject, into);
        }

        static void DestroyGameObjectNow(GameObject go)
        {
            if (Object.IsNull(go)) return;
            List<GameObject> nodes = new List<GameObject>();
            CollectTree(go, nodes);
            // OnDisable on the enabled behaviours (the object turns off).
            foreach (GameObject n in nodes)
            {
                foreach (Component c in n.m_components.ToArray())
                {
                    if (c.m_destroyed) continue;
                    if (c is MonoBehaviour mb) DisableBehaviour(mb);
                }
            }
            Transform tr = go.m_transform;
            if (!(tr.m_parent is null))
            {
                tr.m_parent.m_children.Remove(tr);
                tr.m_parent = null;
            }
            foreach (GameObject n in nodes)
            {
                // The behaviours got OnDisable above but get no OnDestroy, unlike Unity, which
                // sends OnDestroy to every behaviour that had been awakened.
                n.m_destroyed = true;
                foreach (Component c in n.m_components)
                {
                    c.m_destroyed = true;
                    if (c is MonoBehaviour mb) StopAllCoroutines(mb);
                }
            }
            s_dirty = true;
        }

        static void RunDestroys()
        {
            int guard = 0;
            while (s_destroyQueue.Count > 0 && guard++ < 64)
            {
                List<GameObject> queue = s_destroyQueue;
                s_destroyQueue = new List<GameObject>();
                foreach (GameObject g in queue) DestroyGameObjectNow(g);
            }
            Compact();
        }

        static void Compact()
        {
            if (!s_dirty) return;
            s_dirty = false;
            s_objects.RemoveAll(g => g.m_destroyed);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            s_updaters.RemoveAll(b => b.m_destroyed);
            s_colliders.RemoveAll(c => c.m_destroyed);
        }

        // =============================================================== finding

        internal static GameObject FindGameObject(string name)
        {
            foreach (GameObject g in s_objects)
                if (!g.m_destroyed && g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        // =============================================================== Instantiate

        internal static GameObject Instantiate(GameObject original, Transform parent, bool hasParent, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> clones = new List<GameObject>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneNode(original, null, map, clones, pairs);
            root.name = original.name + "(Clone)";

            foreach (KeyValuePair<Component, Component> pair in pairs)
                if (!(pair.Value is Transform)) RemapFields(pair.Value, map);

            Transform rt = root.m_transform, ot = original.m_transform;
            parent = Transform.Current(parent);
            if (hasParent && !Object.IsNull(parent))
            {
                rt.m_parent = parent;
                parent.m_children.Add(rt);
            }
            else
            {
                rt.m_localPosition = ot.position;
                rt.m_localRotation = ot.rotation;
            }
            if (position.HasValue) rt.position = position.Value;
            if (rotation.HasValue) rt.rotation = rotation.Value;

            foreach (GameObject g in clones) s_objects.Add(g);
            foreach (KeyValuePair<Component, Component> pair in pairs) RegisterComponent(pair.Value);
            if (root.activeInHierarchy) ActivateTree(root);
            return root;
        }

        static GameObject CloneNode(GameObject o, Transform newParent, Dictionary<Object, Object> map, List<GameObject> clones, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject n = new GameObject(o.name, true)
            {
                m_activeSelf = o.m_activeSelf,
                tag = o.tag,
            };
            map[o] = n;
            clones.Add(n);
            foreach (Component comp in o.m_components)
            {
                if (comp.m_destroyed) continue;
                Component cc = (Component)comp.CloneShallow();
                cc.m_id = Object.NewId();
                cc.m_destroyed = false;
                cc.m_gameObject = n;
                if (cc is Transform tc)
                {
                    tc.m_parent = newParent;
                    tc.m_children = new List<Transform>();
                    newParent?.m_children.Add(tc);
                    n.m_transform = tc;
                }
                if (cc is MonoBehaviour mb)
                {
                    mb.m_awakeCalled = false;
                    mb.m_enabledCalled = false;
                    mb.m_startCalled = false;
                    mb.m_startQueued = false;
                    mb.m_coroutines = new List<Coroutine>();
                }
                n.m_components.Add(cc);
                map[comp] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(comp, cc));
            }
            foreach (Transform child in o.m_transform.m_children)
                if (!child.m_destroyed) CloneNode(child.m_gameObject, n.m_transform, map, clones, pairs);
            return n;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_cloneFields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Reference-typed instance fields below the engine's base classes (the ones a clone must remap).</summary>
        static FieldInfo[] CloneFields(Type type)
        {
            if (s_cloneFields.TryGetValue(type, out FieldInfo[] fields)) return fields;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform)) continue;
                foreach (FieldInfo f in t.GetFields(DeclaredInstance))
                {
                    Type ft = f.FieldType;
                    if (ft.IsValueType || ft == typeof(string) || ft.IsPointer || typeof(Delegate).IsAssignableFrom(ft)) continue;
                    list.Add(f);
                }
            }
            fields = list.ToArray();
            s_cloneFields[type] = fields;
            return fields;
        }

        /// <summary>A field that points into the copied tree points to the copy's counterpart.</summary>
        static void RemapFields(Component clone, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in CloneFields(clone.GetType()))
            {
                if (f.GetValue(clone) is Object o && map.TryGetValue(o, out Object counterpart)) f.SetValue(clone, counterpart);
            }
        }

        // =============================================================== coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null");
                return null;
            }
            if (owner.m_destroyed || owner.m_gameObject is null || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            owner.m_coroutines.Add(c);
            Advance(c);
            if (!c.m_finished) s_coroutines.Add(c);
            return c;
        }

        /// <summary>Runs the coroutine until its next yield.</summary>
        static void Advance(Coroutine c)
        {
            while (true)
            {
                if (c.m_finished) return;
                bool more;
                try { more = c.m_root.MoveNext(); }
                catch (Exception e)
                {
                    ReportException(e, c.m_owner, "coroutine " + (c.m_methodName ?? c.m_root.GetType().Name));
                    FinishCoroutine(c);
                    return;
                }
                if (c.m_finished) return;
                if (!more)
                {
                    FinishCoroutine(c);
                    return;
                }
                object y = c.m_root.Current;
                c.m_yieldFrame = Time.frameCount;
                c.m_custom = null;
                switch (y)
                {
                    case WaitForSeconds w:
                        c.m_wait = Coroutine.Wait.Seconds;
                        c.m_until = Time.s_time + w.m_Seconds;
                        return;
                    case WaitForEndOfFrame _:
                        c.m_wait = Coroutine.Wait.EndOfFrame;
                        c.m_eofFrame = s_inStep && !s_inEndOfFrame ? Time.frameCount : Time.frameCount + 1;
                        return;
                    case CustomYieldInstruction custom:
                        if (!custom.keepWaiting) continue;
                        c.m_wait = Coroutine.Wait.Custom;
                        c.m_custom = custom;
                        return;
                    // Any other value, a Coroutine or a nested IEnumerator included, only waits
                    // one frame here, unlike Unity, which waits for a yielded Coroutine to finish
                    // and runs a yielded IEnumerator to its end as a nested coroutine first.
                    default:   // null
                        c.m_wait = Coroutine.Wait.NextFrame;
                        return;
                }
            }
        }

        static bool Ready(Coroutine c)
        {
            switch (c.m_wait)
            {
                case Coroutine.Wait.NextFrame:
                    return Time.frameCount > c.m_yieldFrame;
                case Coroutine.Wait.Seconds:
                    return Time.frameCount > c.m_yieldFrame && Time.s_time >= c.m_until;
                case Coroutine.Wait.Custom:
                    return !c.m_custom.keepWaiting;
                default:
                    return false;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            if (s_coroutines.Count == 0) return;
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_finished) continue;
                if (endOfFrame)
                {
                    if (c.m_wait != Coroutine.Wait.EndOfFrame || c.m_eofFrame > Time.frameCount) continue;
                }
                else if (!Ready(c)) continue;
                Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_finished);
        }

        static void FinishCoroutine(Coroutine c)
        {
            if (c.m_finished) return;
            c.m_finished = true;
            c.m_owner.m_coroutines.Remove(c);
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine c in owner.m_coroutines.ToArray())
                if (ReferenceEquals(c.m_root, routine)) FinishCoroutine(c);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            if (owner.m_coroutines.Count == 0) return;
            foreach (Coroutine c in owner.m_coroutines.ToArray()) FinishCoroutine(c);
        }

        // =============================================================== UI fades

        sealed class Fade
        {
            public Graphic graphic;
            public CanvasRenderer renderer;
            public Color from, to;
            public float duration, elapsed;
            public bool ignoreTimeScale, done;
        }

        /// <summary>The engine's alpha tween on a Graphic's CanvasRenderer (CrossFadeAlpha).</summary>
        internal static void StartFade(Graphic graphic, Color target, float duration, bool ignoreTimeScale)
        {
            CanvasRenderer cr = graphic.canvasRenderer;
            if (cr == null) return;
            foreach (Fade f in s_fades)
                if (ReferenceEquals(f.renderer, cr)) f.done = true;
            Color current = cr.GetColor();
            if (current.Equals(target)) return;
            Fade fade = new Fade
            {
                graphic = graphic,
                renderer = cr,
                from = current,
                to = target,
                duration = duration,
                ignoreTimeScale = ignoreTimeScale,
            };
            if (!graphic.gameObject.activeInHierarchy)
            {
                ApplyFade(fade, 1f);
                return;
            }
            // the engine runs the tween as a coroutine: its first step happens at once
            if (ResumeFade(fade)) s_fades.Add(fade);
        }

        static void ApplyFade(Fade f, float pct)
        {
            Color c = Color.Lerp(f.from, f.to, pct);
            c.r = f.from.r; c.g = f.from.g; c.b = f.from.b;
            f.renderer.SetColor(c);
        }

        /// <summary>One step of the tween; false when it has ended.</summary>
        static bool ResumeFade(Fade f)
        {
            if (f.elapsed < f.duration)
            {
                f.elapsed += f.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                ApplyFade(f, Mathf.Clamp01(f.elapsed / f.duration));
                return true;
            }
            ApplyFade(f, 1f);
            f.done = true;
            return false;
        }

        static void RunFades()
        {
            if (s_fades.Count == 0) return;
            foreach (Fade f in s_fades.ToArray())
            {
                if (f.done) continue;
                if (f.graphic.m_destroyed || f.renderer.m_destroyed || !f.graphic.gameObject.activeInHierarchy)
                {
                    f.done = true;
                    continue;
                }
                ResumeFade(f);
            }
            s_fades.RemoveAll(f => f.done);
        }

        // =============================================================== triggers

        static readonly List<Collider> s_activeColliders = new List<Collider>();

        static bool ColliderLive(Collider c) => !c.m_destroyed && c.m_gameObject.activeInHierarchy;

        /// <summary>
        /// Any two live colliders on different objects whose spheres overlap raise OnTriggerEnter,
        /// unlike Unity, which also needs one of the two to be a trigger and one of them to have a
        /// Rigidbody.
        /// </summary>
        static void RunTriggers()
        {
            if (s_colliders.Count == 0 && s_overlaps.Count == 0) return;
            s_activeColliders.Clear();
            float maxRadius = 0f;
            foreach (Collider c in s_colliders)
            {
                if (!ColliderLive(c)) continue;
                c.m_cachedPosition = c.transform.position;
                s_activeColliders.Add(c);
                if (c.radius > maxRadius) maxRadius = c.radius;
            }
            s_activeColliders.Sort((a, b) => a.m_cachedPosition.x.CompareTo(b.m_cachedPosition.x));

            HashSet<long> current = new HashSet<long>();
            List<KeyValuePair<Collider, Collider>> entered = null;
            for (int i = 0; i < s_activeColliders.Count; i++)
            {
                Collider a = s_activeColliders[i];
                Vector3 pa = a.m_cachedPosition;
                for (int j = i + 1; j < s_activeColliders.Count; j++)
                {
                    Collider b = s_activeColliders[j];
                    Vector3 pb = b.m_cachedPosition;
                    if (pb.x - pa.x >= a.radius + maxRadius) break;
                    if (ReferenceEquals(a.m_gameObject, b.m_gameObject)) continue;
                    float reach = a.radius + b.radius;
                    float dx = pa.x - pb.x, dy = pa.y - pb.y, dz = pa.z - pb.z;
                    if (dx * dx + dy * dy + dz * dz >= reach * reach) continue;
                    long key = PairKey(a.m_id, b.m_id);
                    current.Add(key);
                    if (!s_overlaps.Contains(key))
                        (entered ??= new List<KeyValuePair<Collider, Collider>>()).Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            }
            s_overlaps = current;

            if (entered != null)
                foreach (KeyValuePair<Collider, Collider> p in entered)
                {
                    if (!ColliderLive(p.Key) || !ColliderLive(p.Value)) continue;
                    SendTrigger(p.Key.m_gameObject, p.Value);
                    if (!ColliderLive(p.Key) || !ColliderLive(p.Value)) continue;
                    SendTrigger(p.Value.m_gameObject, p.Key);
                }
        }

        static long PairKey(int a, int b) => a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;

        static void SendTrigger(GameObject go, Collider other)
        {
            object[] args = { other };
            foreach (Component c in go.m_components.ToArray())
            {
                // Only behaviours whose OnEnable has run get the message, unlike Unity, which
                // sends trigger messages to disabled MonoBehaviours as well.
                if (!(c is MonoBehaviour mb) || mb.m_destroyed || !mb.m_enabledCalled) continue;
                MethodInfo m = mb.m_messages.onTriggerEnter;
                if (m != null) Call(mb, m, args);
            }
        }

        // =============================================================== the scene file's part

        static readonly HashSet<Type> s_fillTypes = new HashSet<Type>
        {
            typeof(Text), typeof(Image), typeof(Button), typeof(GameObject), typeof(RectTransform), typeof(Transform),
            typeof(Sprite), typeof(SpriteRenderer), typeof(AudioSource), typeof(AudioClip), typeof(Camera),
        };

        /// <summary>
        /// What a scene file holds for the serialized reference fields a scene left empty: every
        /// public or [SerializeField] field of the listed engine types (and arrays / List&lt;&gt; of them)
        /// on root's behaviours and its descendants' that is null gets an object of its own: a child
        /// named after the field carrying that component (Sprite/AudioClip: a blank placeholder named
        /// after the field). Arrays and lists keep their size and get their empty slots filled; a
        /// null array or list becomes an empty one.
        /// </summary>
        public static void FillEmptyFields(GameObject root)
        {
            if (Object.IsNull(root)) return;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (Transform t in root.m_transform.SelfAndDescendants())
                foreach (Component c in t.m_gameObject.m_components)
                    if (c is MonoBehaviour mb && !mb.m_destroyed) behaviours.Add(mb);

            foreach (MonoBehaviour mb in behaviours)
            {
                foreach (FieldInfo f in FillableFields(mb.GetType()))
                {
                    Type ft = f.FieldType;
                    object value = f.GetValue(mb);
                    if (s_fillTypes.Contains(ft))
                    {
                        if (IsEmpty(value)) f.SetValue(mb, MakeFill(ft, f.Name, mb));
                    }
                    else if (ft.IsArray)
                    {
                        Type elem = ft.GetElementType();
                        if (value == null)
                        {
                            f.SetValue(mb, Array.CreateInstance(elem, 0));
                            continue;
                        }
                        Array array = (Array)value;
                        for (int i = 0; i < array.Length; i++)
                            if (IsEmpty(array.GetValue(i))) array.SetValue(MakeFill(elem, f.Name + "[" + i + "]", mb), i);
                    }
                    else
                    {
                        Type elem = ft.GetGenericArguments()[0];
                        if (value == null)
                        {
                            f.SetValue(mb, Activator.CreateInstance(ft));
                            continue;
                        }
                        IList list = (IList)value;
                        for (int i = 0; i < list.Count; i++)
                            if (IsEmpty(list[i])) list[i] = MakeFill(elem, f.Name + "[" + i + "]", mb);
                    }
                }
            }
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fillFields = new Dictionary<Type, FieldInfo[]>();

        static FieldInfo[] FillableFields(Type type)
        {
            if (s_fillFields.TryGetValue(type, out FieldInfo[] cached)) return cached;
            List<FieldInfo> list = new List<FieldInfo>();
            Assembly engine = typeof(Object).Assembly;
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t.Assembly != engine; t = t.BaseType) chain.Add(t);
            chain.Reverse();
            foreach (Type t in chain)
            {
                foreach (FieldInfo f in t.GetFields(DeclaredInstance))
                {
                    if (f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (f.IsDefined(typeof(HideInInspector), true)) continue;
                    Type ft = f.FieldType;
                    bool fits = s_fillTypes.Contains(ft)
                        || (ft.IsArray && ft.GetArrayRank() == 1 && s_fillTypes.Contains(ft.GetElementType()))
                        || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && s_fillTypes.Contains(ft.GetGenericArguments()[0]));
                    if (fits) list.Add(f);
                }
            }
            cached = list.ToArray();
            s_fillFields[type] = cached;
            return cached;
        }

        static bool IsEmpty(object value) => value == null || (value is Object o && o.m_destroyed);

        static object MakeFill(Type type, string name, MonoBehaviour owner)
        {
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            GameObject child = new GameObject(name);
            child.m_transform.SetParent(owner.m_gameObject.m_transform, false);
            if (type == typeof(GameObject)) return child;
            if (type == typeof(Transform)) return child.m_transform;
            if (type == typeof(RectTransform)) return MakeRectTransform(child);
            if (type == typeof(Button))
            {
                Image image = child.AddComponent<Image>();
                Button button = child.AddComponent<Button>();
                button.targetGraphic = image;
                return button;
            }
            return AddComponent(child, type);
        }
    }
}
