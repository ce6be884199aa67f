/*
 * Static helpers that read and change the player's vital stats for the save that is loaded. Every
 * value is kept in GameMemory under the current game id, so each save keeps its own energy,
 * health, hunger, thirst, stamina, temperature and radiation. Each stat has a getter, a Set method
 * that stores the raw value, and an Add method that reads, adds, stores and then refreshes the UI.
 * The Add methods for every stat except energy clamp the result to 0–100. A health result of 0
 * leads to PlayerDeath, and HitPlayer puts sound and an overlay around AddPlayerHealth.
 */
using UnityEngine;

public class PlayerFunctions : MonoBehaviour
{
	// Player Gender Functions
	public static string GetPlayerGender()
	{
		// Gender is read from PlayerPrefs rather than GameMemory, under "CurrentGender " plus the
		// game id. PlayerDeath and HitPlayer only test for "male", so any other value, including
		// an empty one, picks the female sounds.
		return PlayerPrefs.GetString("CurrentGender " + CurrentGame.instance.CURRENT_GAME_ID);
	}

	// Player Energy Functions
	public static int GetPlayerEnergy()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerEnergyAmount");
	}
	public static int SetPlayerEnergy(int _amt)
	{
		// The Set methods store the value unclamped and refresh no UI, so a caller using them must
		// refresh the bars itself.
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerEnergyAmount", _amt);
		
		return _amt;
	}
	public static int AddPlayerEnergy(int amt)
	{
		// Energy has no clamp and may go negative. It refreshes the top panel instead of the
		// progress bars.
		int newEnergy = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerEnergyAmount") + amt;
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerEnergyAmount", newEnergy);
		UIFunctions.RefreshTopPanel();
		
		return newEnergy;
	}

	// Player Health Functions
	public static int GetPlayerHealth()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHealthAmount");
	}
	public static int SetPlayerHealth(int _amt)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHealthAmount", _amt);
		
		return _amt;
	}
	public static int AddPlayerHealth(int amt)
	{
		int newHealth = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHealthAmount") + amt;
		// Since the value is an int, "< 1" catches every result of 0 or below. For example, health
		// 10 with amt -25 gives -15, which is stored as 0. Health 95 with amt 10 gives 105, which
		// is stored as 100.
		if (newHealth < 1)
		{
			newHealth = 0;
		}
		if (newHealth > 100)
		{
			newHealth = 100;
		}
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHealthAmount", newHealth);
		UIFunctions.UpdatePlayerProgressBars();
		// The death check runs after the store and the bar refresh, so the saved value and the UI
		// already show 0 when the death window opens. A call with amt 0 while health is already 0
		// runs PlayerDeath again.
		if (newHealth < 1)
		{
			PlayerDeath();
		}
		
		return newHealth;
	}
	
	// Player Hunger Functions
	public static int GetPlayerHunger()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHungerAmount");
	}
	public static int SetPlayerHunger(int _amt)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHungerAmount", _amt);
		
		return _amt;
	}
	/// <summary>
	/// Returns float although the stored value is an int. It clamps like health but has no death
	/// hook, so hunger 3 with amt -5 is stored as 0.
	/// </summary>
	public static float AddPlayerHunger(int amt)
	{
		int newHunger = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHungerAmount") + amt;
		if (newHunger < 1)
		{
			newHunger = 0;
		}
		else if (newHunger > 100)
		{
			newHunger = 100;
		}
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerHungerAmount", newHunger);
		UIFunctions.UpdatePlayerProgressBars();
		
		return newHunger;
	}
	public static void SetHungerResistTime(float _time)
	{
		// The Player component is looked up by object name on every call, so "_PlayerManager" must
		// exist in the scene.
		GameObject.Find("_PlayerManager").GetComponent<Player>().isResistantToHungerTime = _time;
	}
	
	// Player Thirst Functions
	public static int GetPlayerThirst()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerThirstAmount");
	}
	public static int SetPlayerThirst(int _amt)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerThirstAmount", _amt);
		
		return _amt;
	}
	public static float AddPlayerThirst(int amt)
	{
		int newThirst = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerThirstAmount") + amt;
		// Clamped to 0–100 the same way as hunger, with no action at either bound.
		if (newThirst < 1)
		{
			newThirst = 0;
		}
		else if (newThirst > 100)
		{
			newThirst = 100;
		}
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerThirstAmount", newThirst);
		UIFunctions.UpdatePlayerProgressBars();
		
		return newThirst;
	}
	public static void SetThirstResistTime(float _time)
	{
		GameObject.Find("_PlayerManager").GetComponent<Player>().isResistantToThirstTime = _time;
	}
	
	// Player Stamina Functions
	public static int GetPlayerStamina()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerStaminaAmount");
	}
	public static int SetPlayerStamina(int _amt)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerStaminaAmount", _amt);
		
		return _amt;
	}
	public static float AddPlayerStamina(int amt)
	{
		int newStamina = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerStaminaAmount") + amt;
		if (newStamina < 1)
		{
			newStamina = 0;
		}
		else if (newStamina > 100)
		{
			newStamina = 100;
		}
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerStaminaAmount", newStamina);
		UIFunctions.UpdatePlayerProgressBars();
		
		return newStamina;
	}
	
	// Player Temperature Functions
	public static int GetPlayerTemperature()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerTemperatureAmount");
	}
	public static int SetPlayerTemperature(int _amt)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerTemperatureAmount", _amt);
		
		return _amt;
	}
	public static float AddPlayerTemperature(int amt)
	{
		int newTemperature = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerTemperatureAmount") + amt;
		// Temperature shares the 0–100 clamp, so it can never be stored below 0 through this
		// method.
		if (newTemperature < 1)
		{
			newTemperature = 0;
		}
		else if (newTemperature > 100)
		{
			newTemperature = 100;
		}
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerTemperatureAmount", newTemperature);
		UIFunctions.UpdatePlayerProgressBars();
		
		return newTemperature;
	}
	public static void SetTemperatureResistTime(float _time)
	{
		GameObject.Find("_PlayerManager").GetComponent<Player>().isResistantToTemperatureTime = _time;
	}
	
	// Player Radiation Functions
	public static int GetPlayerRadiation()
	{
		return GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerRadiationAmount");
	}
	public static int SetPlayerRadiation(int _amt)
	{
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerRadiationAmount", _amt);
		
		return _amt;
	}
	public static float AddPlayerRadiation(int amt)
	{
		int newRadiation = GameMemory.GetInt(CurrentGame.instance.CURRENT_GAME_ID, "PlayerRadiationAmount") + amt;
		if (newRadiation < 1)
		{
			newRadiation = 0;
		}
		else if (newRadiation > 100)
		{
			newRadiation = 100;
		}
		
		GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerRadiationAmount", newRadiation);
		UIFunctions.UpdatePlayerProgressBars();
		
		return newRadiation;
	}
	public static void SetRadiationResistTime(float _time)
	{
		GameObject.Find("_PlayerManager").GetComponent<Player>().isResistantToRadiationTime = _time;
	}
	
	// Special Player Functions
	public static void PlayerDeath()
	{
		// The death sound is chosen by gender in the same way as the hurt sound in HitPlayer.
		AudioClip death;
		if (GetPlayerGender() == "male")
		{
			death = Resources.Load("Sounds/Player/ManDie") as AudioClip;
		}
		else
		{
			death = Resources.Load("Sounds/Player/FemaleDie") as AudioClip;
		}
		SoundManager.Instance.PlaySound(death, 0.075f);
		// Input is paused before the "Death" window is opened through the MainMenuManager on
		// "_Manager". Nothing here unpauses it.
		GameController.instance.pausedInput = true;
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel("", "", "Death", "");
	}
	public static int HitPlayer(int _dmg)
	{
		AudioClip hurtSound;
		if (GetPlayerGender() == "male")
		{
			hurtSound = Resources.Load("Sounds/Player/ManHurt") as AudioClip;
		}
		else
		{
			hurtSound = Resources.Load("Sounds/Player/FemaleHurt") as AudioClip;
		}
		SoundManager.Instance.PlaySound(hurtSound, 0.075f);
		
		// _dmg is added as given, so damage must be negative: at health 50, HitPlayer(-20) leaves
		// 30. A positive value heals but still plays the hurt sound and shows the overlay. If the
		// hit kills, PlayerDeath runs inside AddPlayerHealth before the blood overlay is shown.
		int newHealth = AddPlayerHealth(_dmg);
		UIFunctions.ShowBloodOverlay();
		
		return newHealth;
	}
}
