/*
 * Runs the player's survival stats from independent timers in Update, each holding the Time.time
 * at which its next tick is due. These timers cover a cold check, hunger, thirst, temperature,
 * stamina, radiation, health and position saving, and every stat change goes through
 * PlayerFunctions. The public Set*Status and SetDeductingStam methods reschedule the matching
 * timer, so a new condition takes effect after a short delay. Awake picks the character model and
 * tells PlayerFire which fire object to show, and Start refills any stat below 1 to 100 before
 * scheduling the first ticks.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public GameObject PlayerHealthProgressObject;
	
	public GameObject PlayerHungerProgressObject;
	
	public GameObject PlayerStaminaProgressObject;
	
	public GameObject PlayerTemperatureProgressObject;
	
	public GameObject PlayerRadiationProgressObject;
	
	private int HealthThresholdToRegain = 20;
	
	/// <summary>
	/// Negative so the Add* calls subtract one point per tick.
	/// </summary>
	private int HungerDeductPerTick = -1;
	
	private int ThirstDeductPerTick = -1;
	
	private int HealthRegainPerTick = 10;
	
	/// <summary>
	/// Health change applied for each damage tick, so each tick costs 10 health.
	/// </summary>
	private int StatDeductPerTick = -10;
	
	/// <summary>
	/// Base interval for hunger and for the first thirst and health ticks. Thirst repeats at twice
	/// this, every 90 seconds.
	/// </summary>
	private int StatSecsPerTick = 45;
	
	/// <summary>
	/// Shorter interval used by temperature and radiation while they are changing.
	/// </summary>
	private int StatActiveSecsPerTick = 6;
	
	private int SyncPrefsSecsPerTick = 60;
	
	private float nextHungerTick = 0;
	
	private float nextThirstTick = 0;
	
	private float nextTemperatureTick = 0;
	
	private float nextRadationTick = 0;
	
	private float nextHealthRegainTick = 0;
	
	private float nextSyncPrefsTick = 0;
	
	private float nextDeductStaminaTime = 0;
	
	private float nextAddStaminaTime = 0;
	
	/// <summary>
	/// Absolute Time.time until which the resistance lasts. While it lies in the future, due ticks
	/// alternate between applying and skipping the loss.
	/// </summary>
	public float isResistantToHungerTime = 0;
	
	public float isResistantToThirstTime = 0;
	
	public float isResistantToRadiationTime = 0;
	
	public float isResistantToTemperatureTime = 0;
	
	/// <summary>
	/// Flips on each due tick while resistant. A tick applies the loss only when this flag was
	/// false.
	/// </summary>
	private bool hungerResistTick = false;
	
	private bool thirstResistTick = false;
	
	private bool radiationResistTick = false;
	
	private bool temperatureResistTick = false;
	
	public string LogScreen = "Game Screen - Main World";
	
	private float nextCheckColdTime = 0;
	
	public bool isRestingStill = false;
	
	public bool isRunning = false;
	
	public bool IsInRadatedArea = false;
	
	public bool IsInColdArea = false;
	
	private Transform playerTransform;
	
	private float nextUpdatePlayerPosTime = 0;
	
	private float secsPerUpdatePlayerPos = 30;
	
	private float nextHealthDeductTick = 0;
	
	public GameObject MaleCharacterObject;
	
	public GameObject FemaleCharacterObject;
	
	/// <summary>
	/// Any stored gender other than "male" shows the female model; PlayerFire burns the same one.
	/// </summary>
	void  Awake()
	{
		if (PlayerFunctions.GetPlayerGender() == "male") {
			MaleCharacterObject.SetActive(true);
			GetComponent<PlayerFire>().isMale = true;
		} else {
			FemaleCharacterObject.SetActive(true);
		}
	}
	
	void  Start()
	{
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen(LogScreen);
		}
		// Positions for the fire check and the position save come from the object tagged Player,
		// which need not be this transform.
		playerTransform = GameObject.FindWithTag("Player").transform;
		
		// Any stat below 1 is reset to 100, so the player does not start with a stat that drains
		// health at once.
		if (PlayerFunctions.GetPlayerHealth() < 1) {
			PlayerFunctions.SetPlayerHealth(100);
		}
		if (PlayerFunctions.GetPlayerHunger() < 1) {
			PlayerFunctions.SetPlayerHunger(100);
		}
		if (PlayerFunctions.GetPlayerThirst() < 1) {
			PlayerFunctions.SetPlayerThirst(100);
		}
		if (PlayerFunctions.GetPlayerStamina() < 1) {
			PlayerFunctions.SetPlayerStamina(100);
		}
		if (PlayerFunctions.GetPlayerTemperature() < 1) {
			PlayerFunctions.SetPlayerTemperature(100);
		}
		if (PlayerFunctions.GetPlayerRadiation() < 1) {
			PlayerFunctions.SetPlayerRadiation(100);
		}
		// Hunger first drops after 90 seconds, while thirst and health first tick after 45
		// seconds.
		nextHungerTick = Time.time + (StatSecsPerTick * 2);
		nextThirstTick = Time.time + StatSecsPerTick;
		nextHealthDeductTick = Time.time + StatSecsPerTick;
		nextSyncPrefsTick = SyncPrefsSecsPerTick;
		nextCheckColdTime = Time.time + 10f;
		// Scene index 4 starts with both radiation and cold active.
		if (Application.loadedLevel == 4) {
			SetRadationStatus(true);
			//set radiation to true
			SetTemperatureStatus(true);
		}
		UIFunctions.UpdatePlayerProgressBars();
		UIFunctions.UpdatePlayerLevelProgressBars();
	}
	
	//Checks to deduct stam, hunger etc
	void  Update()
	{
		// Every 10 seconds cold is re-decided. A fire within 10 units means no cold; otherwise the
		// Sky Dome hour decides.
		if (nextCheckColdTime < Time.time) {
			nextCheckColdTime = Time.time + 10f;
			GameObject[] Fires = GameObject.FindGameObjectsWithTag("fire");
			bool FireFound = false;
			foreach (GameObject Fire in Fires) {
				if (Vector3.Distance(playerTransform.position, Fire.transform.position) < 10) {
					FireFound = true;
				}
			}
			if (FireFound) {
				SetTemperatureStatus(false);
				//no cold if being near fire :P
			} else {
				if (GameObject.Find("Sky Dome") == null) {
					SetTemperatureStatus(true);
					// Without a Sky Dome the player is cold, and this return skips all the stat
					// ticks and the position save for this frame.
					return;
				} else {
					float hour = GameObject.Find("Sky Dome").GetComponent<TOD_Sky>().Cycle.Hour;
					// Warm only strictly between 7 and 19. For example, hour 7.5 is warm and hour
					// 19.0 is cold.
					if (hour > 7 && hour < 19) {
						SetTemperatureStatus(false);
					} else {
						SetTemperatureStatus(true);
					}
				}
			}
		}
		// While resistant, only every other due tick deducts. With 180 s of resistance, the ticks
		// at 0, 45, 90 and 135 s deduct, skip, deduct, skip.
		if (Time.time > nextHungerTick) {
			if (isResistantToHungerTime > Time.time) {
				if (hungerResistTick == false) {
					nextHungerTick = Time.time + StatSecsPerTick;
					PlayerFunctions.AddPlayerHunger(HungerDeductPerTick);
					hungerResistTick = true;
				} else if (hungerResistTick) {
					hungerResistTick = false;
					nextHungerTick = Time.time + StatSecsPerTick;
				}
			} else {
				nextHungerTick = Time.time + StatSecsPerTick;
				PlayerFunctions.AddPlayerHunger(HungerDeductPerTick);
			}
		}
		
		if (Time.time > nextThirstTick) {
			if (isResistantToThirstTime > Time.time) {
				if (thirstResistTick == false) {
					nextThirstTick = Time.time + (StatSecsPerTick * 2);
					PlayerFunctions.AddPlayerThirst(ThirstDeductPerTick);
					thirstResistTick = true;
				} else if (thirstResistTick) {
					thirstResistTick = false;
					nextThirstTick = Time.time + (StatSecsPerTick * 2);
				}
			} else {
				nextThirstTick = Time.time + (StatSecsPerTick * 2);
				PlayerFunctions.AddPlayerThirst(ThirstDeductPerTick);
			}
		}
		
		// In cold, temperature drops 1 per 6 s (every other tick under resistance); otherwise it
		// recovers 5 per tick. At 99 or more the timer is parked far ahead until
		// SetTemperatureStatus(true) reschedules it.
		if (Time.time > nextTemperatureTick) {
			if (IsInColdArea) {
				if (isResistantToTemperatureTime > Time.time) {
					if (temperatureResistTick == false) {
						temperatureResistTick = true;
						PlayerFunctions.AddPlayerTemperature(-1);
					} else {
						temperatureResistTick = false;
					}
				} else {
					PlayerFunctions.AddPlayerTemperature(-1);
				}
			} else {
				PlayerFunctions.AddPlayerTemperature(5);
			}
			if (PlayerFunctions.GetPlayerTemperature() < 99) {
				nextTemperatureTick = Time.time + StatActiveSecsPerTick;
			} else {
				nextTemperatureTick = 100000000;
			}
		}
		
		// Running drains 1 stamina per second. Setting the time to 0 when not running lets the
		// check fire at once after the next SetDeductingStam(true).
		if (Time.time > nextDeductStaminaTime) {
			if (isRunning) {
				PlayerFunctions.AddPlayerStamina(-1);
				nextDeductStaminaTime = Time.time + 1;
			} else {
				nextDeductStaminaTime = 0;
			}
		}
		
		// Every 5 s when not running, stamina gains 5 + level/2 with integer division. At level 3
		// that is 6, or 12 while resting.
		if (Time.time > nextAddStaminaTime && !isRunning) {
			int staminaSkillLevel = PlayerLevelFunctions.GetPlayerLevel("Stamina");
			int staminaAmountToAdd = 5 + (staminaSkillLevel / 2);
			if (isRestingStill) {
				staminaAmountToAdd = staminaAmountToAdd * 2;
			}
			PlayerFunctions.AddPlayerStamina(staminaAmountToAdd);
			nextAddStaminaTime = Time.time + 5;
		}
		
		// Works like temperature, but a radiated area costs 2 per tick and leaving recovers 5.
		if (Time.time > nextRadationTick) {
			if (IsInRadatedArea) {
				if (isResistantToRadiationTime > Time.time) {
					if (radiationResistTick == false) {
						radiationResistTick = true;
						PlayerFunctions.AddPlayerRadiation(-2);
					} else {
						radiationResistTick = false;
					}
				} else {
					PlayerFunctions.AddPlayerRadiation(-2);
				}
			} else {
				PlayerFunctions.AddPlayerRadiation(5);
			}
			if (PlayerFunctions.GetPlayerRadiation() < 99) {
				nextRadationTick = Time.time + StatActiveSecsPerTick;
			} else {
				nextRadationTick = 100000000;
			}
		}
		
		if (Time.time > nextRadationTick && PlayerFunctions.GetPlayerRadiation() < 1) {
			nextRadationTick = Time.time + StatSecsPerTick;
			PlayerFunctions.AddPlayerHealth(StatDeductPerTick);
		}
		// Every 5 s, any of hunger, thirst, temperature or radiation below 1 costs 10 health.
		// Otherwise health regains 1 + level/3, for example 2 at level 5.
		if (Time.time > nextHealthDeductTick) {
			nextHealthDeductTick = Time.time + 5;
			if (PlayerFunctions.GetPlayerHunger() < 1 || PlayerFunctions.GetPlayerThirst() < 1 || PlayerFunctions.GetPlayerTemperature() < 1 || PlayerFunctions.GetPlayerRadiation() < 1) {
				PlayerFunctions.AddPlayerHealth(StatDeductPerTick);
			} else {
				int healthSkillLevel = PlayerLevelFunctions.GetPlayerLevel("Health");
				int healthAmtToAdd = 1 + (healthSkillLevel / 3);
				PlayerFunctions.AddPlayerHealth(healthAmtToAdd);
			}
		}
		
		
		CheckUpdatePlayerPos();
	}
	
	//if a long time, update pos and save to for load next level
	public void  CheckUpdatePlayerPos()
	{
		// Throttled to once every 30 s, and it saves on the first frame because the time starts at
		// 0. SpawningManager reads these LastPlayerPos keys back to place the player on the next
		// load.
		if (Time.time > nextUpdatePlayerPosTime) {
			nextUpdatePlayerPosTime = Time.time + secsPerUpdatePlayerPos;
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "CurrentLoadingLevel", Application.loadedLevelName);
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "LastPlayerPosX", playerTransform.position.x);
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "LastPlayerPosY", playerTransform.position.y);
			GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "LastPlayerPosZ", playerTransform.position.z);
			GameMemory.SyncStorage();
		}
	}
	
	/// <summary>
	/// Entering cold moves the temperature tick 6 s out, which also unparks a parked timer. Leaving
	/// keeps the pending tick, so recovery starts from it.
	/// </summary>
	public void  SetTemperatureStatus(bool isInColdArea)
	{
		IsInColdArea = isInColdArea;
		if (IsInColdArea) {
				nextTemperatureTick = Time.time + StatActiveSecsPerTick;
		}
	}
	
	/// <summary>
	/// Entering a radiated area moves the radiation tick 6 s out, which also unparks a parked
	/// timer; leaving keeps the pending tick, as with cold.
	/// </summary>
	public void  SetRadationStatus(bool isInRadatedArea)
	{
		IsInRadatedArea = isInRadatedArea;
		if (IsInRadatedArea) {
				nextRadationTick = Time.time + StatActiveSecsPerTick;
		}
	}
	
	/// <summary>
	/// Starting to run delays the first drain by 1 s. Stopping delays the next regeneration by 5 s.
	/// </summary>
	public void  SetDeductingStam(bool _isDeducting)
	{
		isRunning = _isDeducting;
		if (isRunning) {
			nextDeductStaminaTime = Time.time + 1;
		} else {
			nextAddStaminaTime = Time.time + 5;
			nextDeductStaminaTime = 0;
		}
	}
	
	/// <summary>
	/// Starting to rest pushes the next regeneration 5 s out; the doubled amount applies from that
	/// tick.
	/// </summary>
	public void  SetRestingStatus(bool _isResting)
	{
		isRestingStill = _isResting;
		if (isRestingStill) {
			nextAddStaminaTime = Time.time + 5;
		}
	}
}
