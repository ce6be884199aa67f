using UnityEngine;

public class ConfirmDropButton : MonoBehaviour 
{
	public bool YesOrNo;
	
	#region Button functions
	void ButtonAction()
	{
		Action();
	}
	void Action()
	{
		// Yes drops the whole stack in the cell that ItemDetailsPrefab's Drop stored; both close the
		// question by asking for it again with the panels left as they are.
		if(YesOrNo)
		{
			int _cellNum = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "SelectedItemCellNumToDrop");
			InventoryItemFunctions.UseItem(_cellNum, InventoryItemFunctions.GetInventoryItems(0)[_cellNum].ItemAmount);
		}
		MainMenuManager _manager = GameObject.Find("_Manager").GetComponent<MainMenuManager>();
		_manager.ToggleWindowPanel(_manager.LeftPanelString, _manager.RightPanelString, _manager.WindowString, "ConfirmDropItem");
	}
	#endregion
}
