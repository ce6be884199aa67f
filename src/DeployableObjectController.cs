using UnityEngine;

/// <summary>
/// Base of the deploy previews. WeaponController asks it whether the spot is free and where the
/// placed copy goes; the previews keep these fields up to date each frame.
/// </summary>
public class DeployableObjectController : MonoBehaviour
{
	public bool isPlacable = true;

	public Vector3 lastSnappedPosition;

	public Quaternion lastSnappedRotation;

	/// <summary>
	/// Placement is allowed only while no blocking overlap has been reported.
	/// </summary>
	public bool TryDeploy()
	{
		return isPlacable;
	}

	public Vector3 GetLastSnappedPos()
	{
		return lastSnappedPosition;
	}

	public Quaternion GetLastSnappedRotation()
	{
		return lastSnappedRotation;
	}
}
