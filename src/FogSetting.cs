/*
 * Keeps a two-checkbox fog toggle in step with a string setting stored in GameMemory under
 * "FogSetting". Start only ticks the box for the stored value and re-saves it, without touching
 * RenderSettings. ChangeSetting does the same and also switches RenderSettings.fog, where any
 * value other than "On" turns fog off.
 */
using UnityEngine;

public class FogSetting : MonoBehaviour {
	public string currentSetting = string.Empty;
	public GameObject[] Checkboxes;
	
	void Start() {
		DoCheckboxes(GameMemory.GetString(string.Empty, "FogSetting"));
	}
	public void ChangeSetting(string setting) {
		currentSetting = setting;
		DoCheckboxes(currentSetting);

		if (currentSetting == "On") {
			RenderSettings.fog = true;
		}
		else {
			RenderSettings.fog = false;
		}
	}
	private void DoCheckboxes(string currentSetting) {
		for(int i = 0; i < Checkboxes.Length; ++i)
			Checkboxes[i].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = false;
		// Index 0 is Off and 1 is On; any other value leaves every box clear and saves nothing.
		if(currentSetting == "Off") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "FogSetting", "Off");
			Checkboxes[0].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "On") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "FogSetting", "On");
			Checkboxes[1].transform.FindChild("Tick").GetComponent<GUITexture>().enabled = true;
		}
	}
}
