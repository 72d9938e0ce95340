// The plain stand-in of the engine's API (there is no real engine here): the built-in components
// and assets the scripts use. Nothing is drawn and no sound device exists, so what would be seen or
// heard is recorded instead (AudioSource.played, Animator.triggers, isPlaying flags, sizes read
// from image headers).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // ================================================================ physics (trigger contacts only)

    /// <summary>
    /// A sphere around the object's position. Each frame, live colliders that come closer than the
    /// sum of their radii (and were not overlapping the frame before) call OnTriggerEnter(other) on
    /// both objects' enabled behaviours; OnTriggerExit when they part. At least one must be a trigger.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger = true;
        internal bool m_enabled = true;
        internal Vector3 m_cachedPosition;

        public bool enabled
        {
            get => m_enabled;
            set => m_enabled = value;
        }

        public Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = transform.position, d = position - c;
            return d.sqrMagnitude <= radius * radius ? position : c + d.normalized * radius;
        }
    }

    // ================================================================ camera

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object (else the first enabled camera).</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject g in Engine.s_objects)
                {
                    if (g.m_destroyed || !g.activeInHierarchy) continue;
                    foreach (Component c in g.m_components)
                    {
                        if (!(c is Camera cam) || cam.m_destroyed || !cam.m_enabled) continue;
                        if (g.CompareTag("MainCamera")) return cam;
                        if (first is null) first = cam;
                    }
                }
                return first;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (GameObject g in Engine.s_objects)
                {
                    if (g.m_destroyed || !g.activeInHierarchy) continue;
                    foreach (Component c in g.m_components)
                        if (c is Camera cam && !cam.m_destroyed && cam.m_enabled) list.Add(cam);
                }
                return list.ToArray();
            }
        }
        public static int allCamerasCount => allCameras.Length;
    }

    // ================================================================ animation

    /// <summary>Records what the scripts ask of it: SetTrigger into triggers, Play into playedStates.</summary>
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public List<string> playedStates = new List<string>();
        Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        Dictionary<string, float> m_floats = new Dictionary<string, float>();
        Dictionary<string, int> m_ints = new Dictionary<string, int>();
        HashSet<string> m_setTriggers = new HashSet<string>();

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            m_setTriggers.Add(name);
        }
        public void ResetTrigger(string name) => m_setTriggers.Remove(name);
        /// <summary>True while a trigger is set and not yet reset.</summary>
        public bool IsTriggerSet(string name) => m_setTriggers.Contains(name);

        public void SetBool(string name, bool value) => m_bools[name] = value;
        public bool GetBool(string name) => m_bools.TryGetValue(name, out bool v) && v;
        public void SetFloat(string name, float value) => m_floats[name] = value;
        public float GetFloat(string name) => m_floats.TryGetValue(name, out float v) ? v : 0f;
        public void SetInteger(string name, int value) => m_ints[name] = value;
        public int GetInteger(string name) => m_ints.TryGetValue(name, out int v) ? v : 0;

        public void Play(string stateName) => playedStates.Add(stateName);
        public void Play(string stateName, int layer) => playedStates.Add(stateName);
        public void Play(string stateName, int layer, float normalizedTime) => playedStates.Add(stateName);

        /// <summary>A stable hash of a parameter or state name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char ch in name ?? "") { h ^= ch; h *= 16777619; }
                return (int)h;
            }
        }
    }

    // ================================================================ audio (no sound device: plays are recorded)

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
        public int samples { get; internal set; }
        public int frequency { get; internal set; }
        public int channels { get; internal set; } = 1;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip
            {
                name = name,
                samples = lengthSamples,
                channels = channels,
                frequency = frequency,
                length = frequency > 0 ? (float)lengthSamples / frequency : 0f,
            };
        }
    }

    /// <summary>The listener's master volume and pause, as the engine keeps them.</summary>
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    /// <summary>
    /// Plays nothing (no sound device) but records every clip it plays into played, by name.
    /// isPlaying lasts for the clip's length in unscaled time (always, when looping).
    /// </summary>
    public class AudioSource : Behaviour, IEngineActivation
    {
        public List<string> played = new List<string>();
        float m_volume = 1f;
        bool m_playing;
        bool m_paused;
        double m_playStart;
        double m_oneShotEnd = -1;

        public AudioClip clip { get; set; }
        public float volume
        {
            get => m_volume;
            set => m_volume = Mathf.Clamp01(value);
        }
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        /// <summary>Plays the clip whenever the source is activated or enabled (off unless set).</summary>
        public bool playOnAwake { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }

        public float time
        {
            get => m_playing && !(clip is null) ? (float)(Time.s_unscaledTime - m_playStart) : 0f;
            set => m_playStart = Time.s_unscaledTime - value;
        }

        public bool isPlaying
        {
            get
            {
                if (m_destroyed || !isActiveAndEnabled || m_paused) return false;
                double now = Time.s_unscaledTime;
                if (now < m_oneShotEnd) return true;
                if (!m_playing || Object.IsNull(clip)) return false;
                return loop || now - m_playStart < clip.length;
            }
        }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (Object.IsNull(clip)) return;
            played.Add(clip.name);
            m_playing = true;
            m_paused = false;
            m_playStart = Time.s_unscaledTime;
        }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (Object.IsNull(clip)) return;
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            played.Add(clip.name);
            m_oneShotEnd = Math.Max(m_oneShotEnd, Time.s_unscaledTime + clip.length);
        }

        public void Stop()
        {
            m_playing = false;
            m_paused = false;
            m_oneShotEnd = -1;
        }
        public void Pause() => m_paused = true;
        public void UnPause() => m_paused = false;

        void IEngineActivation.OnEngineActivated()
        {
            if (playOnAwake && !Object.IsNull(clip)) Play();
        }
        void IEngineActivation.OnEngineDeactivated() => Stop();
    }

    // ================================================================ rendering (nothing is drawn)

    public class Renderer : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set => m_enabled = value;
        }
        public bool isVisible => m_enabled && !m_destroyed && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

    public class Texture : Object
    {
        internal int m_width;
        internal int m_height;
        public virtual int width { get => m_width; set => m_width = value; }
        public virtual int height { get => m_height; set => m_height = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    /// <summary>An image's size (no pixels are kept: nothing is drawn). LoadImage reads PNG, JPEG and GIF headers.</summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            m_width = Math.Max(0, width);
            m_height = Math.Max(0, height);
        }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
            format = textureFormat;
        }

        public TextureFormat format { get; private set; } = TextureFormat.RGBA32;

        public static Texture2D whiteTexture => new Texture2D(4, 4) { name = "whiteTexture" };
        public static Texture2D blackTexture => new Texture2D(4, 4) { name = "blackTexture" };

        /// <summary>Takes the size from the image's header; false (and 0x0) when the bytes are no PNG, JPEG or GIF.</summary>
        public bool LoadImage(byte[] data)
        {
            if (ReadImageSize(data, out int w, out int h))
            {
                m_width = w;
                m_height = h;
                return true;
            }
            m_width = 0;
            m_height = 0;
            return false;
        }
        public bool LoadImage(byte[] data, bool markNonReadable) => LoadImage(data);

        internal static bool ReadImageSize(byte[] d, out int width, out int height)
        {
            width = 0;
            height = 0;
            if (d == null || d.Length < 10) return false;
            // PNG: signature, then the IHDR chunk: width and height big-endian at 16 and 20
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return width > 0 && height > 0;
            }
            // GIF: "GIF8", then width and height little-endian at 6 and 8
            if (d[0] == (byte)'G' && d[1] == (byte)'I' && d[2] == (byte)'F' && d[3] == (byte)'8')
            {
                width = d[6] | (d[7] << 8);
                height = d[8] | (d[9] << 8);
                return width > 0 && height > 0;
            }
            // JPEG: walk the segments to a start-of-frame marker
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 8 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    if (marker == 0xFF) { i++; continue; }
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    if (marker == 0xD9 || marker == 0xDA) break;
                    int segLength = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return width > 0 && height > 0;
                    }
                    if (segLength < 2) break;
                    i += 2 + segLength;
                }
            }
            return false;
        }
    }

    public sealed class Sprite : Object
    {
        /// <summary>A blank placeholder sprite (no texture), for art that is not here.</summary>
        public Sprite()
        {
            rect = new Rect(0f, 0f, 0f, 0f);
            pixelsPerUnit = 100f;
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        /// <summary>In pixels, as the engine gives it.</summary>
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (Object.IsNull(texture)) throw new ArgumentNullException(nameof(texture));
            return new Sprite
            {
                texture = texture,
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
                pixelsPerUnit = pixelsPerUnit,
            };
        }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
        public int fontSize { get; private set; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
    }

    // ================================================================ particles (nothing is drawn)

    /// <summary>Keeps the playing state and an emitted-particle count; plays when activated if playOnAwake.</summary>
    public sealed class ParticleSystem : Component, IEngineActivation
    {
        bool m_playing;
        bool m_paused;

        public bool playOnAwake { get; set; } = true;
        public int particleCount { get; private set; }
        public bool isPlaying => m_playing && !m_paused && !m_destroyed && gameObject.activeInHierarchy;
        public bool isEmitting => isPlaying;
        public bool isPaused => m_playing && m_paused;
        public bool isStopped => !m_playing;

        public void Play() => Play(true);
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Targets(withChildren))
            {
                ps.m_playing = true;
                ps.m_paused = false;
            }
        }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem ps in Targets(withChildren))
            {
                ps.m_playing = false;
                ps.m_paused = false;
            }
        }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Targets(withChildren))
                if (ps.m_playing) ps.m_paused = true;
        }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren)
        {
            foreach (ParticleSystem ps in Targets(withChildren)) ps.particleCount = 0;
        }
        public void Emit(int count) => particleCount += Math.Max(0, count);

        IEnumerable<ParticleSystem> Targets(bool withChildren) => withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this };

        void IEngineActivation.OnEngineActivated()
        {
            if (playOnAwake)
            {
                m_playing = true;
                m_paused = false;
            }
        }
        void IEngineActivation.OnEngineDeactivated()
        {
            m_playing = false;
            particleCount = 0;
        }
    }

    // ================================================================ data assets

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            foreach (string message in new[] { "Awake", "OnEnable" })
            {
                for (Type t = type; t != null && t != typeof(ScriptableObject); t = t.BaseType)
                {
                    MethodInfo m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (m == null) continue;
                    Engine.Call(so, m, null);
                    break;
                }
            }
            return so;
        }
    }
}
