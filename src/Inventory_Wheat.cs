/*
 * Defines wheat as a stackable, non-wearable material by setting the inherited item fields in its
 * constructor.
 */
using UnityEngine;

public class Inventory_Wheat : Inventory_Item {

	public Inventory_Wheat ()
	{
		ItemID = 8;
		ItemName = "Wheat";
		PluralName = "Wheat";
		ItemDescription = "Handy for making some food.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/wheat", typeof(Texture2D));
		ItemIsStackable = true;
		// Each new instance starts as one unit.
		ItemAmount = 1;
		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
	}
}
