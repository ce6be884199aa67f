/*
 * Hides the object by tinting its renderer translucent and dropping it 1000 units, then restores
 * both 0.2 s later.
 */
using UnityEngine;

public class ObjectHider : MonoBehaviour {

	bool isHidden = false;

	float timeToGoVisible = 0f;
	Transform _transform;
	// Use this for initialization
	void Start () {
		_transform = transform;

	
	}
	
	public void SetHidden () {
		GetComponent<Renderer>().material.color = new Color(1,1,1,0.3f);
		isHidden = true;
		_transform.position = new Vector3(_transform.position.x, _transform.position.y-1000, _transform.position.z);
		timeToGoVisible = Time.time + 0.2f;
	
	}

	void Update () {
		// A zero timeToGoVisible means no reappearance is pending, so Update does nothing until
		// SetHidden schedules one.
		if(Time.time > timeToGoVisible && timeToGoVisible != 0)
		{
			SetVisible();
		}
	
	}

	void SetVisible()
	{
		_transform.position = new Vector3(_transform.position.x, _transform.position.y+1000, _transform.position.z);
		GetComponent<Renderer>().material.color = new Color(1,1,1,1f);
		timeToGoVisible = 0f;
	}



}
