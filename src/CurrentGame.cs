/*
 * Exposes itself statically and loads the saved game id from PlayerPrefs in Awake.
 */
using UnityEngine;

public class CurrentGame : MonoBehaviour {
	
	public static CurrentGame instance;
	public string CURRENT_GAME_ID;
	
	void Awake() {
		instance = this;
		CURRENT_GAME_ID = PlayerPrefs.GetString("CurrentGameID");
	}
	
	// Use this for initialization
	void Start () {
	
	}
}
