/*
 * Shows a four-step grass density choice (None, Low, Medium, High) as checkboxes and does not
 * write GameMemory itself. Start re-applies the stored "GrassDensity" value through ChangeSetting.
 * ChangeSetting ticks the matching box and passes the value to the SettingsManager on
 * "_SettingsManager" when that object exists in the scene.
 */
using UnityEngine;

public class GrassDensity : MonoBehaviour {
	public string currentSetting = string.Empty;
	public GameObject[] Checkboxes;

	void Start() {
		// Because Start goes through ChangeSetting, the stored density also reaches
		// SettingsManager when the scene loads.
		ChangeSetting(GameMemory.GetString(string.Empty, "GrassDensity"));
	}
	public void ChangeSetting(string setting) {
		currentSetting = setting;
		for(int i = 0; i < Checkboxes.Length; ++i)
			Checkboxes[i].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = false;
		if(currentSetting == "None") {
			Checkboxes[0].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "Low") {
			Checkboxes[1].transform.FindChild("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "Medium") {
			Checkboxes[2].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
		else if(currentSetting == "High") {
			Checkboxes[3].transform.FindChild ("Tick").GetComponent<GUITexture>().enabled = true;
		}
		
		// Only do it if not in main menu
		if(GameObject.Find("_SettingsManager") != null)
			GameObject.Find("_SettingsManager").GetComponent<SettingsManager>().SetGrassDensity(currentSetting, true);
	}
}
