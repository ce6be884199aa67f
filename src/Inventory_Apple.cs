/*
 * Sets up the apple as stackable consumable food that restores 3 hunger and cannot be crafted.
 */
using UnityEngine;

public class Inventory_Apple : Inventory_Item
{
	public Inventory_Apple ()
	{
		ItemID = 1;
		ItemName = "Apple";
		PluralName = "Apples";
		ItemDescription = "A fresh picked juicy apple.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/apple", typeof(Texture2D));
		
		ItemIsStackable = true;
		ItemAmount = 1;
		
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		
		fireTime = 0.75f;
		ItemCraftable = false;
		
		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
		ItemConsumable = true;
		HungerHealAmount = 3;		
	}
	

}
