using UnityEngine;

/// <summary>
/// A placed building piece that tools wear down. At 0 health it is destroyed and its deploy record
/// removed, so it does not come back on load.
/// </summary>
public class BuildingDamageObject : MonoBehaviour
{
	public int Health = 100;

	public int DamagePerHit = 10;

	public void UseObject()
	{
		Health -= DamagePerHit;
		if(Health < 1)
		{
			if(GetComponent<DeploySaving>() != null)
			{
				GetComponent<DeploySaving>().KillDeploy();
			}
			Destroy(gameObject);
		}
	}
}
