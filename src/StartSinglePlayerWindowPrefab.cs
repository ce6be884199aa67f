using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The single player window (tagged SinglePlayerPanel). Its children named "SaveSlot N" are the
/// save slots: slot N holds the game id kept under PlayerPrefs "SaveSlot N", empty while free.
/// Clicking a slot selects it; "StartButton" plays the selected slot, and on a free slot first
/// asks the gender in the "GenderSelectPanel" overlap window ("GenderButton male" / "GenderButton
/// female"); "DeleteButton" shows the child "SureDeleteQuestion", whose SureDeleteButtons answer.
/// </summary>
public class StartSinglePlayerWindowPrefab : MonoBehaviour
{
	public int selectedCell = -1;
	public Color selectedColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Color unselectedColor = new Color(0.5f, 0.5f, 0.5f, 0.25f);

	private GameObject sureDeleteQuestion;

	void Start()
	{
		sureDeleteQuestion = transform.FindChild("SureDeleteQuestion").gameObject;
		sureDeleteQuestion.SetActive(false);
		RefreshCells();
	}

	void Update()
	{
		// While the delete question is open only its SureDeleteButtons answer.
		if (!Input.GetMouseButtonDown(0) || sureDeleteQuestion.activeSelf)
			return;
		MainMenuManager _manager = GameObject.Find("_Manager").GetComponent<MainMenuManager>();
		GameObject _buttons = gameObject;
		if (_manager.OverlapWindowString == "GenderSelectPanel")
			_buttons = _manager.OverlapWindowObject;
		foreach (GUITexture _button in _buttons.GetComponentsInChildren<GUITexture>())
		{
			if (_button.HitTest(Input.mousePosition) && Clicked(_button.name.Split(' '), _manager))
				return;
		}
	}

	private bool Clicked(string[] _words, MainMenuManager _manager)
	{
		if (_words[0] == "SaveSlot")
		{
			selectedCell = int.Parse(_words[1]);
			RefreshCells();
		}
		else if (_words[0] == "StartButton" && GetGameID(selectedCell) != string.Empty)
			StartGame(GetGameID(selectedCell));
		else if (_words[0] == "StartButton" && selectedCell != -1)
			_manager.ToggleWindowPanel(string.Empty, string.Empty, string.Empty, "GenderSelectPanel");
		else if (_words[0] == "GenderButton")
			NewGame(_words[1]);
		else if (_words[0] == "DeleteButton" && GetGameID(selectedCell) != string.Empty)
			sureDeleteQuestion.SetActive(true);
		else
			return false;
		return true;
	}

	private string GetGameID(int _cell)
	{
		return PlayerPrefs.GetString("SaveSlot " + _cell);
	}

	/// <summary>
	/// Marks the selected slot and labels every slot as a saved game or a free one.
	/// </summary>
	private void RefreshCells()
	{
		foreach (GUITexture _cell in GetComponentsInChildren<GUITexture>())
		{
			string[] _words = _cell.name.Split(' ');
			if (_words[0] != "SaveSlot")
				continue;
			_cell.color = int.Parse(_words[1]) == selectedCell ? selectedColor : unselectedColor;
			_cell.GetComponentInChildren<GUIText>().text = Languages.instance.Translate(GetGameID(int.Parse(_words[1])) != string.Empty ? "Continue" : "New game");
		}
	}

	/// <summary>
	/// Plays a save in the level it was last saved in, the main world for a new one.
	/// </summary>
	private void StartGame(string _gameID)
	{
		PlayerPrefs.SetString("CurrentGameID", _gameID);
		string _level = GameMemory.GetString(_gameID, "CurrentLoadingLevel");
		Application.LoadLevel(_level != string.Empty ? _level : "MainWorld");
	}

	/// <summary>
	/// Every new game gets an id never used before, so nothing left of a deleted save reaches it.
	/// </summary>
	private void NewGame(string _gender)
	{
		string _gameID = (PlayerPrefs.GetInt("LastGameID") + 1).ToString();
		PlayerPrefs.SetInt("LastGameID", int.Parse(_gameID));
		PlayerPrefs.SetString("SaveSlot " + selectedCell, _gameID);
		PlayerPrefs.SetString("CurrentGender " + _gameID, _gender);
		StartGame(_gameID);
	}

	public void ConfirmDeleteSelectedCell(bool _delete)
	{
		if (_delete && GetGameID(selectedCell) != string.Empty)
		{
			string _gameID = GetGameID(selectedCell);
			// Every key of a save ends with " " + its id: drop those held in memory, and their
			// stored copies, before the next sync writes them back.
			DeleteKeys(GameMemory.stringVariables, " " + _gameID);
			DeleteKeys(GameMemory.intVariables, " " + _gameID);
			DeleteKeys(GameMemory.floatVariables, " " + _gameID);
			PlayerPrefs.DeleteKey("CurrentGender " + _gameID);
			PlayerPrefs.DeleteKey("SaveSlot " + selectedCell);
			RefreshCells();
		}
		sureDeleteQuestion.SetActive(false);
	}

	private static void DeleteKeys<T>(Dictionary<string, T> _variables, string _suffix)
	{
		foreach (string _key in new List<string>(_variables.Keys))
		{
			if (_key.EndsWith(_suffix))
			{
				_variables.Remove(_key);
				PlayerPrefs.DeleteKey(_key);
			}
		}
	}
}
