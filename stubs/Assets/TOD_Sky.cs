// Stand-in for the time-of-day sky asset: it keeps the hour of its day cycle (settable); the
// game reads it to tell day from night.
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
    public TOD_CycleParameters Cycle = new TOD_CycleParameters();
}

public class TOD_CycleParameters
{
    public float Hour = 12f;
}
