/*
 * Sets up cooked bear meat as stackable consumable food that grants 80 experience.
 */
using UnityEngine;

public class Inventory_CookedBearMeat : Inventory_Item
{
	public Inventory_CookedBearMeat ()
	{
		ItemID = 13;
		ItemName = "Cooked bear meat";
		PluralName = "Cooked bear meat";
		ItemDescription = "Looks tasty.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/cookedBearMeat", typeof(Texture2D));
		
		ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 80;
		ItemConsumable = false;
		
		
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		
		
		// ItemConsumable and HungerHealAmount are assigned more than once; the final values, true
		// and 30, are the ones that apply.
		ItemConsumable = true;		
		HungerHealAmount = 10;
		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
		ItemConsumable = true;		
		HungerHealAmount = 30;			
	}
}
