using UnityEngine;

/// <summary>
/// On the world's main camera: orbits the player (tag Player) by the mouse at the saved
/// sensitivity, and applies the quality level and draw distance settings.
/// </summary>
public class OrbitCamera : MonoBehaviour
{
	public float distance = 6f;
	public float height = 1.5f;
	public float minPitch = -20f;
	public float maxPitch = 70f;

	public float turnSpeed = 2f;
	private float yaw;
	private float pitch;
	private Transform target;

	void Start()
	{
		yaw = transform.eulerAngles.y;
		pitch = transform.eulerAngles.x;
		target = GameObject.FindWithTag("Player").transform;
	}

	void LateUpdate()
	{
		// The camera stays still while a menu pauses input, and keeps following the player.
		if (!GameController.instance.pausedInput)
		{
			yaw += Input.GetAxis("Mouse X") * turnSpeed;
			pitch = Mathf.Clamp(pitch - Input.GetAxis("Mouse Y") * turnSpeed, minPitch, maxPitch);
		}
		transform.rotation = Quaternion.Euler(pitch, yaw, 0);
		transform.position = target.position + Vector3.up * height - transform.forward * distance;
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
