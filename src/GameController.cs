using UnityEngine;

/// <summary>
/// Holds whether gameplay input is paused (while a window or panel is open, or at death).
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController instance;
	public bool pausedInput = false;

	void Awake()
	{
		instance = this;
	}

	public void TogglePausedInput(bool _paused)
	{
		pausedInput = _paused;
	}
}
