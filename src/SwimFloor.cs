/*
 * Trigger volume that calls StartSwim on an entering collider tagged Player and StopSwim when it
 * leaves.
 */
using UnityEngine;

public class SwimFloor : MonoBehaviour
{
	void  OnTriggerEnter(Collider _collider)
	{
		if (_collider.tag == "Player") {
			Debug.Log("StartSwimg");
			_collider.GetComponent<CharController>().StartSwim();
		}
	}
	
	void  OnTriggerExit(Collider _collider)
	{
		if (_collider.tag == "Player") {
			_collider.GetComponent<CharController>().StopSwim();
		}
	}
}
