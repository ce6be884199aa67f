/*
 * Empty Unity component; its Start and Update hooks do nothing.
 */
using UnityEngine;

public class CraftingMainPanelScrolling : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
