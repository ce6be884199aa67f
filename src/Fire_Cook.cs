using UnityEngine;

/// <summary>
/// A firepit: TryCook takes one of the held cookable item and, WorkTime seconds later, gives its
/// cooked counterpart ("Bear meat" becomes "Cooked bear meat") and Cooking experience. While it
/// works, checkIfBusy is true; a full inventory keeps it busy until a cell frees up.
/// </summary>
public class Fire_Cook : MonoBehaviour
{
	public float WorkTime = 10f;

	protected string Skill = "Cooking";

	private Inventory_Item workingItem;

	private float workDoneTime = 0;

	public bool checkIfBusy()
	{
		return workingItem != null;
	}

	/// <summary>
	/// What the held item becomes here; an empty item when it cannot be worked here.
	/// </summary>
	protected virtual Inventory_Item GetWorkedItem(Inventory_Item _heldItem)
	{
		if(!_heldItem.isCookable)
		{
			return new Inventory_Empty();
		}
		return InventoryItemList.getItemClass("Cooked " + _heldItem.ItemName.ToLower());
	}

	public void TryCook()
	{
		Inventory_Item heldItem = InventoryItemFunctions.GetSelectedConstantInventoryItem();
		Inventory_Item workedItem = GetWorkedItem(heldItem);
		if(checkIfBusy())
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("This is already in use") + ".");
		}
		else if(workedItem.ItemName == "empty")
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You cannot use this here") + ".");
		}
		else
		{
			InventoryItemFunctions.UseItem(InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), 1);
			WeaponController.instance.WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
			workingItem = workedItem;
			workDoneTime = Time.time + WorkTime;
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate(Skill) + ": " + heldItem.ItemName + ".");
		}
	}

	protected void Update()
	{
		if(workingItem != null && Time.time > workDoneTime && InventoryItemFunctions.AddItemToInventory(workingItem) != null)
		{
			PlayerLevelFunctions.AddPlayerExperience(Skill, workingItem.ExperienceGainAmount);
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You received") + " " + workingItem.ItemName + ".");
			workingItem = null;
		}
	}
}
