// Stand-in for the Unity engine (not Unity): particle systems only hold their settings; nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float startLifetime = 5f;
        public float startSize = 1f;
        public float gravityModifier;
        public int maxParticles = 1000;
        public float emissionRate { get; set; } = 10f;
        bool playing;
        public void Play() { playing = true; }
    }

    public class ParticleEmitter : Component { }
}
