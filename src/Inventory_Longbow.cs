using UnityEngine;

/// <summary>
/// Held, it charges while the action is held and shoots the first arrow in the inventory on
/// release. Its multiplier adds to the arrow's: 1.2 + 0.5 gives 17 damage.
/// </summary>
public class Inventory_Longbow : Inventory_Item
{
	public Inventory_Longbow ()
	{
		ItemID = 30;
		ItemName = "Longbow";
		PluralName = "Longbows";
		ItemDescription = "Shoots arrows. Hold to draw, release to shoot.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Weapons/longbow", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		
		ItemConsumable = false;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = true;
		
		InventoryItemTypeObject = InventoryItemType.Bow;
		InventoryItemRangeType = InventoryItemRange.Ranged;
		DamageMultiplier = 1.2f;
		fireTime = 1.25f;
		
		TagsUsableWith.Add ("enemy");
	}
}
