/*
 * Sets up the strawberry as stackable consumable food that restores 3 hunger and cannot be
 * crafted.
 */
using UnityEngine;

public class Inventory_Strawberry : Inventory_Item
{
	public Inventory_Strawberry ()
	{
		ItemID = 58;
		ItemName = "Strawberry";
		PluralName = "Strawberries";
		ItemDescription = "Not very filling, but taste nice.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/strawberry", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		ItemConsumable = true;
		HungerHealAmount = 3;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		
		fireTime = 0.75f;
		ItemCraftable = false;
		
		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
	}
}
