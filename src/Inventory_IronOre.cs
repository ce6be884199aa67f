using UnityEngine;

/// <summary>
/// Ore from the earth: smelted in a forge it becomes a steel ingot.
/// </summary>
public class Inventory_IronOre : Inventory_Item {

	public Inventory_IronOre()
	{
		ItemID = 46;
		ItemName = "Iron ore";
		PluralName = "Iron ore";
		ItemDescription = "Smelt it in a forge.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/ironOre", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;

		InventoryItemTypeObject = InventoryItemType.Smeltable;
	}
}
