/*
 * Defines a stackable craftable consumable whose recipe needs 1 wheat and 2 apples, taking 3
 * CraftTimePer under the Consumables tab. ItemConsumable is false here, and health starts at its
 * maximum of 75.
 */
using UnityEngine;

public class Inventory_ApplePie : Inventory_Item
{
	public Inventory_ApplePie ()
	{
		ItemID = 9;
		ItemName = "Apple Pie";
		PluralName = "Apple Pies";
		ItemDescription = "Healthy and delicious.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Consumables/apple-pie", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;		
		ItemConsumable = false;

		ItemDegradable = false;
		ItemMaxHealth = 75;
		CurrentHealth = 75;
		ItemWearable = false;
		
		ItemCraftable = true;
		CraftTimePer = 3;
		CraftingTabType = "Consumables";
	
		// Each ingredient is a fresh item instance whose ItemAmount gives the quantity required.
		Inventory_Wheat wheat = new Inventory_Wheat ();
		wheat.ItemAmount = 1;
		Inventory_Apple apple = new Inventory_Apple ();
		apple.ItemAmount = 2;
		
		ItemsNeededToCraft.Add (wheat);
		ItemsNeededToCraft.Add (apple);
		
	}
}
