using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every item. The Inventory_* classes set these fields in their constructors; an item
/// that sets no type is Empty, so holding it punches.
/// </summary>
public class Inventory_Item
{
	public enum InventoryItemType
	{
		Empty,
		Resource,
		Smeltable,
		Deployable,
		Bow,
		Arrow,
		Tool,
		Gun,
		ConsumableFood,
		ConsumableDrink,
		ConsumableEffect
	}
	public enum ConsumableEffectType
	{
		Hunger,
		Thirst,
		Temperature,
		Radiation
	}
	public enum InventoryItemRange
	{
		Close,
		Ranged
	}

	public int ItemID;
	public string ItemName = string.Empty;
	public string PluralName = string.Empty;
	public string ItemDescription = string.Empty;
	public string ItemMainUsageButton = string.Empty;
	public Texture2D ItemTexture;

	public bool ItemIsStackable;
	public int ItemAmount = 1;

	public bool ItemDegradable;
	public int ItemMaxHealth;
	public int CurrentHealth;
	public float ItemDegradableSecsPerDamage;
	public bool ItemWearable;
	public string ItemWornOn = string.Empty;

	public float fireTime;
	public float secondaryFireTime;

	// Each ingredient instance carries its required count in ItemAmount; one craft takes
	// CraftTimePer seconds and gives AmountCrafted of the item.
	public bool ItemCraftable;
	public float CraftTimePer;
	public string CraftingTabType = string.Empty;
	public List<Inventory_Item> ItemsNeededToCraft = new List<Inventory_Item>();
	public int AmountCrafted = 1;

	public bool ItemConsumable;
	public int HungerHealAmount;
	public int ExperienceGainAmount;
	public float ConsumableEffectTime;
	public List<string> PositiveEffects = new List<string>();
	public List<string> NegativeEffects = new List<string>();

	public InventoryItemType InventoryItemTypeObject = InventoryItemType.Empty;
	public ConsumableEffectType InventoryItemConsumableEffectType;
	public InventoryItemRange InventoryItemRangeType = InventoryItemRange.Close;

	// The animator value set for the swing's state while it plays; 0 would play nothing.
	public string WeaponAnimationState = string.Empty;
	public string WeaponSecondaryAnimationState = string.Empty;
	public float animParam = 1;
	public List<string> TagsUsableWith = new List<string>();
	public float DamageMultiplier;

	// World items are takeable unless an item says otherwise.
	public bool isTakeable = true;
	public bool IsDestroyableInsteadOfTaking;
	public bool isCookable;

	/// <summary>
	/// Picks the animator value of the next swing. Items swing one way; bare hands alternate.
	/// </summary>
	public virtual void setAnimParam()
	{
		animParam = 1;
	}
}
