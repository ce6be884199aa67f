using UnityEngine;

/// <summary>
/// A chest in the world. Its cells are kept under "ItemInventory " + CrateID; a placed chest gets
/// its deploy id (DeploySaving). 0 is the player's own inventory, so a chest's id is never 0.
/// </summary>
public class Item_Crate : MonoBehaviour
{
	public int CrateID;
}
