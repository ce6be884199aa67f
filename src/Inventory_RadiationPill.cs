/*
 * Defines the radiation pill as a stackable consumable with the Radiation effect type, an effect
 * time of 180 and no hunger gain. It grants 85 experience.
 */
using UnityEngine;

public class Inventory_RadiationPill : Inventory_Item
{
	public Inventory_RadiationPill ()
	{
		ItemID = 80;
		ItemName = "Radiation pill";
		PluralName = "Radiation pills";
		ItemDescription = "Helps resist radiation.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/radiationPill", typeof(Texture2D));
		
		ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 85;
		
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		

		ItemConsumable = true;
		InventoryItemTypeObject = InventoryItemType.ConsumableEffect;
		ConsumableEffectTime = 180;
		
		InventoryItemConsumableEffectType = ConsumableEffectType.Radiation;
		
		ItemConsumable = true;		
		HungerHealAmount = 0;		
		
		ItemCraftable = true;
		CraftTimePer = 3;
		CraftingTabType = "Materials";
	
		
		// The recipe takes 2 potassium and 2 iodine, and AmountCrafted gives 3 pills per craft.
		Inventory_Potassium potassium = new Inventory_Potassium ();
		potassium.ItemAmount = 2;
		Inventory_Iodine iodine = new Inventory_Iodine ();
		iodine.ItemAmount = 2;
		
		ItemsNeededToCraft.Add (potassium);
		ItemsNeededToCraft.Add (iodine);
		AmountCrafted = 3;

	}
}
