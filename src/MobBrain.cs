using UnityEngine;

/// <summary>
/// Drives a mob: idle until the player comes within SightRange, then chases and, within
/// AttackRange, attacks every AttackInterval seconds through MobAttack. Once MobHealth is empty
/// the mob dies and stops being a target. Each new state is passed to MobAnimator.
/// </summary>
public class MobBrain : MonoBehaviour
{
	public enum MobStates
	{
		Idle,
		Roaming,
		Chasing,
		Fleeing,
		Attacking,
		Death
	}

	public MobStates CurrentState = MobStates.Idle;

	// Hit amounts are negative, MaxHitAmount the harder hit (MobAttack rolls between them).
	public int MinHitAmount = -5;

	public int MaxHitAmount = -15;

	public float SightRange = 20f;

	public float AttackRange = 2.5f;

	public float RunSpeed = 6f;

	public float AttackInterval = 1.5f;

	private Transform target;

	private float nextAttackTime = 0;

	void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		GetComponent<MobAnimator>().DoAnimation(CurrentState);
	}

	void Update()
	{
		if(CurrentState == MobStates.Death)
		{
			return;
		}
		if(GetComponent<MobHealth>().CurrentHealth < 1)
		{
			SetState(MobStates.Death);
			GetComponent<Collider>().enabled = false;
			return;
		}
		// After killing the player the mob has no target and stays idle.
		float distance = target == null ? Mathf.Infinity : Vector3.Distance(transform.position, target.position);
		if(distance <= AttackRange)
		{
			SetState(MobStates.Attacking);
			if(Time.time > nextAttackTime && GetComponent<MobAttack>().DoAttack(target))
			{
				target = null;
				SetState(MobStates.Idle);
			}
		}
		else if(distance <= SightRange)
		{
			SetState(MobStates.Chasing);
			Vector3 direction = target.position - transform.position;
			direction.y = 0;
			transform.forward = direction;
			transform.position += transform.forward * RunSpeed * Time.deltaTime;
		}
		else
		{
			SetState(MobStates.Idle);
		}
	}

	/// <summary>
	/// Called by MobAttack as a hit lands: the next one waits AttackInterval and swings anew.
	/// </summary>
	public void DoHit()
	{
		nextAttackTime = Time.time + AttackInterval;
		GetComponent<MobAnimator>().DoAnimation(MobStates.Attacking);
	}

	void SetState(MobStates _state)
	{
		if(CurrentState != _state)
		{
			CurrentState = _state;
			GetComponent<MobAnimator>().DoAnimation(_state);
		}
	}
}
