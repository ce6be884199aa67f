/*
 * Deals a mob's hit to the player using the damage range copied from MobBrain in Start; DoAttack
 * returns true only when HitPlayer's result falls below 1.
 */
using UnityEngine;

public class MobAttack : MonoBehaviour{

	private int MinHitAmount = 0;
	private int MaxHitAmount = 0;
	
	void Start()
	{
		MinHitAmount = GetComponent<MobBrain>().MinHitAmount;
		MaxHitAmount = GetComponent<MobBrain>().MaxHitAmount;
	}
	
	public bool DoAttack(Transform _target )
	{
		if( _target.tag == "Player")
		{
			UIFunctions.ShowBloodOverlay();
			GetComponent<MobBrain>().DoHit();
			if( PlayerFunctions.HitPlayer( Random.Range(MinHitAmount, MaxHitAmount)) < 1 ){
				return true;
			}
			else
			{
				return false;
			}
		}else{
			return false;
		}
	}
	

	


}
