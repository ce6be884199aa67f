/*
 * Tracks one object touched by the player's hit trigger in currentCollidingObject. Objects tagged
 * enemy, rock or tree are stored without selection, while objects tagged Interactive, fire, forge
 * or Water become the selected item. A selected item is highlighted through its own InworldItem or
 * its root's and refreshes the action button. An exit whose name matches the stored object clears
 * it. ActivateObject and TakeObject act on the stored object, and TakeObject blocks a chest
 * holding items or a busy firepit or forge. Takeable items go to the inventory and destroy-instead
 * items are removed through KillSelectedItem.
 */
using UnityEngine;

public class PlayerHitColliderInteractionController : MonoBehaviour
{
	public GameObject currentCollidingObject;
	
	public bool InteractiveItemIsSelected = false;
	
	void  OnTriggerEnter(Collider other)
	{
		//this checks for interactive items and triggers lighting up
		if (other.tag == "Player") {
			return;
		}
		// Attack targets are only remembered, with no highlight and no change to the action
		// button.
		if (other.tag == "enemy" || other.tag == "rock" || other.tag == "tree") {
			currentCollidingObject = other.gameObject;
		} else if (other.tag == "Interactive" || other.tag == "fire" || other.tag == "forge" || other.tag == "Water") {
			if (InteractiveItemIsSelected == true) {
				// Re-entering the selected object changes nothing. A different one deselects the
				// old item first.
				if (other.gameObject != currentCollidingObject) {
					DeselectInteractiveObject();
					currentCollidingObject = other.gameObject;
					InteractiveItemIsSelected = true;
					UIFunctions.DoActionButtonDisplay();
					ActivateInteractiveItemHighlighted();
				}
			} else {
				currentCollidingObject = other.gameObject;
				InteractiveItemIsSelected = true;
				UIFunctions.DoActionButtonDisplay();
				ActivateInteractiveItemHighlighted();
			}
		}
	}
	
	void  OnTriggerExit(Collider other)
	{
		if (other.tag == "Player") {
			return;
		}
		if (currentCollidingObject != null) {
			Debug.Log("other.name: " + other.name);
			// Objects are matched by name, so any collider sharing the stored object's name counts
			// as leaving.
			if (InteractiveItemIsSelected == true && other.name == currentCollidingObject.name) {
				DeselectInteractiveObject();
				InteractiveItemIsSelected = false;
				if (currentCollidingObject != null && currentCollidingObject.GetComponent<InworldItem>() != null) {
					currentCollidingObject.GetComponent<InworldItem>().DeactivateHighlighted();
				}
				currentCollidingObject = null;
				UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
			} else if (other.name == currentCollidingObject.name) {
				Debug.Log("exit3: " + other.name);
				InteractiveItemIsSelected = false;
				if (currentCollidingObject.GetComponent<InworldItem>() != null) {
					currentCollidingObject.GetComponent<InworldItem>().DeactivateHighlighted();
				}
				currentCollidingObject = null;
				UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
			}
		}
	}
	
	void  ActivateInteractiveItemHighlighted()
	{
		// The touched collider may sit on a child object, so the InworldItem is taken from the
		// hierarchy root instead.
		if (currentCollidingObject.GetComponent<InworldItem>() == null) {
			Debug.Log("r2");
			currentCollidingObject.transform.root.gameObject.GetComponent<InworldItem>().ActivateHighlighted();
		} else {
			Debug.Log("r3");
			currentCollidingObject.GetComponent<InworldItem>().ActivateHighlighted();
		}
	}
	
	public void  DeselectInteractiveObject()
	{
		Debug.Log("DESELECT");
		// A selected Water object stays selected here, and nothing is cleared or refreshed.
		if (InteractiveItemIsSelected == false || currentCollidingObject == null || currentCollidingObject.tag == "Water") {
			return;
		}
		UIFunctions.RefreshConstantInventory();
		InteractiveItemIsSelected = false;
		if (currentCollidingObject.GetComponent<InworldItem>() != null) {
			currentCollidingObject.GetComponent<InworldItem>().DeactivateHighlighted();
		}
		currentCollidingObject = null;
		UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
	}
	
	public void  ActivateObject()
	{
		if (currentCollidingObject != null) {
			if (currentCollidingObject.GetComponent<InworldItem>() == null) {
				if (currentCollidingObject.transform.root.gameObject.GetComponent<InworldItem>() != null) {
					currentCollidingObject.transform.root.gameObject.GetComponent<InworldItem>().Activate();
				}
			} else {
				currentCollidingObject.GetComponent<InworldItem>().Activate();
			}
		}
	}
	
	public void  TakeObject()
	{
		Debug.Log("h0");
		if (InteractiveItemIsSelected == false || currentCollidingObject == null) {
			return;
		}
		//fire and forge        
		
		Debug.Log("h1");
		// The inventory item is looked up by the ItemName of the stored object's own InworldItem.
		Inventory_Item item = InventoryItemList.getItemClass(currentCollidingObject.GetComponent<InworldItem>().ItemName);
		
		GameObject fireOrForgeObject = null;
		
		//do a check first if it is currently cook,forging etc. cannot take it until stopped
		bool canTake = true;
		
		// The blocking checks use whatever is selected on the object named PlayerHitCollider,
		// found by name on each call.
		if (GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().InteractiveItemIsSelected) {
			fireOrForgeObject = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject;
		}
		
		if (fireOrForgeObject != null) {
			string itemname = fireOrForgeObject.GetComponent<InworldItem>().ItemName;
			if (itemname == "Wooden chest") {
				int crateID = fireOrForgeObject.GetComponent<Item_Crate>().CrateID;
				// The chest's contents are read from the saved key "ItemInventory " plus CrateID,
				// for example "ItemInventory 3" for crate 3.
				System.Collections.Generic.List<Inventory_Item> itemsInCrate = InventoryItemFunctions.ParseInventoryItemsFromString(GameMemory.GetString(CurrentGame.instance.CURRENT_GAME_ID, "ItemInventory " + crateID));
				//if contains an object, cannot be scrapped... delete it first.
				if (InventoryItemFunctions.DoesInventoryContainAnyItems(itemsInCrate) == true) {
					ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Cannot take this item whilst it is holding items") + ".");                    
					canTake = false;
				}
			} else if (itemname == "Firepit") {
				if (fireOrForgeObject.GetComponent<Fire_Cook>().checkIfBusy()) {
					ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Cannot destroy this whilst cooking") + ".");
					canTake = false;
				}
			} else if (itemname == "Forge") {
				if (fireOrForgeObject.GetComponent<Forge_Smelt>().checkIfBusy()) {
					ChatFunctions.AddChatMessage("game", Languages.instance.Translate("Cannot take this while being using") + ".");
					canTake = false;
				}
			}
		}
		
		// The selection flag is cleared before the outcome, so a refused take leaves the object
		// stored but unselected and unhighlighted.
		InteractiveItemIsSelected = false;
		// A takeable item leaves the world only if AddItemToInventory returns non-null.
		if (canTake && item.isTakeable && item.IsDestroyableInsteadOfTaking == false && InventoryItemFunctions.AddItemToInventory(item) != null) {
			KillSelectedItem();
		} else if (canTake && item.IsDestroyableInsteadOfTaking == true) { // scrapple
			KillSelectedItem();
		} else if (currentCollidingObject.GetComponent<InworldItem>() != null) {
			currentCollidingObject.GetComponent<InworldItem>().DeactivateHighlighted();
		}
	}
	
	void  KillSelectedItem()
	{
		// KillDeploy runs on any DeploySaving before the object is destroyed.
		if (currentCollidingObject.GetComponent<DeploySaving>() != null) {
			currentCollidingObject.GetComponent<DeploySaving>().KillDeploy();
		}
		if (currentCollidingObject.GetComponent<InworldItem>() != null) {
			currentCollidingObject.GetComponent<InworldItem>().DeactivateHighlighted();
		}
		
		Destroy(currentCollidingObject);
		// Destroy completes later in the frame, so the reference is cleared now to keep other
		// calls from using it.
		currentCollidingObject = null;
		InteractiveItemIsSelected = false;
		
		UIFunctions.RefreshConstantInventory();
		UIFunctions.DoActionButtonDisplay(InventoryItemFunctions.GetSelectedConstantInventoryItem());
	}
}
