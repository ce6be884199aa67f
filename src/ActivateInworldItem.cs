using UnityEngine;

/// <summary>
/// Marks the parts of a placed object that come alive once it is deployed: their colliders are
/// shipped off in the prefab and are turned on by the broadcast that follows a deploy or a reload.
/// </summary>
public class ActivateInworldItem : MonoBehaviour
{
	void ActivateInworldObject()
	{
		if(GetComponent<Collider>() != null)
		{
			GetComponent<Collider>().enabled = true;
		}
	}
}
