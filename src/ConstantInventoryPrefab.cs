using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hotbar (object "ConstantInventory"): Cells show the player's cells 0-7, each cell's texture
/// the item and its child text the amount. The selected cell is lit, the others greyed; clicking a
/// cell or pressing 1-8 selects it and the player holds its item.
/// </summary>
public class ConstantInventoryPrefab : MonoBehaviour
{
	public GameObject[] Cells;
	public Color SelectedCellColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Color CellColor = new Color(0.35f, 0.35f, 0.35f, 0.35f);

	void Start()
	{
		Refresh();
	}

	void Update()
	{
		if(!Input.GetMouseButtonDown(0))
			return;
		for(int i = 0; i < Cells.Length; i++)
		{
			if(Cells[i].GetComponent<GUITexture>().HitTest(Input.mousePosition))
				SetNewCellActive(i);
		}
	}

	public void Refresh()
	{
		List<Inventory_Item> _items = InventoryItemFunctions.GetInventoryItems(0);
		int _selected = InventoryItemFunctions.GetSelectedConstantInventoryCellNum();
		for(int i = 0; i < Cells.Length; i++)
		{
			Cells[i].GetComponent<GUITexture>().texture = _items[i].ItemTexture;
			Cells[i].GetComponent<GUITexture>().color = i == _selected ? SelectedCellColor : CellColor;
			Cells[i].GetComponentInChildren<GUIText>().text = _items[i].ItemAmount > 1 ? _items[i].ItemAmount.ToString() : string.Empty;
		}
	}

	public void SetNewCellActive(int _cellNum)
	{
		InventoryItemFunctions.SetSelectedConstantInventoryCellNum(_cellNum);
		WeaponController.instance.WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
		Refresh();
	}
}
