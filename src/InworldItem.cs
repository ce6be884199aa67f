using UnityEngine;

/// <summary>
/// An object in the world that the player can select, take and use. ItemName is the catalogue name
/// of the item it gives when taken (InventoryItemList.getItemClass).
/// </summary>
public class InworldItem : MonoBehaviour
{
	public string ItemName;

	public Color HighlightColor = new Color(1f, 0.85f, 0.4f, 1f);

	private Color normalColor;

	private bool isHighlighted = false;

	public void ActivateHighlighted()
	{
		Renderer itemRenderer = GetComponentInChildren<Renderer>();
		if(itemRenderer != null && !isHighlighted)
		{
			isHighlighted = true;
			normalColor = itemRenderer.material.color;
			itemRenderer.material.color = HighlightColor;
		}
	}

	public void DeactivateHighlighted()
	{
		Renderer itemRenderer = GetComponentInChildren<Renderer>();
		if(itemRenderer != null && isHighlighted)
		{
			isHighlighted = false;
			itemRenderer.material.color = normalColor;
		}
	}

	/// <summary>
	/// A crate opens the player's inventory beside the crate's cells; the open crate's id is kept
	/// under "CurrentOpenCrateID". A firepit cooks and a forge smelts the held item (Forge_Smelt is
	/// a Fire_Cook). Water (tag "Water") is drunk: each sip raises thirst by 10.
	/// </summary>
	public void Activate()
	{
		if(GetComponent<Item_Crate>() != null)
		{
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentOpenCrateID", GetComponent<Item_Crate>().CrateID);
			GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel("Inventory", "ItemInventory", string.Empty, string.Empty);
		}
		else if(GetComponent<Fire_Cook>() != null)
		{
			GetComponent<Fire_Cook>().TryCook();
		}
		else if(tag == "Water")
		{
			PlayerFunctions.AddPlayerThirst(10);
			ChatFunctions.AddChatMessage("game", Languages.instance.Translate("You consumed") + " water.");
		}
	}
}
