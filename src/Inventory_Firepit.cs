using UnityEngine;

/// <summary>
/// A firepit in the world: it is not taken back but scrapped (Take reads Destroy).
/// </summary>
public class Inventory_Firepit : Inventory_Item {

	public Inventory_Firepit()
	{
		ItemID = 20;
		ItemName = "Firepit";
		PluralName = "Firepits";
		ItemDescription = "Cooks raw food and keeps you warm.";
		ItemMainUsageButton = string.Empty;
		ItemTexture = (Texture2D)Resources.Load ("Images/Deployables/firepit", typeof(Texture2D));
		ItemIsStackable = false;
		ItemAmount = 1;

		isTakeable = false;
		IsDestroyableInsteadOfTaking = true;
	}
}
