/*
 * Lists one tab's craftable recipes in fixed GUITexture cells and crafts the one clicked. LoadTab
 * fills tabItems and the cells in the same order, Update turns a click into a cell index, and
 * CraftItem checks inventory 0, removes the ingredients, saves and starts the craft.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The crafting panel (tag CraftingPanel). Tab N lists the craftable items whose CraftingTabType
/// is TabTypes[N] in RecipeCells (texture the item, child text what it gives and takes); clicking a
/// recipe takes its ingredients from the inventory and queues the craft on "GameCrafting".
/// </summary>
public class CraftingMainPanelPrefab : MonoBehaviour
{
	/// <summary>
	/// Tab numbers index this array, so LoadTab with a number past its end throws; tab 1 lists
	/// items whose CraftingTabType is "Materials".
	/// </summary>
	public string[] TabTypes = { "Consumables", "Materials", "Building" };
	public GameObject[] RecipeCells;

	private List<Inventory_Item> tabItems = new List<Inventory_Item>();

	void Start()
	{
		LoadTab(0);
	}

	void Update()
	{
		// Clicks count only while MainMenuManager's OverlapWindowString is empty, so a window open
		// on top blocks crafting.
		if(!Input.GetMouseButtonDown(0) || GameObject.Find("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty)
			return;
		for(int i = 0; i < tabItems.Count && i < RecipeCells.Length; i++)
		{
			if(RecipeCells[i].GetComponent<GUITexture>().HitTest(Input.mousePosition))
				CraftItem(tabItems[i]);
		}
	}

	public void LoadTab(int _tabNum)
	{
		tabItems = InventoryItemList.GetAllItems().FindAll(i => i.ItemCraftable && i.CraftingTabType == TabTypes[_tabNum]);
		for(int i = 0; i < RecipeCells.Length; i++)
		{
			RecipeCells[i].SetActive(i < tabItems.Count);
			if(i >= tabItems.Count)
				continue;
			string _text = tabItems[i].ItemName + " x" + tabItems[i].AmountCrafted + ":";
			foreach(Inventory_Item _needed in tabItems[i].ItemsNeededToCraft)
				_text += " " + _needed.ItemAmount + " " + (_needed.ItemAmount > 1 ? _needed.PluralName : _needed.ItemName);
			RecipeCells[i].GetComponent<GUITexture>().texture = tabItems[i].ItemTexture;
			RecipeCells[i].GetComponentInChildren<GUIText>().text = _text;
		}
	}

	void CraftItem(Inventory_Item _item)
	{
		List<Inventory_Item> _items = InventoryItemFunctions.GetInventoryItems(0);
		foreach(Inventory_Item _needed in _item.ItemsNeededToCraft)
		{
			// Counts over every slot, since one ingredient may be split across stacks. Every
			// ingredient is checked before any is removed, so a failed craft takes nothing.
			int _have = 0;
			foreach(Inventory_Item _cell in _items)
				if(_cell.ItemName == _needed.ItemName)
					_have += _cell.ItemAmount;
			if(_have < _needed.ItemAmount)
			{
				ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You do not have the items needed to craft this") + ".");
				return;
			}
		}
		foreach(Inventory_Item _needed in _item.ItemsNeededToCraft)
		{
			int _left = _needed.ItemAmount;
			// Takes from matching slots in order until the need is met. Needing 5 with stacks of 3
			// and 4 takes 3, then 2.
			for(int i = 0; i < _items.Count && _left > 0; i++)
			{
				if(_items[i].ItemName != _needed.ItemName)
					continue;
				int _taken = Mathf.Min(_left, _items[i].ItemAmount);
				InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(_items, i, _taken);
				_left -= _taken;
			}
		}
		InventoryItemFunctions.SaveInventoryItems(0, _items);
		GameObject.Find("GameCrafting").GetComponent<GameCraftingWidget>().StartCrafting(_item);
		ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Crafting") + ": " + _item.ItemName + ".");
	}
}
