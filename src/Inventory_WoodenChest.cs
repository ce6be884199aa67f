using UnityEngine;

/// <summary>
/// A chest to deploy. Placed, it keeps items in its cells (Item_Crate); it can be taken back only
/// while it holds none.
/// </summary>
public class Inventory_WoodenChest : Inventory_Item
{
	public Inventory_WoodenChest ()
	{
		ItemID = 21;
		ItemName = "Wooden chest";
		PluralName = "Wooden chests";
		ItemDescription = "Stores items. Take it back once it is empty.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/woodenChest", typeof(Texture2D));
		ItemIsStackable = false;
		ItemAmount = 1;
		ItemWearable = false;
		InventoryItemTypeObject = InventoryItemType.Deployable;
		fireTime = 0.5f;
	}
}
