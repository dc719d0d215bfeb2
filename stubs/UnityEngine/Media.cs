// Stand-in for UnityEngine (the Unity engine): audio, textures, sprites, materials, renderers and particle
// systems as plain state (nothing is heard or drawn); time is the simulated Time.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length;

        public float length => m_Length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    // Plays while enabled on an active object: until the clip's length has passed, or until stopped if it loops.
    // playOnAwake (default true, as in Unity) starts it each time it gets enabled.
    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] private bool playing;
        [NonSerialized] private double playStart;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool playOnAwake { get; set; } = true;

        public bool isPlaying => playing && isActiveAndEnabled && clip != null && (loop || Time.timeAsDouble - playStart < clip.length);

        // Host/tests: the one-shots played (while enabled) and the last clip.
        [field: NonSerialized]
        public int OneShotCount { get; private set; }

        [field: NonSerialized]
        public AudioClip LastOneShot { get; private set; }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }

            playing = true;
            playStart = Time.timeAsDouble;
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip oneShot) => PlayOneShot(oneShot, 1f);

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (isActiveAndEnabled && oneShot != null)
            {
                OneShotCount++;
                LastOneShot = oneShot;
            }
        }

        internal override void OnEngineEnable()
        {
            if (playOnAwake && clip != null)
            {
                Play();
            }
        }

        internal override void OnEngineDisable() => playing = false;
    }

    public class Texture : Object
    {
        [SerializeField] private int m_Width;
        [SerializeField] private int m_Height;

        public int width
        {
            get => m_Width;
            protected set => m_Width = value;
        }

        public int height
        {
            get => m_Height;
            protected set => m_Height = value;
        }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : string.Empty };
        }
    }

    public class Material : Object
    {
        [SerializeField] private Color m_Color = Color.white;
        [NonSerialized] private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        /// <summary>
        /// Unity has no public parameterless Material constructor, because a material there is
        /// always built from a shader or another material; this stub allows one and only gives it
        /// the name "Material".
        /// </summary>
        public Material()
        {
            name = "Material";
        }

        public Material(Material source)
        {
            name = source.name;
            m_Color = source.m_Color;
            foreach (var pair in source.textures)
            {
                textures[pair.Key] = pair.Value;
            }
        }

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public Texture mainTexture
        {
            // This stub always reads and writes the "_MainTex" slot, whereas Unity maps
            // mainTexture to whichever property the material's shader marks as its main texture
            // and only falls back to "_MainTex".
            get => GetTexture("_MainTex");
            set => SetTexture("_MainTex", value);
        }

        public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;

        public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out var t) ? t : null;
    }

    public class Renderer : Component
    {
        [SerializeField] private Material m_SharedMaterial;
        [NonSerialized] private Material instance;

        public Material sharedMaterial
        {
            get => m_SharedMaterial;
            set => m_SharedMaterial = value;
        }

        // As in Unity: the first read makes this renderer's own copy of the shared material.
        public Material material
        {
            get
            {
                if (instance == null || !ReferenceEquals(instance, m_SharedMaterial))
                {
                    instance = m_SharedMaterial != null ? new Material(m_SharedMaterial) { name = m_SharedMaterial.name + " (Instance)" } : new Material();
                    m_SharedMaterial = instance;
                }

                return instance;
            }
            set => m_SharedMaterial = instance = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    // Emits from Play for duration seconds (until Stop if it loops); particles live startLifetime seconds more.
    // Plays when its object first gets active if playOnAwake. (Unity keeps these settings in its main module.)
    public sealed class ParticleSystem : Component
    {
        [NonSerialized] private bool emitting;
        [NonSerialized] private double playStart = double.NegativeInfinity;
        [NonSerialized] private double stopTime = double.NegativeInfinity;

        public float duration = 5f;
        public bool loop = true;
        public float startLifetime = 5f;
        public bool playOnAwake = true;

        public bool isPlaying => emitting && (loop || Time.timeAsDouble < playStart + duration);

        public void Play(bool withChildren = true)
        {
            foreach (var ps in Systems(withChildren))
            {
                ps.emitting = true;
                ps.playStart = Time.timeAsDouble;
            }
        }

        public void Stop(bool withChildren = true)
        {
            foreach (var ps in Systems(withChildren))
            {
                if (ps.emitting)
                {
                    ps.emitting = false;
                    ps.stopTime = ps.loop ? Time.timeAsDouble : Math.Min(Time.timeAsDouble, ps.playStart + ps.duration);
                }
            }
        }

        public bool IsAlive(bool withChildren = true)
        {
            foreach (var ps in Systems(withChildren))
            {
                double emitEnd = ps.emitting ? (ps.loop ? double.PositiveInfinity : ps.playStart + ps.duration) : ps.stopTime;
                if (Time.timeAsDouble < emitEnd + ps.startLifetime)
                {
                    return true;
                }
            }

            return false;
        }

        internal override void OnEngineAwake()
        {
            if (playOnAwake)
            {
                Play(false);
            }
        }

        private IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
    }
}
