// Stand-in for the standard assets' water: it draws nothing and keeps the mode that the game's
// water setting picks.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class Water : MonoBehaviour
    {
        public enum WaterMode { Simple = 0, Refractive = 2 }
        public WaterMode waterMode = WaterMode.Refractive;
    }
}
