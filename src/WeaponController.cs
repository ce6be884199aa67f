/*
 * Runs the player's held item. It equips the selected inventory item, sends each use input to the
 * branch for its item type (swings, eating and drinking, effect items, bow charging, placing
 * deployables) and resolves swing hits with raycasts. A swing goes through TriggerObject, then the
 * DoAnimation coroutine, then CheckRaycastCollisionAction once the item's fireTime has passed. A
 * bow shot is started by TriggerObject, zoomed and marked fully charged in Update, and fired by
 * StopTriggerObject. The single nextFire timestamp is a cooldown shared by every action, including
 * TryInteract.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponController : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it holds the most recently awakened controller.
	/// </summary>
	public static WeaponController instance;

	public Inventory_Item CurrentItem;
	/// <summary>
	/// Time.time before which use and interact requests are ignored.
	/// </summary>
	private float nextFire;
	private string lastAnimStr;
	private Transform playerTrans;
	public bool isFiring = false;
	public GameObject CurrentDeployingObject;
	/// <summary>
	/// Zero when no wear timer runs; otherwise the Time.time of the next wear tick for a degradable
	/// wearable item.
	/// </summary>
	private float nextDamageWornItemTime = 0;

	public CharController playerController;
	/// <summary>
	/// Set to Time.time in TriggerObject when a bow charge starts, and cleared by StopTriggerObject
	/// and WearWeapon.
	/// </summary>
	private float ChargingWeaponStartTime = 0;

	public GameObject ArrowPrefab;

	public GameObject CompassUIObject;

	public AudioClip SwooshSound;
	public AudioClip WoodHitSound;
	public AudioClip FleshHitSound;
	public AudioClip StoneHitSound;
	public AudioClip DeploySound;

	public GameObject crosshairObject;

	private void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		// playerController must be found before WearWeapon runs, because WearWeapon reads its
		// animator.
		playerTrans = GameObject.FindWithTag("Player").transform;
		playerController = GameObject.FindWithTag("Player").GetComponent<CharController>();
		WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());

		UIFunctions.RefreshConstantInventory();
	}
	
	// Update is called once per frame
	void Update () {

		// Each tick deals 20 damage to the selected item and schedules the next one; for example,
		// a rate of 30 gives 20 damage every 30 s. The timer stops at the first tick that finds
		// the current item without a rate.
		if(nextDamageWornItemTime != 0 && nextDamageWornItemTime < Time.time)
		{
			if(CurrentItem.ItemDegradableSecsPerDamage > 0)
			{
			InventoryItemFunctions.DamageUseInventoryItem(20);
			nextDamageWornItemTime = Time.time + CurrentItem.ItemDegradableSecsPerDamage;
			}
			else
			{
				nextDamageWornItemTime = 0;
			}
		}

		if(ChargingWeaponStartTime != 0)
		{
			float chargeTime = Time.time-ChargingWeaponStartTime;
			// ChargingWeaponStartTime is 0 when not charging. After 0.81 s it becomes 1000 as a
			// "fully charged" marker, so this branch runs only once. Later reads treat the marker as
			// a 1 second charge.
			if(chargeTime > 0.81f && ChargingWeaponStartTime != 1000)
			{
				//Fully charged up
				ChargingWeaponStartTime = 1000;
				playerController.anim.SetFloat("ChargingBow", 0);
				playerController.anim.SetFloat("AimingBow", 1);

				if(GameObject.Find("WORN_"+CurrentItem.ItemName) != null)
				{
					GameObject.Find("WORN_"+CurrentItem.ItemName).GetComponent<Animation>().CrossFade("Charged");
				}
			}
			else
			{
				// Zoom follows FOV = 60 - chargeTime*20, clamped to 40..60; for example, 0.5 s
				// gives 50. After the full charge marker, zoomTime is 1, so FOV reaches 40 and
				// this block stops running.
				if(Camera.main.fieldOfView > 40)
				{
					float zoomTime = chargeTime;
					if(zoomTime < 0 || ChargingWeaponStartTime == 1000)
					{
						zoomTime = 1;
					}
					Camera.main.fieldOfView = 60-zoomTime*20;
					if(Camera.main.fieldOfView < 40)
					{
						Camera.main.fieldOfView = 40;
					}
					else if(Camera.main.fieldOfView > 60)
					{
						Camera.main.fieldOfView = 60;
					}
				}

			}
		}
	}

	/// <summary>
	/// Equips an item. It is called from Start and again after an item is consumed or placed, so
	/// the hand follows the selected slot. A null item only clears CurrentItem; it leaves the
	/// preview and compass as they were.
	/// </summary>
	public void WearWeapon(Inventory_Item _item)
	{

		// Clear the bow charge, its animator values and the zoom so that switching items mid-charge
		// leaves no aiming pose.
		ChargingWeaponStartTime = 0;
		if(playerController.anim != null)
		{
			playerController.anim.SetFloat("ChargingBow", 0);
			playerController.anim.SetFloat("AimingBow", 0);
			playerController.anim.SetFloat("ShootingBow", 0);
		}

		Camera.main.fieldOfView = 60;
		
		string heldResourceName = string.Empty;
		if(_item == null)
		{
			CurrentItem = null;
		}
		else
		{
			UIFunctions.DoActionButtonDisplay(_item);

			// Resources and smeltables are swung as an empty hand. The real name is kept in
			// heldResourceName so the compass check can still see it. This means the compass shows
			// only when it is held as one of these types.
			if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Resource  || _item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Smeltable)
			{
				heldResourceName = _item.ItemName;
				_item = new Inventory_Empty();
			}
			else if(_item.ItemWearable)
			{
				// Only degradable wearables start the wear timer here.
				if(_item.ItemDegradableSecsPerDamage > 0)
				{
					nextDamageWornItemTime = Time.time + _item.ItemDegradableSecsPerDamage;
				}
			}
			// In CaveWorld a deployable is held without a preview, so it cannot be placed there.
			else if(_item.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Deployable && Application.loadedLevelName != "CaveWorld")
			{
				// Destroying the old preview first keeps at most one preview alive.
				if(CurrentDeployingObject != null)
				{
					Destroy(CurrentDeployingObject);
				}

				CurrentDeployingObject = Instantiate(Resources.Load("Prefabs/Deployables/Deployable_"+_item.ItemName, typeof(GameObject))) as GameObject;

				if(CurrentDeployingObject.GetComponent<Deployable_BuildingComponent>() != null)
				{
					Deployable_BuildingComponent deployableComponent = CurrentDeployingObject.GetComponent<Deployable_BuildingComponent>();
					// lastCollidersVisible records which set of snap helper boxes is shown, so
					// equipping another item of the same snap kind keeps that set without
					// searching again. Only BuildingWood-tagged objects with the matching name
					// within 25 units of the player are enabled and tracked.
					if(deployableComponent.SnapToWallColliders && lastCollidersVisible != "wall")
					{
						lastCollidersVisible = "wall";
						HideVisibleColliders();
						GameObject[] foundationObjects = GameObject.FindGameObjectsWithTag("BuildingWood");
						for(int i = 0; i < foundationObjects.Length; i++)
						{
							if(foundationObjects[i].name == "FoundationWallBox" && Vector3.Distance(playerTrans.position, foundationObjects[i].transform.position) < 25)
							{
								foundationObjects[i].GetComponent<Collider>().enabled = true;
								foundationObjects[i].GetComponent<Renderer>().enabled = true;
								currentVisibleColliders.Add(foundationObjects[i]);
							}
						}

					}
					else if(deployableComponent.SnapToPanelSides && lastCollidersVisible != "panel")
					{
						lastCollidersVisible = "panel";
						HideVisibleColliders();
						GameObject[] foundationObjects = GameObject.FindGameObjectsWithTag("BuildingWood");
						for(int i = 0; i < foundationObjects.Length; i++)
						{
							if(foundationObjects[i].name == "PanelSideBox" && Vector3.Distance(playerTrans.position, foundationObjects[i].transform.position) < 25)
							{
								foundationObjects[i].GetComponent<Collider>().enabled = true;
								foundationObjects[i].GetComponent<Renderer>().enabled = true;
								currentVisibleColliders.Add(foundationObjects[i]);
							}
						}

					}
					else if(deployableComponent.SnapToFoundationColliders && lastCollidersVisible != "foundation")
					{
						lastCollidersVisible = "foundation";
						HideVisibleColliders();
						GameObject[] foundationObjects = GameObject.FindGameObjectsWithTag("BuildingWood");
						for(int i = 0; i < foundationObjects.Length; i++)
						{
							if(foundationObjects[i].name == "FoundationSide" && Vector3.Distance(playerTrans.position, foundationObjects[i].transform.position) < 25)
							{
								foundationObjects[i].GetComponent<Collider>().enabled = true;
								foundationObjects[i].GetComponent<Renderer>().enabled = true;
								currentVisibleColliders.Add(foundationObjects[i]);
							}
						}

					}
					else if(deployableComponent.SnapToPanel && lastCollidersVisible != "none")
					{
						// Panel-snapping items use no helper boxes, so any shown set is hidden.
						lastCollidersVisible = "none";
						HideVisibleColliders();
					}
				}
			}

			// Non-deployables drop any preview and its helper boxes, and WeaponHolder shows the
			// item's model. Deployables skip WeaponHolder.
			if(_item.InventoryItemTypeObject != Inventory_Item.InventoryItemType.Deployable)
			{
				if(CurrentDeployingObject != null)
				{
					Destroy(CurrentDeployingObject);
					CurrentDeployingObject = null;

					if(currentVisibleColliders.Count > 0)
					{
						HideVisibleColliders();
					}
				}

				if(GameObject.Find("WeaponHolder").GetComponent<WeaponHolder>() != null)
				{
					GameObject.Find("WeaponHolder").GetComponent<WeaponHolder>().WeapWeapon(_item);
				}
			}

			// For resources and smeltables, this is the Inventory_Empty substitute, so
			// TriggerObject treats them as an empty-hand swing.
			CurrentItem = _item;

			if(heldResourceName == "Compass")
			{
				CompassUIObject.SetActive(true);
			}
			else
			{
				CompassUIObject.SetActive(false);
			}
		}

		// The crosshair follows the selected slot's item name, not _item, and shows only for the
		// two bow names.
		if(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Longbow" || InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "Composite bow")
		{
			crosshairObject.SetActive(true);
		}
		else
		{
			crosshairObject.SetActive(false);
		}
	}

	/// <summary>
	/// Helper boxes whose collider and renderer were enabled for snapping; HideVisibleColliders
	/// disables them all and clears the list.
	/// </summary>
	private List<GameObject> currentVisibleColliders = new List<GameObject>();
	/// <summary>
	/// Holds "wall", "panel", "foundation" or "none" while a set is chosen, and "" after hiding.
	/// </summary>
	private string lastCollidersVisible = "";

	private void HideVisibleColliders()
	{
		// Resetting the marker makes the next deployable equip search for helper boxes again.
		lastCollidersVisible = "";
		for(int i = 0; i < currentVisibleColliders.Count; i++)
		{
			currentVisibleColliders[i].GetComponent<Collider>().enabled = false;
			currentVisibleColliders[i].GetComponent<Renderer>().enabled = false;
		}
		currentVisibleColliders.Clear();
	}



	/// <summary>
	/// Fires the arrow of a charge in progress. It does nothing unless the current item is a Bow
	/// and a charge has started.
	/// </summary>
	public void StopTriggerObject()
	{
		Debug.Log("releaseSHOOT");
		if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Bow && ChargingWeaponStartTime != 0)
		{
			Debug.Log("releaseSHOOT1");
			Camera.main.fieldOfView = 60;

			// For example, a release 0.5 s after the start passes 0.5 to FireAnArrow; a release
			// after the full charge passes 1.
			float chargeTime = Time.time-ChargingWeaponStartTime;
			// The fully charged marker 1000 counts as a 1 second charge.
			if(chargeTime < 0 || ChargingWeaponStartTime == 1000)
			{
				chargeTime = 1;
			}

			playerController.anim.SetFloat("ChargingBow", 0);
			playerController.anim.SetFloat("AimingBow", 0);
			
			StartCoroutine(DoAnimation("ShootingBow", 1f));

			if(GameObject.Find("WORN_"+CurrentItem.ItemName) != null)
			{
				GameObject.Find("WORN_"+CurrentItem.ItemName).GetComponent<Animation>().CrossFade("Shot");
				GameObject.Find("WORN_"+CurrentItem.ItemName).GetComponent<Animation>().PlayQueued("Idle");
			}

			float bowMultiplier = CurrentItem.DamageMultiplier;
			float arrowMultiplier = InventoryItemFunctions.CheckForFirstArrow().DamageMultiplier;

			float totalMultiplier = bowMultiplier + arrowMultiplier;

			// Damage is 10 times the summed multipliers, truncated; for example, 1.25 + 0.3 gives
			// 15.5, which becomes 15.
			float realDamage = (int)(10*totalMultiplier);


			// The arrow flies only if an ammo of the name recorded at charge start could be
			// removed. The animation, cooldown and reset below happen either way.
			if(InventoryItemFunctions.RemoveAnAmmo(currentAmmoUsing))
			{
				GameObject.Find("Main Camera").GetComponent<firearrows.FPSArrowLauncher>().FireAnArrow(chargeTime, realDamage);
			}

			GameObject.Find("WeaponHolder").GetComponent<WeaponHolder>().ArrowHolder.SetActive(false);

			nextFire = Time.time + 1.25f;
			ChargingWeaponStartTime = 0;
		}
	}

	/// <summary>
	/// Arrow item name captured by TriggerObject while the bow input is held, and spent by
	/// StopTriggerObject.
	/// </summary>
	private string currentAmmoUsing = "";
	/// <summary>
	/// Acts on the current item by its type; only the first matching branch runs, and a null item
	/// does nothing.
	/// </summary>
	public void TriggerObject(bool primary)
	{
		if(CurrentItem == null)
		{return;}

		// Empty hands (including swapped-out resources), cookable non-drinks and smeltables swing.
		// Primary uses WeaponAnimationState; secondary uses WeaponSecondaryAnimationState and
		// locks movement until DoAnimation finishes.
		if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Empty || (CurrentItem.isCookable && CurrentItem.InventoryItemTypeObject != Inventory_Item.InventoryItemType.ConsumableDrink) || CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Smeltable)
		{
			if(Time.time > nextFire && primary)
			{
				PlayerLevelFunctions.AddPlayerExperience("Stamina",3);
				
				// The parameter is read before setAnimParam is called, so this swing uses the
				// value held before that call.
				float param1 = CurrentItem.animParam;
				CurrentItem.setAnimParam();
				
				SoundManager.Instance.PlaySound(SwooshSound,0.075f);
				StartCoroutine(DoAnimation(CurrentItem.WeaponAnimationState, param1));
				
				nextFire = Time.time + 1.25f;
			}
			else if(Time.time > nextFire && !primary)
			{
				PlayerLevelFunctions.AddPlayerExperience("Stamina",3);
				
				float param1 = CurrentItem.animParam;
				playerController.dontMoveAttacking = true;
				SoundManager.Instance.PlaySound(SwooshSound,0.075f);
				
				CurrentItem.setAnimParam();
				StartCoroutine(DoAnimation(CurrentItem.WeaponSecondaryAnimationState, param1));
				
				nextFire = Time.time + 1.25f;
			}
		}
		//If it's consumable food
		else if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood || CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
		{
			if(Time.time > nextFire && primary)
			{
				nextFire = Time.time + CurrentItem.fireTime;
				
				// Every drink is reported and rewarded as "water", whatever its item name.
				string consumedItemName = "water";
				if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood)
				{
					consumedItemName = CurrentItem.ItemName;
				}
				
				float doubleExpTimeEnd = 0;
				if(consumedItemName == "water")
				{
					PlayerLevelFunctions.AddPlayerExperience("Health",3);
				}
				else if(consumedItemName == "Hound meat")
				{
					Debug.Log("START BONUS!!!!!!");
					// Hound meat gives no Health experience; it stores an end time 1200 s ahead
					// under DoubleExpTimeEnd.
					doubleExpTimeEnd = Time.time + 1200;
					GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "DoubleExpTimeEnd", doubleExpTimeEnd);
				}
				else
				{
				// For example, ExperienceGainAmount 7 gives (int)12.6 = 12 Health experience.
				PlayerLevelFunctions.AddPlayerExperience("Health",((int)(CurrentItem.ExperienceGainAmount*1.8)));
				}

				ChatFunctions.AddChatMessage("game",Languages.instance.Translate("You consumed")+" "+consumedItemName+".");
				if(doubleExpTimeEnd > 0)
				{
					ChatFunctions.AddChatMessage("game",Languages.instance.Translate("You feel more alert")+"!");
				}

				if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableFood)
				{
				// Food restores stamina at three times its hunger amount; drinks use the same
				// HungerHealAmount field for thirst.
				PlayerFunctions.AddPlayerStamina(CurrentItem.HungerHealAmount*3);
				PlayerFunctions.AddPlayerHunger(CurrentItem.HungerHealAmount);
				}
				else if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableDrink)
				{
					PlayerFunctions.AddPlayerThirst(CurrentItem.HungerHealAmount);
				}

				InventoryItemFunctions.DamageUseInventoryItem(1);
				// Re-equipping from the selected slot updates the hand if the stack ran out.
				WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
				UIFunctions.RefreshConstantInventory();
			}
		}
		else if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.ConsumableEffect)
		{
			if(Time.time > nextFire && primary)
			{
				nextFire = Time.time + CurrentItem.fireTime;
				
				ChatFunctions.AddChatMessage("game",Languages.instance.Translate("You consumed")+" "+CurrentItem.ItemName+".  Lasts: "+CurrentItem.ConsumableEffectTime.ToString()+" "+Languages.instance.Translate("seconds")+".");

				if(CurrentItem.InventoryItemConsumableEffectType == Inventory_Item.ConsumableEffectType.Hunger)
				{
					// Each resist setter receives an absolute end time, not a duration.
					PlayerFunctions.SetHungerResistTime(Time.time + CurrentItem.ConsumableEffectTime);
				}
				else if(CurrentItem.InventoryItemConsumableEffectType == Inventory_Item.ConsumableEffectType.Thirst)
				{
					PlayerFunctions.SetThirstResistTime(Time.time + CurrentItem.ConsumableEffectTime);
				}
				else if(CurrentItem.InventoryItemConsumableEffectType == Inventory_Item.ConsumableEffectType.Temperature)
				{
					PlayerFunctions.SetTemperatureResistTime(Time.time + CurrentItem.ConsumableEffectTime);
				}
				else if(CurrentItem.InventoryItemConsumableEffectType == Inventory_Item.ConsumableEffectType.Radiation)
				{
					PlayerFunctions.SetRadiationResistTime(Time.time + CurrentItem.ConsumableEffectTime);
				}

				InventoryItemFunctions.UseItem(InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), 1);
				WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());
				UIFunctions.RefreshConstantInventory();
			}
		}
		else if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Bow)
		{
			// CheckForFirstArrow reports "empty" when there is no arrow. Later calls during a
			// charge only refresh currentAmmoUsing.
			if(InventoryItemFunctions.CheckForFirstArrow().ItemName != "empty")
			{
				currentAmmoUsing = InventoryItemFunctions.CheckForFirstArrow().ItemName;
				//Start charging
				if(ChargingWeaponStartTime == 0 && Time.time > nextFire)
				{
					GameObject.Find("WeaponHolder").GetComponent<WeaponHolder>().ArrowHolder.SetActive(true);
					if(GameObject.Find("WORN_"+CurrentItem.ItemName) != null)
					{
						GameObject.Find("WORN_"+CurrentItem.ItemName).GetComponent<Animation>().CrossFade("Charge");
					}
					ChargingWeaponStartTime = Time.time;
					playerController.anim.SetFloat("ChargingBow", 1);
				}
			}
			else if(Time.time > nextFire)
			{
				ChatFunctions.AddChatMessage("game",Languages.instance.Translate("You have no ammo to use this")+".");
				// The no-ammo message is throttled to once every 2 s.
				nextFire = Time.time + 2;
			}
		}
		else if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Tool)
		{
			// Tools also wait for any running swing to end, and use a 1.5 s cooldown.
			if(Time.time > nextFire && primary && !isFiring)
			{
				PlayerLevelFunctions.AddPlayerExperience("Stamina",3);
				
				float param1 = CurrentItem.animParam;

				CurrentItem.setAnimParam();

				StartCoroutine(DoAnimation(CurrentItem.WeaponAnimationState, param1));
				SoundManager.Instance.PlaySound(SwooshSound,0.05f);
				nextFire = Time.time + 1.5f;
			}
		}
		else if(CurrentItem.InventoryItemTypeObject == Inventory_Item.InventoryItemType.Deployable)
		{
			// Placing needs a preview from WearWeapon. The cooldown is set even when TryDeploy
			// refuses the spot.
			if(CurrentDeployingObject != null)
			{
				if(Time.time > nextFire)
				{
					nextFire = Time.time + CurrentItem.fireTime;
					if(CurrentDeployingObject.GetComponent<DeployableObjectController>().TryDeploy())
					{
						GameObject newObj = Instantiate(Resources.Load("Prefabs/Deployed/Deployed_"+CurrentItem.ItemName, typeof(GameObject))) as GameObject;
						DeployableObjectController deployableComponent = CurrentDeployingObject.GetComponent<DeployableObjectController>();
						// The placed object takes the preview's last snapped position and
						// rotation.
						newObj.transform.position = deployableComponent.GetLastSnappedPos();
						newObj.transform.rotation = deployableComponent.GetLastSnappedRotation();

						if(newObj.GetComponent<DeploySaving>() != null)
						{
							newObj.GetComponent<DeploySaving>().SaveNewDeploy("");
						}
						if(newObj.GetComponent<ActivateInworldItem>() != null)
						{
							newObj.BroadcastMessage("ActivateInworldObject");
						}

						SoundManager.Instance.PlaySound(DeploySound,0.02f);

						// One unit is removed from the selected slot, and the whole list is
						// written back to GameMemory as PlayerInventory.
						List<Inventory_Item> newINVlist = InventoryItemFunctions.RemoveInventoryItemAtSlotNumber(InventoryItemFunctions.GetInventoryItems(0), InventoryItemFunctions.GetSelectedConstantInventoryCellNum(), 1);
						
						GameMemory.Set(CurrentGame.instance.CURRENT_GAME_ID, "PlayerInventory", InventoryItemFunctions.ParseInventoryItemsToString(newINVlist));
						UIFunctions.RefreshConstantInventory();

						Destroy(CurrentDeployingObject);
						CurrentDeployingObject = null;
						WearWeapon(InventoryItemFunctions.GetSelectedConstantInventoryItem());

						// CurrentDeployingObject is already null, so WearWeapon's non-deployable
						// path does not hide the helper boxes; they are hidden here when the slot
						// has emptied.
						if(InventoryItemFunctions.GetSelectedConstantInventoryItem().ItemName == "empty")
						{
							HideVisibleColliders();
						}
					}
					else
					{
						ChatFunctions.AddChatMessage("game",Languages.instance.Translate("You cannot place this here")+".");
					}
				}
			}
		}
	}

	/// <summary>
	/// Primary input activates and secondary input takes the object at PlayerHitCollider, both on a
	/// 1 s cooldown.
	/// </summary>
	public void TryInteract(bool primary)
	{
		if(nextFire < Time.time && primary)
		{
			nextFire = Time.time + 1;
			GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().ActivateObject();
		}
		else if(nextFire < Time.time && !primary)
		{
			nextFire = Time.time + 1;
			GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().TakeObject();
		}
	}

	/// <summary>
	/// Sets the animator float, waits the item's fireTime, resets it, releases the movement lock
	/// and then resolves the hit. Calls made while a swing runs do nothing.
	/// </summary>
	public IEnumerator DoAnimation(string str, float param)
	{
		if(!isFiring)
		{
			isFiring = true;

			playerController.anim.SetFloat(str, param);
			yield return new WaitForSeconds(CurrentItem.fireTime);
			playerController.anim.SetFloat(str, 0);
			playerController.dontMoveAttacking = false;
			isFiring = false;

			// The hit is checked at the end of the swing, using whatever item is current then.
			CheckRaycastCollisionAction();

		}
		this.StopCoroutine(DoAnimation(str, 0));
		yield return null;
	}

	/// <summary>
	/// Close-range items cast a 30-unit ray from the screen centre and hit building pieces within 6
	/// units. Otherwise they fall back to the object touching PlayerHitCollider: a tree, rock,
	/// enemy or fire. Other range types cast a 60-unit ray that affects only enemies.
	/// </summary>
	private void CheckRaycastCollisionAction()
	{
		if(InventoryItemFunctions.GetSelectedConstantInventoryItem().InventoryItemRangeType == Inventory_Item.InventoryItemRange.Close)
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2,0));
			RaycastHit rayInfo;
			bool hitNear = false;
			if(Physics.Raycast(ray.origin, ray.direction, out rayInfo, 30))
			{
				string colliderTag = rayInfo.collider.tag;
				float maxReachDistance = 6;
				
				// Reach is measured from the player to the collider's transform, not to the hit
				// point.
				if(CurrentItem.TagsUsableWith.Contains(colliderTag) && (Vector3.Distance(playerTrans.position, rayInfo.collider.transform.position) < maxReachDistance))
				{
					if(colliderTag == "BuildingFoundation")
					{
						hitNear = true;
						GameObject buildingPiece = null;
						// BuildingDamageObject is looked up on the collider's parent if it has
						// one, otherwise on its own object.
						if(rayInfo.collider.transform.parent == null)
						{
							buildingPiece = rayInfo.collider.gameObject;
						}
						else
						{
							buildingPiece = rayInfo.collider.transform.parent.gameObject;
						}
						buildingPiece.GetComponent<BuildingDamageObject>().UseObject();
						SoundManager.Instance.PlaySound(StoneHitSound,0.075f);
						GameObject impactEffect = (GameObject)Instantiate(Resources.Load("Prefabs/ImpactEffects/impactStone", typeof(GameObject)));
						impactEffect.transform.position = rayInfo.point;
						impactEffect.GetComponent<ParticleSystem>().Play();
						if(CurrentItem.ItemDegradable)
						{							
							// Wear falls with skill: level 1 gives 2970/99 = 30, level 50 gives
							// 2480/99 = 25 and level 99 gives 1990/99 = 20.
							int RateToDegrade = (((-10*PlayerLevelFunctions.GetPlayerLevel("Mining")) + 2980)/99);
							InventoryItemFunctions.DamageUseInventoryItem(RateToDegrade);
						}
						
					}
					else if(colliderTag == "BuildingWood")
					{
						hitNear = true;
						GameObject buildingPiece = null;
						if(rayInfo.collider.transform.parent == null)
						{
							buildingPiece = rayInfo.collider.gameObject;
						}
						else
						{
							buildingPiece = rayInfo.collider.transform.parent.gameObject;
						}
						buildingPiece.GetComponent<BuildingDamageObject>().UseObject();
						SoundManager.Instance.PlaySound(WoodHitSound,0.075f);
						GameObject impactEffect = (GameObject)Instantiate(Resources.Load("Prefabs/ImpactEffects/impactWood", typeof(GameObject)));
						impactEffect.transform.position = rayInfo.point;
						impactEffect.GetComponent<ParticleSystem>().Play();
						if(CurrentItem.ItemDegradable)
						{
							int RateToDegrade = (((-10*PlayerLevelFunctions.GetPlayerLevel("Lumbering")) + 2980)/99);
							InventoryItemFunctions.DamageUseInventoryItem(RateToDegrade);
						}
						
					}


				}
			}

			// The touch fallback runs only when no building piece was hit.
			if(hitNear == false && GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject != null)
			{
				Collider collider = GameObject.Find("PlayerHitCollider").GetComponent<PlayerHitColliderInteractionController>().currentCollidingObject.GetComponent<Collider>();
				
				string colliderTag = collider.tag;
				
				if(CurrentItem.TagsUsableWith.Contains(colliderTag))
				{
					if(colliderTag == "tree")
					{
						collider.GetComponent<Tree>().UseObject();
						SoundManager.Instance.PlaySound(WoodHitSound,0.075f);
						GameObject impactEffect = (GameObject)Instantiate(Resources.Load("Prefabs/ImpactEffects/impactWood", typeof(GameObject)));
						// The effect appears at the ray hit when the ray struck this same
						// collider, else at the collider's position.
						impactEffect.transform.position = rayInfo.collider == collider ? rayInfo.point : collider.transform.position;
						impactEffect.GetComponent<ParticleSystem>().Play();
						Debug.Log("colliderTag2: "+colliderTag);
						if(CurrentItem.ItemDegradable)
						{
							
							int RateToDegrade = (((-10*PlayerLevelFunctions.GetPlayerLevel("Lumbering")) + 2980)/99);
							InventoryItemFunctions.DamageUseInventoryItem(RateToDegrade);
						}
					}
					else if(colliderTag == "rock")
					{
						collider.GetComponent<Rock>().UseObject();
						SoundManager.Instance.PlaySound(StoneHitSound,0.075f);
						GameObject impactEffect = (GameObject)Instantiate(Resources.Load("Prefabs/ImpactEffects/impactStone", typeof(GameObject)));
						impactEffect.transform.position = rayInfo.collider == collider ? rayInfo.point : collider.transform.position;
						impactEffect.GetComponent<ParticleSystem>().Play();
						if(CurrentItem.ItemDegradable)
						{
							
							int RateToDegrade = (((-10*PlayerLevelFunctions.GetPlayerLevel("Mining")) + 2980)/99);
							InventoryItemFunctions.DamageUseInventoryItem(RateToDegrade);
						}
					}
					else if(colliderTag == "enemy")
					{
						
						SoundManager.Instance.PlaySound(FleshHitSound, 0.025f);
						GameObject impactEffect = (GameObject)Instantiate(Resources.Load("Prefabs/ImpactEffects/impactFlesh", typeof(GameObject)));
						impactEffect.transform.position = rayInfo.collider == collider ? rayInfo.point : collider.transform.position;
						impactEffect.GetComponent<ParticleSystem>().Play();
						//Damage the current tool, if it's degradeable.
						if(CurrentItem.ItemDegradable)
						{

							int RateToDegrade = (((-10*PlayerLevelFunctions.GetPlayerLevel("Hunting")) + 2980)/99);
							InventoryItemFunctions.DamageUseInventoryItem(RateToDegrade);
						}
						if(CurrentItem.DamageMultiplier == 0)
						{
							// A zero multiplier is replaced by 1 on the item itself, so the change
							// persists.
							CurrentItem.DamageMultiplier = 1;
						}
						//Damage
						
						
						Debug.Log("HIT ENEWMY");
						// The cast applies before the division: level 1 gives 10, level 50 gives
						// 10 + 980/99 = 19, and level 99 gives 29. Hunting experience is half the
						// dealt damage, truncated; for example, 19 × 1.5 / 2 gives 14.
						int damageDone = (10+(int)(20*(PlayerLevelFunctions.GetPlayerLevel("Hunting")-1))/99);
						collider.GetComponent<MobHealth>().GetHit((int)(damageDone*CurrentItem.DamageMultiplier));
						PlayerLevelFunctions.AddPlayerExperience("Hunting",(int)((damageDone*CurrentItem.DamageMultiplier)/2f));
					}
					else if(colliderTag == "fire")
					{
						// Hitting a fire tries to cook rather than damage.
						collider.GetComponent<Fire_Cook>().TryCook();
					}
				}
			}
		}
		else
		{
			// Ranged items use a 60-unit ray and have no touch fallback.
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2,0));
			RaycastHit rayInfo;
			if(Physics.Raycast(ray.origin, ray.direction, out rayInfo, 60))
			{
				string colliderTag = rayInfo.collider.tag;
				
				if(CurrentItem.TagsUsableWith.Contains(colliderTag))
				{
					if(colliderTag == "enemy")
					{
						
						SoundManager.Instance.PlaySound(FleshHitSound, 0.025f);
						GameObject impactEffect = (GameObject)Instantiate(Resources.Load("Prefabs/ImpactEffects/impactFlesh", typeof(GameObject)));
						impactEffect.transform.position = rayInfo.point;
						impactEffect.GetComponent<ParticleSystem>().Play();
						//Damage the current tool, if it's degradeable.
						if(CurrentItem.ItemDegradable)
						{

							int RateToDegrade = (((-10*PlayerLevelFunctions.GetPlayerLevel("Hunting")) + 2980)/99);
							InventoryItemFunctions.DamageUseInventoryItem(RateToDegrade);
						}
						if(CurrentItem.DamageMultiplier == 0)
						{
							CurrentItem.DamageMultiplier = 1;
						}
						//Damage
						int damageDone = (10+(int)(20*(PlayerLevelFunctions.GetPlayerLevel("Hunting")-1))/99);
						rayInfo.collider.GetComponent<MobHealth>().GetHit((int)(damageDone*CurrentItem.DamageMultiplier));
						PlayerLevelFunctions.AddPlayerExperience("Hunting",(int)((damageDone*CurrentItem.DamageMultiplier)/2f));
					}
				}
			}
		}
	}
}
