/*
 * Defines stone as a stackable, non-degradable material by filling the inherited item fields when
 * constructed.
 */
using UnityEngine;

public class Inventory_Stone : Inventory_Item {

	public Inventory_Stone()
	{
		ItemID = 11;
		ItemName = "Stone";
		// The plural name is the same as the singular name.
		PluralName = "Stone";
		ItemDescription = "Small rocks from the earth.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/stone", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
	}
}
