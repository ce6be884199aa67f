/*
 * Tracks a Low, Medium or High graphics choice, shown as three checkboxes and kept in GameMemory
 * under "GraphicsSetting". Start ticks the box for the stored value. ChangeSetting ticks and saves
 * the value, and when the main camera carries an OrbitCamera it passes the value to
 * OrbitCamera.SetQuality and switches three image effects on or off together.
 */
using UnityEngine;

public class GraphicsQuality : MonoBehaviour {
	public string currentSetting = string.Empty;
	public GameObject[] Checkboxes;
	
	void Start() {
		DoCheckboxes(GameMemory.GetString(string.Empty, "GraphicsSetting"));
        Debug.Log("GraphicsSetting>>>>>>: " + GameMemory.GetString(string.Empty, "GraphicsSetting"));
	}
	public void ChangeSetting(string setting) {
		currentSetting = setting;
		DoCheckboxes(currentSetting);
        
		// In scenes whose main camera has no OrbitCamera, all camera work is skipped, so the
		// choice is only ticked and saved.
		if(Camera.main.GetComponent<OrbitCamera>() != null)
		{
			Camera.main.GetComponent<OrbitCamera>().SetQuality(currentSetting);
			// Enable effects and image filters for high quality, except on Android
			if (currentSetting == "High" && Application.platform != RuntimePlatform.Android) {
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = true;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled = true;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = true;
			}
			else {
				// Any value other than High, and High on Android, turns all three effects off.
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.SunShafts>().enabled = false;
				Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
			}
		}
        Debug.Log("CHANGE SETTING: " + currentSetting);

	}
	private void DoCheckboxes(string currentSetting) {
		for(int i = 0; i < Checkboxes.Length; ++i)
			Checkboxes[i].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = false;
		// Indexes 0, 1 and 2 stand for Low, Medium and High, so Checkboxes needs at least three
		// entries for High. Any other value ticks nothing and saves nothing.
		if(currentSetting == "Low") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "GraphicsSetting", "Low");
			Checkboxes[0].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "Medium") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "GraphicsSetting", "Medium");
			Checkboxes[1].transform.FindChild("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "High") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "GraphicsSetting", "High");
			Checkboxes[2].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
	}
}
