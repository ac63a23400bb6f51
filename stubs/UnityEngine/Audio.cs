// Stand-in for the Unity engine (not Unity): audio only holds its state (playing, volume, pitch); no sound.
using System.Reflection;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool ignoreListenerVolume;
        bool playing;
        public bool isPlaying { get { return playing; } }
        // A source with no clip plays nothing, as in Unity; a clip plays until stopped.
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        static AudioListener() { Engine.ResetHooks.Add(typeof(AudioListener).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); }
        static void ResetState() { volume = 1f; }
    }
}
