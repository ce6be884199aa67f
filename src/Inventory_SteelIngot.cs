/*
 * Defines the steel ingot as a stackable, non-wearable crafting material by setting the inherited
 * item fields in its constructor.
 */
using UnityEngine;

public class Inventory_SteelIngot : Inventory_Item
{

	public Inventory_SteelIngot()
	{
		ItemID = 47;
		ItemName = "Steel ingot";
		PluralName = "Steel ingots";
		ItemDescription = "Can be used for crafting.";
		ItemMainUsageButton = string.Empty;
		// Resources.Load returns null if no asset is found at this path.
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/steelIngot", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		// Steel ingot is the only item here that sets this value.
		ExperienceGainAmount = 110;

		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
	}
}
