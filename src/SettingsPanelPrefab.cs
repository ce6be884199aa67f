/*
 * Switches a tabbed settings panel. ActivateTab shows only the content object at the given index
 * and gives that tab's button the active image, while every other tab gets the inactive one. An
 * index out of range hides all content and marks no tab active.
 */
using UnityEngine;

public class SettingsPanelPrefab : MonoBehaviour {
	public int CurrentSelectedTab = 0;
	public GameObject[] TabObjects;
	public Texture2D ActiveTabButtonImage;
	public Texture2D InactiveTabButtonImage;
	public GameObject[] TabContents;
	public GameObject CurrentActiveTabContent;

	public void ActivateTab(int _tabNum) {
		ActivateTabContent(_tabNum);
		SetTabColors(_tabNum);
	}
	private void ActivateTabContent(int _tabNum) {
		for(int i = 0; i < TabContents.Length; ++i) {
			if(_tabNum == i)
				TabContents[i].SetActive(true);
			else
				TabContents[i].SetActive(false);
		}
	}
	private void SetTabColors(int _activeTab) {
		for(int i = 0; i < TabObjects.Length; ++i) {
			if(i == _activeTab)
				TabObjects[i].GetComponent<GUITexture>().texture = ActiveTabButtonImage;
			else
				TabObjects[i].GetComponent<GUITexture>().texture = InactiveTabButtonImage;
		}
	}
}
