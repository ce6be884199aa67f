// Stand-in for the engine's animation components: Animation (legacy clips by name), Animator
// (parameters by name) and ParticleSystem. Nothing moves; the first two keep what they were
// asked to do, so that the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        /// <summary>Every clip asked for by CrossFade or PlayQueued, in order.</summary>
        public List<string> Played = new List<string>();
        /// <summary>The clip playing now (the last one cross-faded to).</summary>
        public string LastPlayed;

        public void CrossFade(string animation, float fadeLength = 0.3f) { Played.Add(animation); LastPlayed = animation; }
        public void PlayQueued(string animation) { Played.Add(animation); }
    }

    public class Animator : Behaviour
    {
        /// <summary>The float parameters as last set.</summary>
        public Dictionary<string, float> Floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => Floats[name] = value;
        public float GetFloat(string name) => Floats.TryGetValue(name, out float v) ? v : 0f;

        internal override void AfterCopy() => Floats = new Dictionary<string, float>(Floats);
    }

    public class ParticleSystem : Component
    {
        // Nothing is drawn, so there is nothing to start.
        public void Play() { }
    }
}
