/*
 * Fills a details panel for one inventory item and runs its action buttons. The item is read from
 * GameMemory under the current game id and parsed. SetupDisplay then writes the icon, name,
 * translated description, amount, effects, health bar and button labels into scene objects that it
 * finds by name. ItemDetailsButtonFired maps the pressed button's label to Drop, Move, Take or
 * Store, and each of these acts on the cell number stored under the same game id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDetailsPrefab : MonoBehaviour {
	Inventory_Item selectedItem;
	public enum CurrentStates
	{
		None,
		Menu,
		Game
	}
	public GameObject ThisHealthBar;
	public GameObject ThisWornIcon;
	public string currentPanel;
	public Texture2D transparentTexture;
	public GameObject[] UsageButtons;
	public CurrentStates CurrentState;
	
	bool hasLoaded;
	/// <summary>
	/// X scale of the health bar at full health; SetupDisplay multiplies it by the health fraction.
	/// </summary>
	float _progressBarFullSize = 0.0491675f;
	void Update() {
		// While the name text is blank, the panel is filled with an empty panel type, which leaves
		// the usage buttons as they are.
		if(!hasLoaded && GameObject.Find("ItemDetailsNameText").GetComponent<GUIText>().text == string.Empty)
			UpdateDisplay(string.Empty);
	}
	public void UpdateDisplay(string _panelType) {
		currentPanel = _panelType;
		selectedItem = GetInventoryItemFromPlayerPrefsString();
		SetupDisplay ();
	}
	private void SetupDisplay() {
		GameObject.Find("ItemDetailsImageIcon").GetComponent<GUITexture>().texture = selectedItem.ItemTexture;
		string _health = string.Empty;
		// Non-degradable items with health above zero show it after the name, e.g. 3 gives
		// "Name(3)"; degradable items use the bar instead.
		if(selectedItem.ItemDegradable == false && selectedItem.CurrentHealth > 0) {
			_health = "(" + selectedItem.CurrentHealth.ToString() + ")";
		}
		GameObject.Find("ItemDetailsNameText").GetComponent<GUIText>().text = selectedItem.ItemName + _health;
		GameObject.Find("ItemDetailsDescriptionText").GetComponent<GUIText>().text =
			Languages.instance.Translate(selectedItem.ItemDescription);
		if(selectedItem.ItemAmount > 1)
			GameObject.Find("ItemDetailsAmountText").GetComponent<GUIText>().text = selectedItem.ItemAmount.ToString();
		else
			GameObject.Find("ItemDetailsAmountText").GetComponent<GUIText>().text = string.Empty;
		// Clears all five rows on each side so that effects from a previously shown item do not
		// remain.
		for(int i = 0; i < 5; ++i) {
			GameObject.Find("PositiveEffectItemText " + i).GetComponent<GUIText>().text = string.Empty;
			GameObject.Find("NegativeEffectItemText " + i).GetComponent<GUIText>().text = string.Empty;
		}
		// Effects are flat name/value pairs, so each step of two fills one row: the entries
		// "Speed","5" render row 0 as "+5 Speed".
		for(int i = 0; i < selectedItem.PositiveEffects.Count; i+=2) {
			GameObject.Find("PositiveEffectItemText " + (i/2)).GetComponent<GUIText>().text = 
				"+" + selectedItem.PositiveEffects[i+1] + ' ' + selectedItem.PositiveEffects[i];
		}
		for(int i = 0; i < selectedItem.NegativeEffects.Count; i+=2) {
			GameObject.Find("NegativeEffectItemText " + (i/2)).GetComponent<GUIText>().text = 
				"-" + selectedItem.NegativeEffects[i+1] + ' ' + selectedItem.NegativeEffects[i];
		}
		if(selectedItem.ItemDegradable == true) {
			ThisHealthBar.SetActive(true);

			// E.g. health 30 of 60 gives 0.5, which yields an x scale of about 0.0246.
			float _percentageBar = ((float)(selectedItem.CurrentHealth) / (float)(selectedItem.ItemMaxHealth));
			Transform _progressBar = GameObject.Find("CellHealthBARItemDetails").transform;
			_progressBar.localScale =
				new Vector3(_percentageBar * _progressBarFullSize,
				            _progressBar.localScale.y,
				            _progressBar.localScale.z);
		
		}
		else
			ThisHealthBar.SetActive(false);

		ThisWornIcon.GetComponent<GUITexture>().texture = transparentTexture;
		
		if(currentPanel == "InventoryPanel") {
			int _counter = 0;
			// Labels change only while the second button is hidden. With a panel tagged
			// ItemInventoryPanel open, the pair becomes Drop/Store; otherwise it is Move/Drop.
			if(UsageButtons[1].activeInHierarchy == false) {
				if (GameObject.FindWithTag("ItemInventoryPanel") != null) {
					UsageButtons[0].SetActive(true);
					UsageButtons[0].GetComponentInChildren<GUIText> ().text = "Drop";
					UsageButtons[1].SetActive(true);
					UsageButtons[1].GetComponentInChildren<GUIText> ().text = "Store";
				} else {
					UsageButtons[0].SetActive(true);
					UsageButtons[0].GetComponentInChildren<GUIText> ().text = "Move";
					UsageButtons[1].SetActive(true);
					UsageButtons[1].GetComponentInChildren<GUIText> ().text = "Drop";
				}
				
			}
		}
		else if(currentPanel == "ItemInventoryPanel") {

		        UsageButtons[0].SetActive(true);
		        UsageButtons[0].GetComponentInChildren<GUIText>().text = "Move";
		        UsageButtons[1].SetActive(true);
		        UsageButtons[1].GetComponentInChildren<GUIText>().text = "Take";
		}
	}
	private Inventory_Item GetInventoryItemFromPlayerPrefsString() {
		string _compressed = GameMemory.GetString(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetails");
		List<Inventory_Item> _tempItem = InventoryItemFunctions.ParseInventoryItemsFromString(_compressed);
		// Only the first parsed item is shown; an empty result throws here.
		return _tempItem[0];
	}
	public void ItemDetailsButtonFired(string _buttonName) {
		// Expects a name such as "Button 1", whose number after the space indexes UsageButtons;
		// names of any other shape throw.
		int _buttonNum = int.Parse(_buttonName.Split(' ')[1]);
		// The action follows the label that SetupDisplay gave the button, not the button's
		// position.
		string _functionToCall = UsageButtons[_buttonNum].GetComponentInChildren<GUIText>().text;
		if(_functionToCall == "Drop") {
			int _linearID = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum");
			// Drop removes nothing here: it stores the cell under SelectedItemCellNumToDrop and
			// opens the ConfirmDropItem window.
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "SelectedItemCellNumToDrop", _linearID);
			MainMenuManager _manager = GameObject.Find("_Manager").GetComponent<MainMenuManager>();
			_manager.ToggleWindowPanel(_manager.LeftPanelString, _manager.RightPanelString, _manager.WindowString,"ConfirmDropItem");
		}
		else if(_functionToCall == "Move") {
			if(currentPanel == "InventoryPanel") {
				int _linearID = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum");
				PlayerInventoryPrefab _manager = GameObject.FindWithTag("InventoryPanel").GetComponent<PlayerInventoryPrefab>();
				_manager.StartMovingInventoryItem(_linearID);
			}
			else if(currentPanel == "ItemInventoryPanel") {
				int _linearID = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum");
				ItemInventoryPrefab _manager = GameObject.FindWithTag("ItemInventoryPanel").GetComponent<ItemInventoryPrefab>();
				_manager.StartMovingInventoryItem(_linearID);
			}
		}
		else if(_functionToCall == "Take") {
			int _linearID = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum");
			ItemInventoryPrefab _manager = GameObject.FindWithTag("ItemInventoryPanel").GetComponent<ItemInventoryPrefab>();
			_manager.TakeItemFromItemToPlayerInventory(_linearID);
		}
		else if(_functionToCall == "Store") {
			int _linearID = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "CurrentSelectedItemDetailsCellNum");
			// Store uses the crate that the player's hit collider is touching at that moment,
			// passing its CrateID and the cell.
			Item_Crate _crate = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject.GetComponent<Item_Crate>();
			InventoryItemFunctions.TakeItemFromPlayerToItemInventory(_crate.CrateID, _linearID);
		}
	}
}
