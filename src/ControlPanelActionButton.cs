using UnityEngine;

/// <summary>
/// One of the four on-screen action buttons that PcController drives. The primary and secondary
/// buttons interact while UIFunctions.DoActionButtonDisplay has named their child 0 "..._Interact",
/// and use the held item otherwise.
/// </summary>
public class ControlPanelActionButton : MonoBehaviour
{
	public enum ActionButtonType
	{
		Primary,
		Secondary,
		Jump,
		Run
	}

	public ActionButtonType ButtonType;

	public void Action()
	{
		if(ButtonType == ActionButtonType.Jump)
		{
			GameObject.FindWithTag("Player").GetComponent<CharController>().Jump();
		}
		else if(ButtonType == ActionButtonType.Run)
		{
			GameObject.FindWithTag("Player").GetComponent<CharController>().Run();
		}
		else if(transform.GetChild(0).name.EndsWith("_Interact"))
		{
			WeaponController.instance.TryInteract(ButtonType == ActionButtonType.Primary);
		}
		else
		{
			WeaponController.instance.TriggerObject(ButtonType == ActionButtonType.Primary);
		}
	}

	/// <summary>
	/// Letting go of primary or secondary fires a charged bow.
	/// </summary>
	public void ActionRelease()
	{
		if(ButtonType == ActionButtonType.Primary || ButtonType == ActionButtonType.Secondary)
		{
			WeaponController.instance.StopTriggerObject();
		}
	}
}
