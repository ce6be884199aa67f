using UnityEngine;

/// <summary>
/// On the world's main camera: orbits "CameraTarget" (CameraFocus's smoothed point above the
/// player) by the mouse at the saved sensitivity, hides what carries an ObjectHider and stands
/// between itself and that point, and applies the quality level and draw distance settings.
/// </summary>
public class OrbitCamera : MonoBehaviour
{
	public float distance = 6f;
	public float minPitch = -20f;
	public float maxPitch = 70f;

	public float turnSpeed = 2f;
	private float yaw;
	// Starts looking a little down over the target; the mouse's Y axis changes it.
	private float pitch = 5f;
	private Transform target;

	void Start()
	{
		yaw = transform.eulerAngles.y;
		target = GameObject.Find("CameraTarget").transform;
	}

	void LateUpdate()
	{
		// The camera stays still while a menu pauses input, and keeps following its target.
		if (!GameController.instance.pausedInput)
		{
			yaw += Input.GetAxis("Mouse X") * turnSpeed;
			pitch = Mathf.Clamp(pitch - Input.GetAxis("Mouse Y") * turnSpeed, minPitch, maxPitch);
		}
		transform.rotation = Quaternion.Euler(pitch, yaw, 0);
		transform.position = target.position - transform.forward * distance;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, target.position - transform.position, out hit, distance) && hit.collider.GetComponent<ObjectHider>() != null)
		{
			hit.collider.GetComponent<ObjectHider>().SetHidden();
		}
	}

	/// <summary>
	/// "Low", "Medium" or "High" pick quality levels 0, 1 and 2; anything else gives 0.
	/// </summary>
	public void SetQuality(string _quality)
	{
		QualitySettings.SetQualityLevel(Mathf.Max(0, System.Array.IndexOf(new string[] { "Low", "Medium", "High" }, _quality)), true);
	}

	/// <summary>
	/// The saved sensitivity runs 0 to 1, turning 2 to 10 degrees per unit of mouse movement.
	/// </summary>
	public void SetSensitivity(float _sensitivity)
	{
		turnSpeed = 2f + _sensitivity * 8f;
	}

	public void SetDrawDistance(float _distance)
	{
		GetComponent<Camera>().farClipPlane = _distance;
	}
}
