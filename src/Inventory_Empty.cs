/*
 * Defines the item with ID 0 as a wearable, non-stacking entry that uses a transparent image,
 * punching and kicking animation states, and the "enemy" tag as its usable target.
 */
using System;
using UnityEngine;

public class Inventory_Empty : Inventory_Item
{
	public Inventory_Empty ()
	{
		ItemID = 0;
		ItemName = "empty";
		ItemDescription = "";
		ItemMainUsageButton = "";
		ItemTexture = (Texture2D)Resources.Load ("Images/UI/Transparent", typeof(Texture2D));
		
		ItemIsStackable = false;
		ItemAmount = 1;
		
		ItemConsumable = false;
		
		ItemMaxHealth = 0;
		CurrentHealth = 0;
		
		ItemWearable = true;
		
		WeaponAnimationState = "Punching";
		WeaponSecondaryAnimationState = "Kicking";

		fireTime = 0.9f;
		secondaryFireTime = 0.9f;
		
		// The animation parameter starts as -1 or 1 with equal chance; setAnimParam repeats the
		// same draw whenever it is called.
		if (UnityEngine.Random.value < 0.5f) {
			animParam = -1;
		} else {
			animParam = 1;
		}
		
		TagsUsableWith.Add ("enemy");
	}
	public override void setAnimParam(){
		
		if (UnityEngine.Random.value < 0.5f) {
			animParam = -1;
		} else {
			animParam = 1;
		}
		
	}
}
