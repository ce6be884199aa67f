// Stand-ins for the standard assets' camera image effects (anti-aliasing, sun shafts, bloom):
// behaviours that draw nothing; the game only switches them on and off.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : MonoBehaviour { }
    public class SunShafts : MonoBehaviour { }
    public class BloomOptimized : MonoBehaviour { }
}
