using UnityEngine;

/// <summary>
/// The top bar ("TopBarPanel"); its child "TopBarEnergyText" shows the player's energy.
/// </summary>
public class MainMenuTopBarPrefab : MonoBehaviour
{
	void Start()
	{
		RefreshTexts();
	}

	public void RefreshTexts()
	{
		transform.FindChild("TopBarEnergyText").GetComponent<GUIText>().text = PlayerFunctions.GetPlayerEnergy().ToString();
	}
}
