// Stand-in for the Unity engine, not Unity: audio, rendering, lights and 2D physics components as
// plain stored state. Nothing is drawn or heard, and physics is not simulated: the host delivers
// trigger and collision messages with GameObject.SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class Animator : Behaviour {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float speed { get; set; } = 1;

        public void SetBool(string name, bool value) {
            bools[name] = value;
        }
    }

    public sealed class AudioClip : Object {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>A clip plays until its length has passed; playedClips is the host's record of what was started.</summary>
    public sealed class AudioSource : Behaviour {
        float volumeLevel = 1;
        float endTime = float.NegativeInfinity;

        public readonly List<AudioClip> playedClips = new List<AudioClip>();
        public bool loop { get; set; }
        public float volume { get => volumeLevel; set => volumeLevel = Math.Clamp(value, 0f, 1f); }
        public bool isPlaying => Time.time < endTime;

        public void PlayOneShot(AudioClip clip) {
            endTime = Math.Max(endTime, Time.time + clip.length);
            playedClips.Add(clip);
        }

        /// <summary>Ends every clip.</summary>
        public void Stop() {
            endTime = float.NegativeInfinity;
        }
    }

    public class Texture : Object {
    }

    public sealed class MovieTexture : Texture {
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }
    }

    public sealed class Material : Object {
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
    }

    public sealed class Sprite : Object {
    }

    public sealed class SpriteRenderer : Renderer {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public sealed class Light : Behaviour {
    }

    /// <summary>The glow that drone looks up by its type name.</summary>
    public sealed class Halo : Behaviour {
    }

    public class Collider2D : Behaviour {
    }

    public sealed class BoxCollider2D : Collider2D {
    }

    public sealed class Collision2D {
        public Collision2D(GameObject other) {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }
}
