using UnityEngine;

/// <summary>
/// Holds the worn item models as children named "WORN_" + item name. Only the worn one is active,
/// so GameObject.Find("WORN_" + name) finds the held model.
/// </summary>
public class WeaponHolder : MonoBehaviour
{
	public GameObject ArrowHolder;

	public void WeapWeapon(Inventory_Item _item)
	{
		for(int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if(child.name.StartsWith("WORN_"))
			{
				child.SetActive(child.name == "WORN_" + _item.ItemName);
			}
		}
	}
}
