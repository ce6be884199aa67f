using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's inventory panel (tag InventoryPanel). InventoryCells show the cells, each cell's
/// texture the item and its child text the amount. Clicking a cell shows its item in the item
/// details panel; after StartMovingInventoryItem the next clicked cell swaps with the moving one.
/// </summary>
public class PlayerInventoryPrefab : MonoBehaviour
{
	public GameObject[] InventoryCells;

	// 0 is the player's inventory; ItemInventoryPrefab shows a chest's.
	protected int inventoryID = 0;
	private int movingCellNum = -1;

	protected virtual void Start()
	{
		ReloadInventory();
	}

	protected void Update()
	{
		// Clicks are ignored while an overlap window (the drop confirmation) is open.
		if(!Input.GetMouseButtonDown(0) || GameObject.Find("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty)
			return;
		for(int i = 0; i < InventoryCells.Length; i++)
		{
			if(InventoryCells[i].GetComponent<GUITexture>().HitTest(Input.mousePosition))
				SelectCell(i);
		}
	}

	public void ReloadInventory()
	{
		List<Inventory_Item> _items = InventoryItemFunctions.GetInventoryItems(inventoryID);
		for(int i = 0; i < InventoryCells.Length; i++)
		{
			InventoryCells[i].GetComponent<GUITexture>().texture = _items[i].ItemTexture;
			InventoryCells[i].GetComponentInChildren<GUIText>().text = _items[i].ItemAmount > 1 ? _items[i].ItemAmount.ToString() : string.Empty;
		}
	}

	public void StartMovingInventoryItem(int _cellNum)
	{
		movingCellNum = _cellNum;
	}

	void SelectCell(int _cellNum)
	{
		List<Inventory_Item> _items = InventoryItemFunctions.GetInventoryItems(inventoryID);
		if(movingCellNum >= 0)
		{
			Inventory_Item _moving = _items[movingCellNum];
			_items[movingCellNum] = _items[_cellNum];
			_items[_cellNum] = _moving;
			movingCellNum = -1;
			InventoryItemFunctions.SaveInventoryItems(inventoryID, _items);
			return;
		}
		if(_items[_cellNum].ItemName == "empty")
			return;
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetails",
		               InventoryItemFunctions.ParseInventoryItemsToString(new List<Inventory_Item> { _items[_cellNum] }));
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum", _cellNum);
		OpenItemDetails(GameObject.Find("_Manager").GetComponent<MainMenuManager>());
	}

	/// <summary>
	/// The details replace the crafting panel on the right; while a chest is open on the right they
	/// replace this panel on the left, so that the chest stays open to store into.
	/// </summary>
	protected virtual void OpenItemDetails(MainMenuManager _manager)
	{
		if(_manager.RightPanelString == "ItemInventory")
		{
			_manager.ToggleWindowPanel("ItemDetails InventoryLeft", "ItemInventory", string.Empty, string.Empty);
			_manager.LeftPanelObject.GetComponent<ItemDetailsPrefab>().UpdateDisplay("InventoryPanel");
		}
		else
		{
			_manager.ToggleWindowPanel("Inventory", "ItemDetails InventoryRight", string.Empty, string.Empty);
			_manager.RightPanelObject.GetComponent<ItemDetailsPrefab>().UpdateDisplay("InventoryPanel");
		}
	}
}
