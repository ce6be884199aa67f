/*
 * Defines stackable deployable foundation steps, crafted under the Building tab from 10 wood logs
 * with a CraftTimePer of 20. Using the item grants 30 experience, and the item is marked
 * consumable.
 */
using UnityEngine;

public class Inventory_FoundationSteps : Inventory_Item
{
	public Inventory_FoundationSteps ()
	{
		ItemID = 83;
		ItemName = "Foundation steps";
		
		PluralName = "Foundation steps";
		
		ItemDescription = "A set of steps for foundations";
		
		ItemMainUsageButton = "";
		
		ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/Building/foundationSteps", typeof(Texture2D));
		ItemIsStackable = true;
		ItemAmount = 1;
		ExperienceGainAmount = 30;
		ItemConsumable = true;
		ItemDegradable = false;
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		ItemWearable = false;		
		ItemWornOn = "";
		InventoryItemTypeObject = InventoryItemType.Deployable;
		
		
		ItemCraftable = true;
		CraftTimePer = 20;
		CraftingTabType = "Building";
		Inventory_WoodLogs woodLogs = new Inventory_WoodLogs ();
		woodLogs.ItemAmount = 10;
		
		ItemsNeededToCraft.Add (woodLogs);
		
		fireTime = 0.5f;
	}
}
