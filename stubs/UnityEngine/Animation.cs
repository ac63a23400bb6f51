// Stand-in for the Unity engine (not Unity): Animation keeps which named states play, their layer, speed,
// weight and time; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        internal string name;
        public bool enabled;
        public int layer;
        public float normalizedTime;
        public float speed = 1f;
        public float weight;
    }

    public class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s = states.Find(k => k.name == name);
                if (s == null) states.Add(s = new AnimationState { name = name });
                return s;
            }
        }

        // Starts the named state from its beginning and stops the others of its layer.
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            foreach (AnimationState k in states) if (k.layer == s.layer && k != s) { k.enabled = false; k.weight = 0; }
            s.enabled = true; s.weight = 1f; s.normalizedTime = 0f;
            return true;
        }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (AnimationState k in states) { k.enabled = false; k.weight = 0; } }
        public void Sample() { }
    }
}
