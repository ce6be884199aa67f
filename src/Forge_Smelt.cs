using UnityEngine;

/// <summary>
/// A forge: works like the firepit (TryCook, checkIfBusy), but takes a held Smeltable item and
/// gives a steel ingot and Smelting experience.
/// </summary>
public class Forge_Smelt : Fire_Cook
{
	void Awake()
	{
		Skill = "Smelting";
	}

	protected override Inventory_Item GetWorkedItem(Inventory_Item _heldItem)
	{
		if(_heldItem.InventoryItemTypeObject != Inventory_Item.InventoryItemType.Smeltable)
		{
			return new Inventory_Empty();
		}
		return new Inventory_SteelIngot();
	}
}
