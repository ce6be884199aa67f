/*
 * Defines a single, non-stacking consumable that uses the burger image and sets no PluralName.
 */
using UnityEngine;

public class Inventory_Carrot : Inventory_Item
{
	public Inventory_Carrot ()
	{
		ItemID = 2;
		ItemName = "Carrot";
		ItemDescription = "Looks like a burger but really a carrot.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/burger", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		
		ItemConsumable = true;
		
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		
		// Effects are stored as consecutive pairs of stat name then amount, so this item raises
		// Hunger by 15 and lowers Hygiene by 5.
		PositiveEffects.Add ("Hunger");
		PositiveEffects.Add ("15");
		NegativeEffects.Add ("Hygiene");
		NegativeEffects.Add ("5");
	}
}
