/*
 * Defines the stackable arrow item. Its constructor sets the ID, names and a texture from
 * Resources, and marks it as not consumable, degradable or wearable, with item type Arrow.
 */
using UnityEngine;

/// <summary>
/// Ammunition for bows: each shot uses one.
/// </summary>
public class Inventory_Arrow : Inventory_Item
{
	public Inventory_Arrow ()
	{
		ItemID = 31;
		ItemName = "Arrow";
		PluralName = "Arrows";
		ItemDescription = "Ammunition for bows.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Weapons/arrow", typeof(Texture2D));
		
		ItemIsStackable = true;
		ItemAmount = 1;
		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
		
		InventoryItemTypeObject = InventoryItemType.Arrow;
		DamageMultiplier = 0.5f;
	}
}
