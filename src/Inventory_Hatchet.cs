using UnityEngine;

/// <summary>
/// A tool for trees, rocks and building pieces. Each hit wears it by 20 to 30 health, less at a
/// higher Lumbering or Mining level; it is gone at 0.
/// </summary>
public class Inventory_Hatchet : Inventory_Item
{
	public Inventory_Hatchet ()
	{
		ItemID = 40;
		ItemName = "Hatchet";
		PluralName = "Hatchets";
		ItemDescription = "Chops trees, breaks rocks and knocks down buildings.";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/Tools/hatchet", typeof(Texture2D));
		ItemIsStackable = false;
		ItemAmount = 1;

		ItemConsumable = false;
		ItemDegradable = true;
		ItemMaxHealth = 500;
		CurrentHealth = 500;
		ItemWearable = true;

		InventoryItemTypeObject = InventoryItemType.Tool;
		InventoryItemRangeType = InventoryItemRange.Close;
		WeaponAnimationState = "Chopping";
		fireTime = 0.9f;

		TagsUsableWith.Add ("tree");
		TagsUsableWith.Add ("rock");
		TagsUsableWith.Add ("BuildingWood");
		TagsUsableWith.Add ("BuildingFoundation");
	}
}
