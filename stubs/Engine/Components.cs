// The plain stand-in of the engine's API (there is no real engine here): the built-in components
// and assets the scripts use. Nothing is drawn and no sound device exists, so what would be seen or
// heard is recorded instead (AudioSource.played, Animator.triggers, sizes read from image
// headers).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // ================================================================ physics (trigger contacts only)

    /// <summary>
    /// A sphere around the object's position. Each frame, live colliders that come closer than the
    /// sum of their radii (and were not overlapping the frame before) call OnTriggerEnter(other) on
    /// both objects' enabled behaviours.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        internal Vector3 m_cachedPosition;
    }

    // ================================================================ camera

    public class Camera : Behaviour
    {
    }

    // ================================================================ animation

    /// <summary>Records what the scripts ask of it: SetTrigger into triggers.</summary>
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    // ================================================================ audio (no sound device: plays are recorded)

    public sealed class AudioClip : Object
    {
    }

    /// <summary>The listener's master volume, as the engine keeps it.</summary>
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>Plays nothing (no sound device) but records every clip it plays into played, by name.</summary>
    public class AudioSource : Behaviour
    {
        public List<string> played = new List<string>();

        public void PlayOneShot(AudioClip clip)
        {
            if (Object.IsNull(clip)) return;
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            played.Add(clip.name);
        }
    }

    // ================================================================ rendering (nothing is drawn)

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Texture : Object
    {
        internal int m_width;
        internal int m_height;
        public int width => m_width;
        public int height => m_height;
    }

    /// <summary>An image's size (no pixels are kept: nothing is drawn). LoadImage reads PNG, JPEG and GIF headers.</summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            m_width = Math.Max(0, width);
            m_height = Math.Max(0, height);
        }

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
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (Object.IsNull(texture)) throw new ArgumentNullException(nameof(texture));
            return new Sprite();
        }
    }

    // ================================================================ particles (nothing is drawn)

    public sealed class ParticleSystem : Component
    {
    }
}
