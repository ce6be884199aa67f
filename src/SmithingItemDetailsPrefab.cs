using UnityEngine;

/// <summary>
/// The smithing details panel (tag SmithingItemDetailsPanel): its child "SmithingQuantityText"
/// shows how many to smith. The quantity buttons (SmithingItemDetailsChangeQuantity) pass their
/// names: one ending in "Increase" raises it, one ending in "Decrease" lowers it, never below 1.
/// </summary>
public class SmithingItemDetailsPrefab : MonoBehaviour
{
	public int QuantityToSmith = 1;

	void Start()
	{
		ShowQuantity();
	}

	public void ChangeQuantityToSmith(string _buttonName)
	{
		if(_buttonName.EndsWith("Increase"))
			QuantityToSmith++;
		else if(_buttonName.EndsWith("Decrease"))
			QuantityToSmith = Mathf.Max(1, QuantityToSmith - 1);
		ShowQuantity();
	}

	void ShowQuantity()
	{
		GameObject.Find("SmithingQuantityText").GetComponent<GUIText>().text = QuantityToSmith.ToString();
	}
}
