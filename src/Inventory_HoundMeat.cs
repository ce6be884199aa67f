/*
 * Sets up hound meat as stackable consumable food that restores 80 hunger and grants 80
 * experience.
 */
using UnityEngine;

public class Inventory_HoundMeat : Inventory_Item
{
	public Inventory_HoundMeat ()
	{
		ItemID = 86;
		ItemName = "Hound meat";
		PluralName = "Hound meat";
		ItemDescription = "Increases training speed.";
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

		InventoryItemTypeObject = InventoryItemType.ConsumableFood;
		// This overrides the false value set above, so the item ends up consumable.
		ItemConsumable = true;		
		HungerHealAmount = 80;			
	}
}
