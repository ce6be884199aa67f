using UnityEngine;

/// <summary>
/// On "_WorldManager": the world's ambience and effect sounds, set to the volumes saved by
/// SettingsManager.
/// </summary>
public class WorldManager : MonoBehaviour
{
	public AudioSource AmbienceSound;
	public AudioSource SecondaryAmbienceSound;
	public AudioSource[] EffectSounds;

	public void ResetSounds()
	{
		AmbienceSound.volume = GameMemory.GetFloat(string.Empty, "AmbienceVolume");
		SecondaryAmbienceSound.volume = GameMemory.GetFloat(string.Empty, "SecondaryAmbienceVolume");
		foreach (AudioSource _effect in EffectSounds)
		{
			_effect.volume = GameMemory.GetFloat(string.Empty, "SFXVolume");
		}
	}
}
