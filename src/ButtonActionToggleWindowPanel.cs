using UnityEngine;

/// <summary>
/// Button that opens or closes the window named in window ("Back" steps back instead).
/// </summary>
public class ButtonActionToggleWindowPanel : MonoBehaviour
{
	public string window = string.Empty;

	void ButtonAction()
	{
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty, string.Empty, window, string.Empty);
	}
}
