using UnityEngine;

public class ImpactEffectDeath : MonoBehaviour {

	float timeToDie;
	// Use this for initialization
	void Awake () {
		// The timer starts when the effect is created, so it is removed 2 s later.
		timeToDie = Time.time + 2;
	}
	
	// Update is called once per frame
	void Update () {
		if(timeToDie < Time.time)
		{
			Destroy(this.gameObject);
		}
	
	}
}
