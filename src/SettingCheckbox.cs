/*
 * Turns a tap or left click on this GUITexture into a setting change on its parent. Update polls
 * input every frame. On a hit, thisSetting goes to whichever of GrassDensity, GraphicsQuality,
 * FogSetting or WaterSetting the parent carries, checked in that order.
 */
using UnityEngine;

public class SettingCheckbox : MonoBehaviour {
	private int isTicked = 0;
	public string thisSetting = string.Empty;
	private Transform _transform;

	void Awake()
	{
		this._transform = this.transform;
	}
	void Update() {
		HandleInput();
	}
	private void HandleInput() {
		// Touch is tested only with exactly one finger, and only as that touch begins; with any
		// other finger count, a left mouse press is tested instead.
		if (Input.touchCount == 1) { // user is touching the screen with a single touch
			Touch touch = Input.touches[0]; // get information on the finger touch
			if (touch.phase == TouchPhase.Began) {
				if (gameObject.GetComponent<GUITexture>().HitTest(touch.position)) {
					Clicked();
				}
			}
		}
		else if(Input.GetMouseButtonDown(0)) {
			if(GetComponent<GUITexture>().HitTest(Input.mousePosition))
				Clicked();
		}
	}
	
	private void Clicked() 
	{
		// Only the first matching component receives the value, so a parent carrying several of
		// them updates just one.
		if(this._transform.parent.GetComponent<GrassDensity>() != null){
			this._transform.parent.GetComponent<GrassDensity>().ChangeSetting(thisSetting);
		}
		else if(this._transform.parent.GetComponent<GraphicsQuality>() != null) {
			this._transform.parent.GetComponent<GraphicsQuality>().ChangeSetting(thisSetting);
		}
		else if(this._transform.parent.GetComponent<FogSetting>() != null) {
			this._transform.parent.GetComponent<FogSetting>().ChangeSetting(thisSetting);
		}
		else if(this._transform.parent.GetComponent<WaterSetting>() != null) {
			this._transform.parent.GetComponent<WaterSetting>().ChangeSetting(thisSetting);
		}
	}
}
