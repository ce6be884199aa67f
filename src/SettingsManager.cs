/*
 * Keeps the graphics, view and audio settings and applies them to objects in the scene. On Start
 * it reads the values stored in GameMemory under an empty game id, so they are shared by all saves
 * rather than kept per save. It passes them through the same setters with _setNewValue false, so
 * loading does not write them back. Each setter updates its field, stores the value if asked, and
 * then pushes it to the main camera, the terrains, the world manager or the water object. The
 * field defaults are replaced by the stored values once Start runs.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{
	public string GraphicsQuality = "Low";
	public float DrawDistance = 500;
	public float AimSensitivity = 1.0f;
	public string GrassDensity = "Low";
	public float AmbienceVolume = 0.75f;
	public float SecondaryAmbienceVolume = 0.75f;
	public float SFXVolume = 0.75f;
	public string FogSetting = "Off";
	public string WaterSetting = "Low";
	
	void Start()
	{
		ApplySettings();
	}
	
	void ApplySettings()
	{
		SetMouseSensitivity(GameMemory.GetFloat("", "AimSensitivity"), false);
		SetDrawDistance(GameMemory.GetFloat("", "DrawDistance"), false);
		SetGraphicsQuality(GameMemory.GetString("", "GraphicsSetting"), false);
		SetGrassDensity(GameMemory.GetString("", "GrassDensity"), false);
		SetAmbienceVolume(GameMemory.GetFloat("", "AmbienceVolume"), false);
		SetSFXVolume(GameMemory.GetFloat("", "SFXVolume"), false);
		SetFogSetting(GameMemory.GetString("", "FogSetting"), false);
		SetWaterSetting(GameMemory.GetString("", "WaterSetting"), false);
	}
	
	public void SetGraphicsQuality(string _quality, bool _setNewValue = true)
	{
		GraphicsQuality = _quality;
		if (_setNewValue) GameMemory.Set("", "GraphicsSetting", GraphicsQuality);
		
		// The OrbitCamera check guards scenes without one. Inside the check, the three image
		// effects are expected to be on the main camera.
		if (Camera.main.GetComponent<OrbitCamera>() != null)
		{
			Camera.main.GetComponent<OrbitCamera>().SetQuality(_quality);
			// On Android the effects stay off even at "High".
			if (GraphicsQuality == "High" && Application.platform != RuntimePlatform.Android)
			{
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled = true;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
			}
			else
			{
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled = false;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
			}
		}
	}
	
	public void SetMouseSensitivity(float _sensitivity, bool _setNewValue = true)
	{
		AimSensitivity = _sensitivity;
		if (_setNewValue) GameMemory.Set("", "AimSensitivity", AimSensitivity);
		
		if (Camera.main.GetComponent<OrbitCamera>() != null)
		{
			Camera.main.GetComponent<OrbitCamera>().SetSensitivity(AimSensitivity);
		}
	}
	
	public void SetDrawDistance(float _distance, bool _setNewValue = true)
	{
		DrawDistance = _distance;
		if (_setNewValue) GameMemory.Set("", "DrawDistance", DrawDistance);
		
		if (Camera.main.GetComponent<OrbitCamera>() != null)
		{
			// The stored value is scaled before it reaches the camera. For example, 0.5 becomes
			// 0.5*2000+50 = 1050, and 0 still gives 50.
			Camera.main.GetComponent<OrbitCamera>().SetDrawDistance((DrawDistance * 2000) + 50);
		}
	}
	
	public void SetGrassDensity(string _density, bool _setNewValue = true)
	{
		// Any string that is not "Low", "Medium" or "High" leaves density at 0, which hides the
		// detail objects, yet that string is still stored.
		float setDensity = 0f;
		if (_density == "Low")
		{
			setDensity = 0.1f;
		}
		else if (_density == "Medium")
		{
			setDensity = 0.5f;
		}
		else if (_density == "High")
		{
			setDensity = 0.99f;
		}
		GrassDensity = _density;
		if (_setNewValue) GameMemory.Set("", "GrassDensity", GrassDensity);
		
		// Applies the density to every active terrain, not only the one the player is on.
		foreach (Terrain terrain in Terrain.activeTerrains)
        {
            terrain.detailObjectDensity = setDensity;
        }
	}
	
	public void SetAmbienceVolume(float _vol, bool _setNewValue = true)
	{
		AmbienceVolume = _vol;
		if (_setNewValue) GameMemory.Set("", "AmbienceVolume", AmbienceVolume);
		
		if (GameObject.Find("_WorldManager") != null)
		{
			// The volume is not passed to ResetSounds. Here it is held only in the field and in
			// GameMemory.
			GameObject.Find("_WorldManager").GetComponent<WorldManager>().ResetSounds();
		}
	}
	
	public void SetSecondaryAmbienceVolume(float _vol, bool _setNewValue = true)
	{
		SecondaryAmbienceVolume = _vol;
		if (_setNewValue) GameMemory.Set("", "SecondaryAmbienceVolume", SecondaryAmbienceVolume);
		
		if (GameObject.Find("_WorldManager") != null)
		{
			GameObject.Find("_WorldManager").GetComponent<WorldManager>().ResetSounds();
		}
	}
	
	public void SetSFXVolume(float _vol, bool _setNewValue = true)
	{
		SFXVolume = _vol;
		if (_setNewValue) GameMemory.Set("", "SFXVolume", SFXVolume);
		
		if (GameObject.Find("_WorldManager") != null)
		{
			GameObject.Find("_WorldManager").GetComponent<WorldManager>().ResetSounds();
		}
	}
	
	public void SetFogSetting(string _setting, bool _setNewValue = true)
	{
		FogSetting = _setting;
		if (_setNewValue) GameMemory.Set("", "FogSetting", FogSetting);
		
		// Fog is only changed when the camera has a thirdPersonCamera, which is a different
		// component from the OrbitCamera the other setters check. Any value other than "On" turns
		// fog off.
		if (Camera.main.GetComponent<thirdPersonCamera>() != null)
		{
			if (FogSetting == "On")
			{
				RenderSettings.fog = true;
			}
			else
			{
				RenderSettings.fog = false;
			}
		}
	}
	
	public void SetWaterSetting(string _setting, bool _setNewValue = true)
	{
		WaterSetting = _setting;
		if (_setNewValue) GameMemory.Set("", "WaterSetting", WaterSetting);
		if (GameObject.FindWithTag("Water") != null)
		{
			// Only the first object tagged "Water" is changed. Every value other than "Low"
			// selects Refractive.
			if(WaterSetting == "Low")
			{
				GameObject.FindWithTag("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode = UnityStandardAssets.Water.Water.WaterMode.Simple;
			}
			else
			{
				GameObject.FindWithTag("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode = UnityStandardAssets.Water.Water.WaterMode.Refractive;
			}
		}
	}
}
