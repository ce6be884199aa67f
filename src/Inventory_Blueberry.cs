/*
 * Sets up the blueberry as stackable consumable food that restores 1 hunger and cannot be crafted.
 */
using UnityEngine;

public class Inventory_Blueberry : Inventory_Item
{
	public Inventory_Blueberry ()
	{
		ItemID = 14;
		ItemName = "Blueberry";
		PluralName = "Blueberries";
		ItemDescription = "Not very filling, but taste nice.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/blueberry", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		ItemConsumable = true;
		HungerHealAmount = 1;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		
		fireTime = 0.75f;
		ItemCraftable = false;
		
		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
	}
}
