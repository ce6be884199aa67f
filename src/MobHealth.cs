using UnityEngine;

/// <summary>
/// A mob's health. Each hit shows what is left on the enemy bar ("EnemyStatUI"), which hides again
/// when the mob dies; MobBrain sees the empty health and plays the death.
/// </summary>
public class MobHealth : MonoBehaviour
{
	public int MaxHealth = 100;

	public int CurrentHealth;

	void Awake()
	{
		CurrentHealth = MaxHealth;
	}

	/// <summary>
	/// Hits on a dead mob are ignored.
	/// </summary>
	public void GetHit(int _damage)
	{
		if(CurrentHealth < 1)
		{
			return;
		}
		CurrentHealth = Mathf.Max(0, CurrentHealth - _damage);
		UIFunctions.UpdateEnemyProgressBars(MaxHealth, CurrentHealth);
		GameObject.Find("EnemyStatUI").GetComponent<TopPanelEnemyEffect>().ToggleVisible(CurrentHealth > 0);
	}
}
