/*
 * Defines Potassium, a stackable crafting material. Its singular and plural names match, so recipe
 * text reads "Potassium" whatever the amount.
 */
using UnityEngine;

public class Inventory_Potassium : Inventory_Item {

	public Inventory_Potassium()
	{
		ItemID = 78;
		ItemName = "Potassium";
		PluralName = "Potassium";
		ItemDescription = "Material used for crafting.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Materials/potassium", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;
	}
}
