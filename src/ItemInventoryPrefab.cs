using UnityEngine;

/// <summary>
/// The open chest's panel (tag ItemInventoryPanel), on the right beside the player's inventory:
/// the same cells and moving over the chest whose id InworldItem keeps under "CurrentOpenCrateID".
/// </summary>
public class ItemInventoryPrefab : PlayerInventoryPrefab
{
	protected override void Start()
	{
		inventoryID = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentOpenCrateID");
		base.Start();
	}

	/// <summary>
	/// The details replace the player's inventory on the left, so that this panel stays open.
	/// </summary>
	protected override void OpenItemDetails(MainMenuManager _manager)
	{
		_manager.ToggleWindowPanel("ItemDetails InventoryLoot", "ItemInventory", string.Empty, string.Empty);
		_manager.LeftPanelObject.GetComponent<ItemDetailsPrefab>().UpdateDisplay("ItemInventoryPanel");
	}

	public void TakeItemFromItemToPlayerInventory(int _cellNum)
	{
		InventoryItemFunctions.MoveItemToInventory(inventoryID, _cellNum, 0);
	}
}
