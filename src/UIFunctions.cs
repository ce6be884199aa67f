/*
 * Static helpers that write game state into the scene's GUIText and GUITexture elements, looking
 * each target up by name or tag on every call rather than keeping references. Labels pass through
 * Languages.instance.Translate, stat values come from PlayerFunctions and PlayerLevelFunctions,
 * and panels and overlays are instantiated from Resources prefabs. Each bar is drawn by scaling a
 * transform's x axis to a fraction of ProgressBarFullLength. Some methods return early when a root
 * object such as _UI, PlayerStatUI or PlayerLevelUI is missing, but past that check they expect
 * every named child object to be present. The only shared state is that bar-length constant.
 */
using UnityEngine;

public class UIFunctions : MonoBehaviour {

	/// <summary>
	/// X scale of a bar at 100%; each bar multiplies its fraction by this while its y and z scales
	/// stay fixed, so a fraction of 0.5 gives half this length.
	/// </summary>
	static float ProgressBarFullLength = 0.0101311f;

	/// <summary>
	/// Reuses the object tagged StatusWarning if one exists, else instantiates the StatusPanel
	/// prefab from Resources; either way the first GUIText on it or its children receives the
	/// message.
	/// </summary>
	public static void DoStatusBarWarning( string _str )
	{
		if(GameObject.FindWithTag("StatusWarning") == null)
		{
			GameObject statusPanel = (GameObject)Instantiate(Resources.Load("StatusPanel",typeof(GameObject)));
			statusPanel.GetComponentInChildren<GUIText>().text = _str; 
		}
		else
		{
			GameObject.FindWithTag("StatusWarning").GetComponentInChildren<GUIText>().text = _str; 
		}
	}

	/// <summary>
	/// Same reuse-or-create pattern as DoStatusBarWarning, keyed on the StatusInformation tag and
	/// the InfoText prefab.
	/// </summary>
	public static void DoInformationText( string _str )
	{
		if(GameObject.FindWithTag("StatusInformation") == null)
		{
			GameObject informationPanel = (GameObject)Instantiate(Resources.Load("InfoText",typeof(GameObject)));
			informationPanel.GetComponentInChildren<GUIText>().text = _str; 
		}
		else
		{
			GameObject.FindWithTag("StatusInformation").GetComponentInChildren<GUIText>().text = _str; 
		}
	}

	/// <summary>
	/// Both inventory refresh methods do the same lookup; if no object carries the InventoryPanel
	/// tag the call does nothing.
	/// </summary>
	static void RefreshInventoryPanel()
	{
		GameObject o = GameObject.FindWithTag ("InventoryPanel");
		if(o != null)
		{
			o.GetComponent<PlayerInventoryPrefab>().ReloadInventory();
		}
	}

	public static void RefreshInventoryPanelItems()
	{
		GameObject o = GameObject.FindWithTag ("InventoryPanel");
		if(o != null)
		{
			o.GetComponent<PlayerInventoryPrefab>().ReloadInventory();
		}
	}

	/// <summary>
	/// Looked up by object name rather than by tag; a missing object skips the refresh.
	/// </summary>
	public static void RefreshConstantInventory()
	{
		GameObject o = GameObject.Find ("ConstantInventory");
		if(o != null)
		{
			o.GetComponent<ConstantInventoryPrefab>().Refresh();
		}
	}

	/// <summary>
	/// Finds TopBarPanel by name twice, once to test that it exists and once to refresh its texts.
	/// </summary>
	public static void RefreshTopPanel()
	{
		if(GameObject.Find ("TopBarPanel") != null)
		{
			GameObject.Find ("TopBarPanel").GetComponent<MainMenuTopBarPrefab>().RefreshTexts();
		}
	}

	/// <summary>
	/// The label names the action the button will switch to: while running it shows the translated
	/// Walk, otherwise Run. RunActionButton must exist, as the Find result is not checked.
	/// </summary>
	public static void DoRunDisplayButton ( bool _isRunning )
	{
		if(_isRunning)
		{
			GameObject runGUI = GameObject.Find("RunActionButton");
			runGUI.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Walk");
		}
		else
		{
			GameObject walkGUI = GameObject.Find("RunActionButton");
			walkGUI.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Run");
		}
	}

	/// <summary>
	/// Sets the labels, icons and first-child names of the main and secondary action buttons. An
	/// object touching the player's hit collider takes precedence over the given item; the item's
	/// type is only consulted when nothing is colliding. Without a _UI object the call does
	/// nothing.
	/// </summary>
	public static void DoActionButtonDisplay( Inventory_Item _item = null)
	{ 
		if(GameObject.Find("_UI") == null)
			return;

		GameObject MainActionButton = GameObject.Find("MainActionButton");
		GameObject SecondaryActionButton = GameObject.Find("SecondaryActionButton");

		// Icons are loaded from Resources on every call, whichever branch is taken afterwards.
		Texture2D Icon_Fist = (Texture2D)Resources.Load("Images/GUI/FistActionIcon",typeof(Texture2D));
		Texture2D Icon_Kick = (Texture2D)Resources.Load("Images/GUI/KickActionIcon",typeof(Texture2D));
		Texture2D Icon_Interact = (Texture2D)Resources.Load("Images/GUI/InteractActionIcon",typeof(Texture2D));
		Texture2D Icon_Tool = (Texture2D)Resources.Load("Images/GUI/ToolActionIcon",typeof(Texture2D));
		Texture2D Icon_Gun = (Texture2D)Resources.Load("Images/GUI/GunActionIcon",typeof(Texture2D));
		Texture2D Icon_Eat = (Texture2D)Resources.Load("Images/GUI/ConsumableActionIcon",typeof(Texture2D));
		Texture2D Icon_Empty = (Texture2D)Resources.Load("Images/GUI/Transparent",typeof(Texture2D));

		// PlayerHitCollider and its interaction controller must exist whenever _UI does, since
		// neither lookup is checked.
		if(GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject != null)
		{
			string collidingTag = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject.tag;
			Debug.Log("TAGGG:" + collidingTag);
			// Touching an enemy, rock or tree returns before any change, so both buttons keep
			// whatever they showed before.
			if(collidingTag == "enemy")
				return;
			if(collidingTag == "rock")
				return;
			if(collidingTag == "tree")
				return;

			Debug.Log("remove1");
			// Any other colliding object switches the main button to Interact before its item is
			// known, so this change stays even if the method returns early below.
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_Interact";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Interact");
			GameObject _collidingObject = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject;
			string ItemName = string.Empty;

			// When the touched object has no InworldItem, its hierarchy root is checked instead;
			// if the root has none either, ItemName stays empty.
			if(_collidingObject != null && _collidingObject.GetComponent<InworldItem>() == null)
			{
				Debug.Log("remove2: ");
				_collidingObject = _collidingObject.transform.root.gameObject;
				if(_collidingObject.GetComponent<InworldItem>() != null)
				{
					ItemName = _collidingObject.GetComponent<InworldItem>().ItemName;
				}

				Debug.Log("remove222: " + ItemName);
			}
			else if(_collidingObject != null)
			{
				Debug.Log("remove3");
				ItemName = _collidingObject.GetComponent<InworldItem>().ItemName;
			}

			// No item name means no secondary action: the method stops with the main button on
			// Interact and the secondary button left as it was.
			if(ItemName == string.Empty)
				return;

			// The secondary button offers Take for takeable items, otherwise Destroy for
			// destroyable ones; with neither flag it is blanked with the transparent icon and
			// empty text.
			Inventory_Item _takeItem = InventoryItemList.getItemClass(ItemName);
			if(_takeItem.isTakeable)
			{
				Debug.Log("remove4");
				SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_Interact";
				SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
				SecondaryActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Take");
			}
			else if(_takeItem.IsDestroyableInsteadOfTaking)
			{
				Debug.Log("remove5");
				SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_Interact";
				SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
				SecondaryActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Destroy");
			}
			else
			{
				Debug.Log("remove6");
				MainActionButton.transform.GetChild(0).name = "ActionButtonImage_Interact";
				SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
				SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
				MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Interact");
				SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
			}
		}
		else if(_item == null)
		{
			// Reached only when nothing is colliding and no item is given; the main button shows
			// Interact and the secondary label follows the same takeable and destroyable rules as
			// the branch above.
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_Interact";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Interact");

			GameObject _collidingObject = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject;
			string ItemName = string.Empty;

			if(_collidingObject != null && _collidingObject.GetComponent<InworldItem>() == null)
			{
				// Here the root object is expected to carry an InworldItem, as it is read without
				// a check.
				_collidingObject = _collidingObject.transform.root.gameObject;
				ItemName = _collidingObject.GetComponent<InworldItem>().ItemName;
			}
			else if(_collidingObject != null)
			{
				ItemName = _collidingObject.GetComponent<InworldItem>().ItemName;
			}

			Inventory_Item _takeItem = InventoryItemList.getItemClass(ItemName);

			if(_takeItem.isTakeable)
			{
				SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_Interact";
				SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
				SecondaryActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Take");
			}
			else if(_takeItem.IsDestroyableInsteadOfTaking)
			{
				SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_Interact";
				SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
				SecondaryActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Destroy");
			}
			else
			{
				MainActionButton.transform.GetChild(0).name = "ActionButtonImage_Interact";
				SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
				SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
				MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Interact");
				SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
			}
		}
		else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Deployable)
		{
			// From here the held item's type chooses the main button; these cases drop the
			// _Interact suffix from the child names and, except for the final fallback, set the
			// secondary icon to the transparent one.
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Deploy");
			SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
		}
		else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Bow)
		{
			// Bows reuse the interact icon with a Use label.
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Interact;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Use");
			SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
		}
		else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Tool)
		{
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Tool;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Use");
			SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
		}
		else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Gun)
		{
			// The gun case changes only icons and child names, so both button texts keep what the
			// previous call set.
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Gun;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
		}
		else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood)
		{
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Eat;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Eat");
			SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
		}
		else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
		{
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			// Drinks share the consumable icon with food and differ only in the Drink label.
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Eat;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Empty;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Drink");
			SecondaryActionButton.GetComponentInChildren<GUIText>().text = string.Empty;
		}
		else
		{
			// Every other item type falls back to the bare-handed pair: fist and kick icons
			// labelled Punch and Kick.
			MainActionButton.transform.GetChild(0).name = "ActionButtonImage_";
			SecondaryActionButton.transform.GetChild(0).name = "SecondaryActionButtonImage_";
			MainActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Fist;
			SecondaryActionButton.GetComponentInChildren<GUITexture>().texture = Icon_Kick;
			MainActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Punch");
			SecondaryActionButton.GetComponentInChildren<GUIText>().text = Languages.instance.Translate("Kick");
		}
	}

	public static void UpdateEnemyProgressBars ( int maxHealth, int currHealth)
	{
		// Fraction of health left; maxHealth must be non-zero, and nothing clamps the result, so
		// currHealth above maxHealth draws a bar past full length.
		float healthpercentage   = (float)currHealth / (float)maxHealth;
		// The shown percentage truncates toward zero: currHealth 50 of maxHealth 150 gives 0.333,
		// shown as 33%.
		int healthpercentageInt  = (int)(healthpercentage * 100);

		Transform ProgressBarTransform_EnemyStatHealth   = GameObject.Find("ProgressBarEnemyStatHealth").transform;
		
		GameObject.Find("EnemyStatTextHealth").GetComponent<GUIText>().text = Languages.instance.Translate("Health") + ": "+ healthpercentageInt.ToString() + "%";
		
		// Only the x scale encodes health; y and z are fixed values shared with every other bar in
		// this class.
		ProgressBarTransform_EnemyStatHealth.transform.localScale = new Vector3(healthpercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
	}

	/// <summary>
	/// Refreshes the six player stat bars and labels, returning early if PlayerStatUI is absent;
	/// after that every ProgressBarPlayerStat and PlayerStatText object for these stats must exist.
	/// </summary>
	public static void UpdatePlayerProgressBars()
	{
		if(GameObject.Find("PlayerStatUI") == null)
			return;

		// HEALTH
		int currHealth = PlayerFunctions.GetPlayerHealth();
		// Each maximum is fixed at 100, so the label prints the raw value as a percent and the bar
		// fraction is value / 100, e.g. hunger 45 shows Hunger: 45% and scales that bar to 0.45 of
		// full length.
		int maxHealth = 100;
		
		// HUNGER
		int currHunger = PlayerFunctions.GetPlayerHunger();
		int maxHunger = 100;
		
		// THIRST
		int currThirst = PlayerFunctions.GetPlayerThirst();
		int maxThirst = 100;
		
		// STAMINA
		int currStamina = PlayerFunctions.GetPlayerStamina();
		int maxStamina = 100;
		
		// TEMPERATURE
		int currTemperature = PlayerFunctions.GetPlayerTemperature();
		int maxTemperature = 100;
		
		// RADIATION
		int currRadiation = PlayerFunctions.GetPlayerRadiation();
		int maxRadiation = 100;
		
		
		// Each block below repeats one pattern per stat: compute the fraction, find the bar, set
		// the translated label, then scale the bar.
		float healthpercentage   = (float)currHealth / (float)maxHealth;
		Transform ProgressBarTransform_PlayerStatHealth   = GameObject.Find("ProgressBarPlayerStatHealth").transform;
		GameObject.Find("PlayerStatTextHealth").GetComponent<GUIText>().text = Languages.instance.Translate("Health") + ": "+ currHealth.ToString() + "%";
		ProgressBarTransform_PlayerStatHealth.transform.localScale = new Vector3(healthpercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
		
		float hungerpercentage   = (float)currHunger / (float)maxHunger;
		Transform ProgressBarTransform_PlayerStatHunger   = GameObject.Find("ProgressBarPlayerStatHunger").transform;
		GameObject.Find("PlayerStatTextHunger").GetComponent<GUIText>().text = Languages.instance.Translate("Hunger") + ": "+ currHunger.ToString() + "%";
		ProgressBarTransform_PlayerStatHunger.transform.localScale = new Vector3(hungerpercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
		
		float thirstpercentage   = (float)currThirst / (float)maxThirst;
		Transform ProgressBarTransform_PlayerStatThirst   = GameObject.Find("ProgressBarPlayerStatThirst").transform;
		GameObject.Find("PlayerStatTextThirst").GetComponent<GUIText>().text = Languages.instance.Translate("Thirst") + ": "+ currThirst.ToString() + "%";
		ProgressBarTransform_PlayerStatThirst.transform.localScale = new Vector3(thirstpercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
		
		float staminapercentage   = (float)currStamina / (float)maxStamina;
		Transform ProgressBarTransform_PlayerStatStamina   = GameObject.Find("ProgressBarPlayerStatStamina").transform;
		GameObject.Find("PlayerStatTextStamina").GetComponent<GUIText>().text = Languages.instance.Translate("Stamina") + ": "+ currStamina.ToString() + "%";
		ProgressBarTransform_PlayerStatStamina.transform.localScale = new Vector3(staminapercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
		
		float temperaturepercentage   = (float)currTemperature / (float)maxTemperature;
		Transform ProgressBarTransform_PlayerStatTemperature   = GameObject.Find("ProgressBarPlayerStatTemperature").transform;
		GameObject.Find("PlayerStatTextTemperature").GetComponent<GUIText>().text = Languages.instance.Translate("Temperature") + ": "+ currTemperature.ToString() + "%";
		ProgressBarTransform_PlayerStatTemperature.transform.localScale = new Vector3(temperaturepercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
		
		float radiationpercentage   = (float)currRadiation / (float)maxRadiation;
		Transform ProgressBarTransform_PlayerStatRadiation   = GameObject.Find("ProgressBarPlayerStatRadiation").transform;
		GameObject.Find("PlayerStatTextRadiation").GetComponent<GUIText>().text = Languages.instance.Translate("Radiation") + ": "+ currRadiation.ToString() + "%";
		ProgressBarTransform_PlayerStatRadiation.transform.localScale = new Vector3(radiationpercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
	}

	/// <summary>
	/// Draws one level label and one experience bar per skill name from PlayerLevelFunctions, doing
	/// nothing if PlayerLevelUI is absent.
	/// </summary>
	public static void UpdatePlayerLevelProgressBars()
	{
		if(GameObject.Find("PlayerLevelUI") == null)
			return;

		// For a skill name N the loop expects scene objects ProgressBarPlayerStatNLevel and
		// PlayerStatTextNLevel, and translates N itself for the label.
		for(int i=0;i<PlayerLevelFunctions.GetPlayerLevelNames().Length;i++)
		{
			int currLevel = PlayerLevelFunctions.GetPlayerLevel(PlayerLevelFunctions.GetPlayerLevelNames()[i]);
			// A level below 1 is displayed as 1, and 1 is written to GameMemory under the key N +
			// Level for CURRENT_GAME_ID.
			if(currLevel < 1)
			{
				currLevel = 1;
				GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, PlayerLevelFunctions.GetPlayerLevelNames()[i] + "Level", 1);
			}
			int currExp   = PlayerLevelFunctions.GetPlayerExperience(PlayerLevelFunctions.GetPlayerLevelNames()[i]);
			
			// Progress is measured within the current level, which is read again from
			// PlayerLevelFunctions rather than taken from currLevel: with 200 experience at level
			// 3, 350 at level 4 and 260 earned, the bar is (260 - 200) / (350 - 200) = 0.4 of full
			// length.
			int toNextLevelCurrExp = currExp - PlayerLevelFunctions.GetExperienceAtLevel(PlayerLevelFunctions.GetPlayerLevel(PlayerLevelFunctions.GetPlayerLevelNames()[i]));
			int toNextLevelMaxExp  = PlayerLevelFunctions.GetExperienceAtLevel((PlayerLevelFunctions.GetPlayerLevel(PlayerLevelFunctions.GetPlayerLevelNames()[i]) + 1)) - PlayerLevelFunctions.GetExperienceAtLevel(PlayerLevelFunctions.GetPlayerLevel(PlayerLevelFunctions.GetPlayerLevelNames()[i]));
			float toNextLevelCurrpercentage   = (float)toNextLevelCurrExp / (float)toNextLevelMaxExp;
			Transform ProgressBarTransform_PlayerStatLevel = GameObject.Find("ProgressBarPlayerStat" +  PlayerLevelFunctions.GetPlayerLevelNames()[i] + "Level").transform;
			// Set Skill Text
			GameObject.Find("PlayerStatText" + PlayerLevelFunctions.GetPlayerLevelNames()[i] + "Level").GetComponent<GUIText>().text = Languages.instance.Translate(PlayerLevelFunctions.GetPlayerLevelNames()[i]) +": "+ currLevel.ToString();
			// Set Skill Progressbar
			ProgressBarTransform_PlayerStatLevel.transform.localScale = new Vector3(toNextLevelCurrpercentage * ProgressBarFullLength, 0.03755573f, 0.01508291f);
			
		}
	}

	/// <summary>
	/// Shows the earned amount as a plus sign and the number, with " x 2" appended for double
	/// experience, e.g. 15 doubled reads +15 x 2; the number itself is not doubled here.
	/// PlayerStatText + skill + AddedExp must exist.
	/// </summary>
	public static void DoEarnedExpTextEffect(string skill, int amount, bool isDoubleExp)
	{
		string isDoubleExpStr = string.Empty;
		if(isDoubleExp)
		{
			isDoubleExpStr = " x 2";
		}
		
		GameObject addedText = GameObject.Find("PlayerStatText" + skill + "AddedExp");
		addedText.GetComponent<GUIText>().text = "+" + amount.ToString() + isDoubleExpStr;	

		// GetComponentInChildren checks the object itself first, so this is the same GUIText
		// written above when addedText has one; alpha goes back to 1 with the colour kept, so the
		// line is opaque before StartDie runs.
		addedText.GetComponentInChildren<GUIText>().GetComponent<GUIText>().color = 
			new Color(
				addedText.GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.r, 
				addedText.GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.g, 
				addedText.GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.b, 
				1);
		addedText.GetComponent<FadeTextLine>().StartDie();
				
	}

	public static void ShowBloodOverlay()
	{
		// Each call instantiates a new overlay from Resources; this code keeps no reference to it.
		GameObject bloodEffect = (GameObject)MonoBehaviour.Instantiate(Resources.Load("Prefabs/UI/BloodHitOverlay", typeof(GameObject)));
		// An x and y of 0.5 centre the overlay when its elements use viewport coordinates, as
		// GUIText and GUITexture do.
		bloodEffect.transform.position = new Vector3(0.5f, 0.5f, 0f);
	}
	

	

}
