// Stand-in for the engine's sound: AudioClip (a name only; the sounds are not shipped) and
// AudioSource, which plays nothing but keeps what it was asked to play for the whole run
// (AudioSource.History), so that the host can show it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Every sound played by any source: "object: clip (volume)".</summary>
        public static readonly List<string> History = new List<string>();

        public float volume = 1f;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            string clipName = clip != null ? clip.name : "(no clip)";
            History.Add(name + ": " + clipName + " (" + (volume * volumeScale).ToString("0.###", CultureInfo.InvariantCulture) + ")");
        }
    }
}
