using UnityEngine;

/// <summary>
/// A forge to deploy. Placed, it smelts (Forge_Smelt); it can be taken back only while idle.
/// </summary>
public class Inventory_Forge : Inventory_Item
{
	public Inventory_Forge ()
	{
		ItemID = 22;
		ItemName = "Forge";
		PluralName = "Forges";
		ItemDescription = "Smelts ore into ingots.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/forge", typeof(Texture2D));
		ItemIsStackable = false;
		ItemAmount = 1;
		ItemWearable = false;
		InventoryItemTypeObject = InventoryItemType.Deployable;
		fireTime = 0.5f;
	}
}
