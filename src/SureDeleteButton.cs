/*
 * Forwards YesOrNo to the single-player panel's delete confirmation, so each instance supplies one
 * answer.
 */
using UnityEngine;

public class SureDeleteButton : MonoBehaviour 
{
	public bool YesOrNo;
	
	#region Button functions
	void ButtonAction()
	{
		Action();
	}
	void Action()
	{
		GameObject.FindWithTag("SinglePlayerPanel").GetComponent<StartSinglePlayerWindowPrefab>().ConfirmDeleteSelectedCell(YesOrNo);
	}
	#endregion
}
