using UnityEngine;

/// <summary>
/// A rock (tagged "rock"): each hit gives the player stone and Mining experience.
/// </summary>
public class Rock : MonoBehaviour
{
	public int ExperiencePerHit = 5;

	public void UseObject()
	{
		InventoryItemFunctions.AddItemToInventory(new Inventory_Stone());
		PlayerLevelFunctions.AddPlayerExperience("Mining", ExperiencePerHit);
	}
}
