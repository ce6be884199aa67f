using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static helpers over inventories. An inventory is InventoryCellCount cells kept as
/// ParseInventoryItemsToString writes it: the player's under "PlayerInventory", a chest's under
/// "ItemInventory " + its CrateID. Cells 0-7 of the player's are the hotbar (the constant
/// inventory); the selected hotbar cell is kept under "SelectedConstantInventoryCell".
/// </summary>
public class InventoryItemFunctions : MonoBehaviour
{
	public const int InventoryCellCount = 32;

	/// <summary>
	/// Cells are split by ';', each "name,amount,health". An empty string gives an empty inventory.
	/// </summary>
	public static List<Inventory_Item> ParseInventoryItemsFromString(string _str)
	{
		List<Inventory_Item> _items = new List<Inventory_Item>();
		if(string.IsNullOrEmpty(_str))
		{
			for(int i = 0; i < InventoryCellCount; i++)
				_items.Add(new Inventory_Empty());
			return _items;
		}
		foreach(string _cell in _str.Split(';'))
		{
			string[] _fields = _cell.Split(',');
			Inventory_Item _item = InventoryItemList.getItemClass(_fields[0]);
			_item.ItemAmount = int.Parse(_fields[1]);
			_item.CurrentHealth = int.Parse(_fields[2]);
			_items.Add(_item);
		}
		return _items;
	}

	public static string ParseInventoryItemsToString(List<Inventory_Item> _items)
	{
		string[] _cells = new string[_items.Count];
		for(int i = 0; i < _items.Count; i++)
			_cells[i] = _items[i].ItemName + "," + _items[i].ItemAmount + "," + _items[i].CurrentHealth;
		return string.Join(";", _cells);
	}

	static string GetInventoryKey(int _inventoryID)
	{
		if(_inventoryID == 0)
			return "PlayerInventory";
		return "ItemInventory " + _inventoryID;
	}

	/// <summary>
	/// 0 gives the player's cells, any other id the cells of the chest with that CrateID.
	/// </summary>
	public static List<Inventory_Item> GetInventoryItems(int _inventoryID)
	{
		return ParseInventoryItemsFromString(GameMemory.GetString(CurrentGame.instance.CURRENT_GAME_ID, GetInventoryKey(_inventoryID)));
	}

	/// <summary>
	/// Saves the cells and refreshes the open panels. When the player's selected hotbar cell now
	/// holds another item, the player holds that one instead.
	/// </summary>
	public static void SaveInventoryItems(int _inventoryID, List<Inventory_Item> _items)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, GetInventoryKey(_inventoryID), ParseInventoryItemsToString(_items));
		UIFunctions.RefreshInventoryPanelItems();
		UIFunctions.RefreshConstantInventory();
		if(GameObject.FindWithTag("ItemInventoryPanel") != null)
			GameObject.FindWithTag("ItemInventoryPanel").GetComponent<ItemInventoryPrefab>().ReloadInventory();
		if(_inventoryID == 0 && WeaponController.instance != null && WeaponController.instance.CurrentItem != null
		   && WeaponController.instance.CurrentItem.ItemName != GetSelectedConstantInventoryItem().ItemName)
			WeaponController.instance.WearWeapon(GetSelectedConstantInventoryItem());
	}

	public static int GetSelectedConstantInventoryCellNum()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "SelectedConstantInventoryCell");
	}

	public static void SetSelectedConstantInventoryCellNum(int _cell)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "SelectedConstantInventoryCell", _cell);
	}

	public static Inventory_Item GetSelectedConstantInventoryItem()
	{
		return GetInventoryItems(0)[GetSelectedConstantInventoryCellNum()];
	}

	/// <summary>
	/// Stacks _item onto the same stackable item, else puts it in the first empty cell. Returns the
	/// cell, or -1 when there is no room or the item is empty.
	/// </summary>
	static int AddItemToList(List<Inventory_Item> _items, Inventory_Item _item)
	{
		if(_item == null || _item.ItemName == "empty")
			return -1;
		int _cell = _item.ItemIsStackable ? _items.FindIndex(i => i.ItemName == _item.ItemName) : -1;
		if(_cell >= 0)
		{
			_items[_cell].ItemAmount += _item.ItemAmount;
			return _cell;
		}
		_cell = _items.FindIndex(i => i.ItemName == "empty");
		if(_cell >= 0)
			_items[_cell] = _item;
		return _cell;
	}

	/// <summary>
	/// Adds _item to the player's inventory and saves. Returns the item in its cell, or null when it
	/// cannot be added.
	/// </summary>
	public static Inventory_Item AddItemToInventory(Inventory_Item _item)
	{
		List<Inventory_Item> _items = GetInventoryItems(0);
		int _cell = AddItemToList(_items, _item);
		if(_cell < 0)
			return null;
		SaveInventoryItems(0, _items);
		return _items[_cell];
	}

	/// <summary>
	/// Takes _amount units from the cell (not saved); the cell is empty when none are left.
	/// </summary>
	public static List<Inventory_Item> RemoveInventoryItemAtSlotNumber(List<Inventory_Item> _items, int _cell, int _amount)
	{
		_items[_cell].ItemAmount -= _amount;
		if(_items[_cell].ItemAmount <= 0)
			_items[_cell] = new Inventory_Empty();
		return _items;
	}

	public static void UseItem(int _cell, int _amount)
	{
		SaveInventoryItems(0, RemoveInventoryItemAtSlotNumber(GetInventoryItems(0), _cell, _amount));
	}

	/// <summary>
	/// The selected hotbar item: a degradable one loses _amount health and is gone at 0, any other
	/// loses _amount units.
	/// </summary>
	public static void DamageUseInventoryItem(int _amount)
	{
		List<Inventory_Item> _items = GetInventoryItems(0);
		int _cell = GetSelectedConstantInventoryCellNum();
		if(_items[_cell].ItemDegradable)
		{
			_items[_cell].CurrentHealth -= _amount;
			if(_items[_cell].CurrentHealth <= 0)
				_items[_cell] = new Inventory_Empty();
		}
		else
			RemoveInventoryItemAtSlotNumber(_items, _cell, _amount);
		SaveInventoryItems(0, _items);
	}

	/// <summary>
	/// The first arrow in the player's inventory, else an empty item.
	/// </summary>
	public static Inventory_Item CheckForFirstArrow()
	{
		Inventory_Item _arrow = GetInventoryItems(0).Find(i => i.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Arrow);
		return _arrow ?? new Inventory_Empty();
	}

	/// <summary>
	/// Uses one item named _name; false when the player has none.
	/// </summary>
	public static bool RemoveAnAmmo(string _name)
	{
		List<Inventory_Item> _items = GetInventoryItems(0);
		int _cell = _items.FindIndex(i => i.ItemName == _name && _name != "empty");
		if(_cell < 0)
			return false;
		SaveInventoryItems(0, RemoveInventoryItemAtSlotNumber(_items, _cell, 1));
		return true;
	}

	public static bool DoesInventoryContainAnyItems(List<Inventory_Item> _items)
	{
		return _items.Exists(i => i.ItemName != "empty");
	}

	/// <summary>
	/// Moves the whole stack in the cell of one inventory into another (0 is the player's); it stays
	/// where it was when there is no room.
	/// </summary>
	public static void MoveItemToInventory(int _fromID, int _cell, int _toID)
	{
		List<Inventory_Item> _from = GetInventoryItems(_fromID);
		List<Inventory_Item> _to = GetInventoryItems(_toID);
		if(AddItemToList(_to, _from[_cell]) < 0)
		{
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("There is no room for this") + ".");
			return;
		}
		_from[_cell] = new Inventory_Empty();
		SaveInventoryItems(_toID, _to);
		SaveInventoryItems(_fromID, _from);
	}

	public static void TakeItemFromPlayerToItemInventory(int _crateID, int _cell)
	{
		MoveItemToInventory(0, _cell, _crateID);
	}
}
