/*
 * Turns a left click on this object's GUITexture into a tab load on the object tagged
 * CraftingPanel, using the tab number taken from this object's name.
 */
using UnityEngine;

public class CraftingMainPanelTabEffect : MonoBehaviour {

	public Rect thisButtonRect;
	private GUITexture thisGUITexture;

	void Awake (){
		//get Gui texture
		thisGUITexture = GetComponent<GUITexture>();
		//get button rect
		thisButtonRect = thisGUITexture.GetScreenRect ();
	}

	void Start () {
	}
	
	void Update () {
		HandleInput ();
	}

	private void HandleInput(){
		if (Input.GetMouseButtonDown (0) && GetComponent<GUITexture>().HitTest(Input.mousePosition)) {
			// The name must be "CraftTab N", split on spaces; for example, "CraftTab 2" loads tab
			// 2.
			string[] words = transform.name.Split (" "[0]);
			if (words [0] == "CraftTab") {
				GameObject.FindWithTag("CraftingPanel").GetComponent<CraftingMainPanelPrefab >().LoadTab(int.Parse(words[1]));
			}	
		}	
	}

}
