using UnityEngine;

/// <summary>
/// Marks the world's main camera; SettingsManager applies fog only where it is present.
/// </summary>
public class thirdPersonCamera : MonoBehaviour
{
}
