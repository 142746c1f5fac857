// Stand-in for the Unity engine (AudioSource/AudioClip, Texture/Texture2D/Sprite, Material/Renderer/TrailRenderer,
// GUIElement/GUITexture): plain holders; sounds "play" for their length in game time.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal float length { get; set; }

        AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip(name, (float)lengthSamples / frequency);
    }

    public class AudioSource : Behaviour
    {
        float start = float.NegativeInfinity, oneShotEnd = float.NegativeInfinity;
        bool on;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        // kept, not acted on: scene sounds start when the game plays them
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        // a clip that does not loop stops by itself when its length has passed (in scaled game time)
        public bool isPlaying
            => (on && (loop || clip == null || Time.time - start < clip.length)) || Time.time < oneShotEnd;

        public void Play()
        {
            on = true;
            start = Time.time;
        }

        public void Stop()
        {
            on = false;
            oneShotEnd = float.NegativeInfinity;
        }

        public void PlayOneShot(AudioClip c, float volumeScale)
        {
            if (c != null)
                oneShotEnd = Math.Max(oneShotEnd, Time.time + c.length);
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>Reads the size from PNG or JPEG data; false (and no change) for anything else.</summary>
        internal bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24)
                return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = BigEndianInt(data, 16);
                height = BigEndianInt(data, 20);
                return true;
            }
            if (data[0] != 0xFF || data[1] != 0xD8)
                return false;
            for (int i = 2; i + 9 < data.Length;)
            {
                if (data[i] != 0xFF)
                {
                    i++;
                    continue;
                }
                byte m = data[i + 1];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    height = data[i + 5] << 8 | data[i + 6];
                    width = data[i + 7] << 8 | data[i + 8];
                    return true;
                }
                i += 2 + (data[i + 2] << 8 | data[i + 3]);
            }
            return false;
        }

        static int BigEndianInt(byte[] d, int o) => d[o] << 24 | d[o + 1] << 16 | d[o + 2] << 8 | d[o + 3];
    }

    public class Sprite : Object
    {
        Sprite(string name)
        {
            this.name = name;
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite(texture?.name ?? "");
    }

    public class Material : Object
    {
        internal Renderer owner;
        public Color color { get; set; } = Color.white;
        internal Material() { }

        internal Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        Material mat;

        /// <summary>Like Unity, the first read makes this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (mat == null)
                    mat = new Material { owner = this };
                else if (mat.owner != this)
                    mat = new Material(mat) { owner = this };
                return mat;
            }
            set => mat = value;
        }
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }

    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect(Camera camera = null) => new Rect(0, 0, 0, 0);

        /// <summary>True when the screen point (pixels, y up) lies in the element's screen rectangle.</summary>
        public bool HitTest(Vector3 screenPosition, Camera camera = null)
            => GetScreenRect(camera).Contains(screenPosition);
    }

    public class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }

        /// <summary>The pixel inset placed at the transform's viewport position times the screen size
        /// (scale ignored).</summary>
        public override Rect GetScreenRect(Camera camera = null)
        {
            Vector3 p = transform.position;
            Rect r = pixelInset;
            return new Rect(p.x * Screen.width + r.x, p.y * Screen.height + r.y, r.width, r.height);
        }
    }
}
