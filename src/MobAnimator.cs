/*
 * Turns a mob state into an animation clip name and plays it at once on the Animation component
 * fetched in Awake. Idle and Attacking pick a random clip from their arrays; a state with no
 * branch replays the last chosen clip.
 */
using UnityEngine;

public class MobAnimator : MonoBehaviour {

	public string[] IdleAnimations;
	public string WalkingAnimation;
	public string RunningAnimation;
	public string[] AttackingAnimations;
	public string DeathAnimation;
	
	private Animation myAnimation;
	private string currentAnimation;
	
	void Awake()
	{
		myAnimation = GetComponent<Animation>();
	}
	
	public void DoAnimation(MobBrain.MobStates mobState)
	{
		if(mobState == MobBrain.MobStates.Idle)
		{
			// Integer Random.Range excludes its upper bound, so every element of the array can be
			// picked.
			currentAnimation = IdleAnimations[Random.Range(0, IdleAnimations.Length)];
		}
		else if( mobState == MobBrain.MobStates.Roaming)
		{
			currentAnimation = WalkingAnimation;
		}
		else if( mobState == MobBrain.MobStates.Chasing || mobState == MobBrain.MobStates.Fleeing)
		{
			currentAnimation = RunningAnimation;
		}
		else if( mobState == MobBrain.MobStates.Attacking)
		{
			currentAnimation = AttackingAnimations[Random.Range(0, AttackingAnimations.Length)];
		}
		else if( mobState == MobBrain.MobStates.Death)
		{
			currentAnimation = DeathAnimation;
		}
		
		myAnimation.CrossFade(currentAnimation,0);
	}
	
	
	
}
