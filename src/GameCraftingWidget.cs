using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The crafting queue on the HUD (object "GameCrafting"). Each craft is ready CraftTimePer seconds
/// after the one before it; its text shows the first craft's time left, and TryTake (F) moves the
/// ready crafts into the inventory.
/// </summary>
public class GameCraftingWidget : MonoBehaviour
{
	private List<Inventory_Item> craftingItems = new List<Inventory_Item>();
	private List<float> readyTimes = new List<float>();

	void Update()
	{
		string _text = string.Empty;
		if(craftingItems.Count > 0)
		{
			_text = craftingItems[0].ItemName + " x" + craftingItems[0].ItemAmount + ": ";
			if(readyTimes[0] <= Time.time)
				_text += Languages.instance.Translate("Press F to take");
			else
				_text += Mathf.CeilToInt(readyTimes[0] - Time.time) + "s";
			if(craftingItems.Count > 1)
				_text += " (+" + (craftingItems.Count - 1) + ")";
		}
		GetComponentInChildren<GUIText>().text = _text;
	}

	/// <summary>
	/// Queues one craft of _item, which gives AmountCrafted of it.
	/// </summary>
	public void StartCrafting(Inventory_Item _item)
	{
		float _startTime = Time.time;
		if(readyTimes.Count > 0)
			_startTime = Mathf.Max(Time.time, readyTimes[readyTimes.Count - 1]);
		Inventory_Item _crafted = InventoryItemList.getItemClass(_item.ItemName);
		_crafted.ItemAmount = _item.AmountCrafted;
		craftingItems.Add(_crafted);
		readyTimes.Add(_startTime + _item.CraftTimePer);
	}

	/// <summary>
	/// Ready crafts that fit into the inventory are taken, each giving its ExperienceGainAmount of
	/// Crafting experience.
	/// </summary>
	public void TryTake()
	{
		while(craftingItems.Count > 0 && readyTimes[0] <= Time.time && InventoryItemFunctions.AddItemToInventory(craftingItems[0]) != null)
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You received") + " " + craftingItems[0].ItemName + " x" + craftingItems[0].ItemAmount + ".");
			PlayerLevelFunctions.AddPlayerExperience("Crafting", craftingItems[0].ExperienceGainAmount);
			craftingItems.RemoveAt(0);
			readyTimes.RemoveAt(0);
		}
	}
}
