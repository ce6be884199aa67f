using UnityEngine;

/// <summary>
/// Shows or hides the skill panel "PlayerLevelUI", which carries a TopPanelEffect so that it
/// stays active and its texts can still be found while hidden.
/// </summary>
public class ButtonActionToggleLevelPanel : MonoBehaviour
{
	private bool levelsVisible = true;

	void ButtonAction()
	{
		levelsVisible = !levelsVisible;
		GameObject.Find("PlayerLevelUI").GetComponent<TopPanelEffect>().ToggleVisible(levelsVisible);
	}
}
