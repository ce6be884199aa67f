/*
 * Defines the wolf skin as a stackable, non-degradable crafting material by setting the inherited
 * item fields when constructed.
 */
using UnityEngine;

public class Inventory_WolfSkin : Inventory_Item {

	public Inventory_WolfSkin () 
	{
		ItemID = 50;
		ItemName = "Wolf skin";
		PluralName = "Wolf skins";
		ItemDescription = "Material used for crafting";
		ItemMainUsageButton = string.Empty;
		// The path is relative to a Resources folder and has no file extension.
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/wolfSkin", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
	}
}
