using UnityEngine;

/// <summary>
/// Plays one-off sound effects through the AudioSource on its object, scaled by the saved
/// SFXVolume setting.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void PlaySound(AudioClip _clip, float _volume)
	{
		GetComponent<AudioSource>().PlayOneShot(_clip, _volume * GameMemory.GetFloat(string.Empty, "SFXVolume"));
	}
}
