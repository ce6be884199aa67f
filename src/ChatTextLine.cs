/*
 * One chat line that fades out and destroys itself, either fifteen seconds after Start or once
 * newer lines have pushed it above a height limit.
 */
using UnityEngine;

public class ChatTextLine : MonoBehaviour 
{
	Transform _transform;
	public bool startDying;
	float lastHeight;
	
	float alpha;
	
	float timeToDie;
	public float timeToDieTimeAmount;
	
	void Start()
	{
		_transform = transform;
		alpha = 1.0f;
		
		timeToDie = Time.time + 15.0f;
	}
	
	public void MoveUpLine()
	{
		// Assigned here too because a line can be moved before its own Start has run.
		_transform = transform;
		lastHeight = _transform.position.y;
		_transform.position = new Vector3(_transform.position.x, _transform.position.y + 0.04f, _transform.position.z);

		// From the spawn height of 0.2, five moves reach 0.40 and the sixth reaches 0.44, which
		// starts the fade.
		if(_transform.position.y > 0.4235426f)
		{
			StartDie();
		}
	}
	
	public void StartDie()
	{
		alpha = 1.0f;
		startDying = true;
	}
	
	void Update()
	{
		if(startDying)
		{
			alpha = Mathf.Lerp(alpha, 0.0f, 3.0f * Time.deltaTime);
			GetComponentInChildren<GUIText>().GetComponent<GUIText>().color = new Color(GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.r, 
																						GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.g, 
																						GetComponentInChildren<GUIText>().GetComponent<GUIText>().color.b, 
																						alpha);
			// Alpha loses about 3 times deltaTime of its value per frame, so falling below 0.1
			// takes roughly 0.77 seconds.
			if(alpha < 0.1){
				Destroy(gameObject);
			}
		}
		if(Time.time > timeToDie && !startDying){
			StartDie();
		}
	}
}
