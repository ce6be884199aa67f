/*
 * Sets up cooked rabbit meat as stackable consumable food that restores 10 hunger and grants 20
 * experience, reusing the bear meat image.
 */
using UnityEngine;

public class Inventory_CookedRabbitMeat : Inventory_Item
{
	public Inventory_CookedRabbitMeat ()
	{
		ItemID = 52;
		ItemName = "Cooked rabbit meat";
		PluralName = "Cooked rabbit meat";
		ItemDescription = "Looks tasty, but not filling.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/cookedBearMeat", typeof(Texture2D));
		
		ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 20;
		
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;		
		
		ItemConsumable = true;
		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
		ItemConsumable = true;		
		HungerHealAmount = 10;			
	}
}
