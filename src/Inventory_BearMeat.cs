using UnityEngine;

/// <summary>
/// Raw meat: cooked on a firepit it becomes cooked bear meat.
/// </summary>
public class Inventory_BearMeat : Inventory_Item {

	public Inventory_BearMeat()
	{
		ItemID = 12;
		ItemName = "Bear meat";
		PluralName = "Bear meat";
		ItemDescription = "Raw meat. Cook it on a fire.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/bearMeat", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;

		isCookable = true;
	}
}
