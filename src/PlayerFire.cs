/*
 * Sets the player alight for a fixed spell. SetOnFire shows the fire object matching isMale and
 * the blood overlay, and Update applies damageAmount through HitPlayer once per second. After 5
 * seconds Update calls StopFire and re-arms waitingForNewDamage; calls made while already burning
 * are ignored.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour
{
	public bool isOnFire;
	
	private float damageAmount = -10;
	
	private float setOnFireForSecs = 5;
	
	private float durationBetweenDamage = 1;
	
	private float timeStopFire;
	
	private float nextDamageTime;
	
	public bool isMale;
	
	public GameObject FireObjectM;
	
	public GameObject FireObjectF;
	
	private bool waitingForNewDamage = false;
	
	void  Start()
	{
		// Player.Awake sets isMale before this Start runs, so the matching fire object is the one
		// hidden.
		StopFire();
		waitingForNewDamage = true;
	}
	
	public void  SetOnFire()
	{
		// Ignition needs waitingForNewDamage set and no fire already burning.
		if (!waitingForNewDamage || isOnFire) {
			return;
		}
		isOnFire = true;
		timeStopFire = Time.time + setOnFireForSecs;
		nextDamageTime = Time.time + durationBetweenDamage;
		UIFunctions.ShowBloodOverlay();
		if (isMale) {
			FireObjectM.SetActive(true);
		} else {
			FireObjectF.SetActive(true);
		}
	}
	
	public void  StopFire()
	{
		isOnFire = false;
		if (isMale) {
			FireObjectM.SetActive(false);
		} else {
			FireObjectF.SetActive(false);
		}
	}
	
	void  Update()
	{
		if (nextDamageTime < Time.time && isOnFire) {
			PlayerFunctions.HitPlayer((int)damageAmount);
			nextDamageTime = Time.time + durationBetweenDamage;
		}
		if (timeStopFire < Time.time && isOnFire) {
			// Parks the stop time far ahead as well, and re-arms ignition for the next SetOnFire.
			timeStopFire = 100000;
			waitingForNewDamage = true;
			StopFire();
		}
	}
}
