/*
 * Keeps a two-checkbox water quality choice, Low or High, in GameMemory under "WaterSetting".
 * Start only ticks and re-saves the stored value. ChangeSetting also sets the mode of the Water
 * component on an object tagged Water, when one exists.
 */
using UnityEngine;

public class WaterSetting : MonoBehaviour {
	public string currentSetting = string.Empty;
	public GameObject[] Checkboxes;
	
	void Start() {
		DoCheckboxes(GameMemory.GetString(string.Empty, "WaterSetting"));
	}
	public void ChangeSetting(string setting) {
		currentSetting = setting;
		DoCheckboxes(currentSetting);
		if(GameObject.FindWithTag("Water") != null) {
			// Low selects Simple mode; every other value, including unrecognised ones, selects
			// Refractive.
			if(currentSetting == "Low"){
				GameObject.FindWithTag("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode = UnityStandardAssets.Water.Water.WaterMode.Simple;
			}
			else {
				GameObject.FindWithTag("Water").GetComponent<UnityStandardAssets.Water.Water>().waterMode = UnityStandardAssets.Water.Water.WaterMode.Refractive;
			}
		}
	}
	private void DoCheckboxes(string currentSetting) {
		for(int i = 0; i < Checkboxes.Length; ++i)
			Checkboxes[i].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = false;
		// Index 0 is Low and 1 is High; any other value leaves all boxes clear and saves nothing.
		if(currentSetting == "Low") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "WaterSetting", "Low");
			Checkboxes[0].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "High") {
			// Also sets the setting (for initialization)
			GameMemory.Set(string.Empty, "WaterSetting", "High");
			Checkboxes[1].transform.FindChild("Tick").GetComponent<GUITexture>().enabled = true;
		}
	}
}
