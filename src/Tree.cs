using UnityEngine;

/// <summary>
/// A tree (tagged "tree"): each hit gives the player wood logs and Lumbering experience.
/// </summary>
public class Tree : MonoBehaviour
{
	public int ExperiencePerHit = 5;

	public void UseObject()
	{
		InventoryItemFunctions.AddItemToInventory(new Inventory_WoodLogs());
		PlayerLevelFunctions.AddPlayerExperience("Lumbering", ExperiencePerHit);
	}
}
