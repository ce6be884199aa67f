/*
 * Each frame this eases its own object toward a fixed offset from CameraFocusPos, passing velocity
 * between frames for SmoothDamp.
 */
using UnityEngine;

public class CameraFocus : MonoBehaviour
{
	public Transform CameraFocusPos;
	
	public float smoothTime = 0.3f;
	
	Vector3 offset = new Vector3(-0.1394043f, 2.82935f, -0.7061768f);

	private Transform myTransform;
	
	/// <summary>
	/// SmoothDamp updates this by ref, so it must persist between frames for the motion to stay
	/// smooth.
	/// </summary>
	Vector3 velocity = Vector3.zero;

	void Start()
	{
		myTransform = transform;
	}

	void Update()
	{
		Vector3 PlayerPosition = CameraFocusPos.position + offset;

		myTransform.position = Vector3.SmoothDamp(myTransform.position, PlayerPosition, ref velocity, 0.1f);
	}
}
