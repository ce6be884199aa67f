/*
 * Defines Wood logs, a stackable building material. Its singular and plural names are the same, so
 * recipe text shows "Wood logs" for any amount.
 */
using UnityEngine;

public class Inventory_WoodLogs : Inventory_Item {

	public Inventory_WoodLogs()
	{
		ItemID = 10;
		ItemName = "Wood logs";
		PluralName = "Wood logs";
		ItemDescription = "Chopped from trees. Used for building.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/woodLogs", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
	}
}
