using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Translates the game's texts into the language saved under "CurrentLanguage". The table is the
/// text file Resources/Languages/Translations: tab-separated, a header row naming the languages
/// in LanguagePanel's order after a first "Text" column, then a row per English text.
/// </summary>
public class Languages : MonoBehaviour
{
	public static Languages instance;

	private Dictionary<string, string> translations = new Dictionary<string, string>();

	void Awake()
	{
		instance = this;
		UpdateLanguage();
	}

	public void UpdateLanguage()
	{
		translations.Clear();
		string[] rows = ((TextAsset)Resources.Load("Languages/Translations", typeof(TextAsset))).text.Split('\n');
		// An unset or unknown language finds no column, and every text stays as it is.
		int column = System.Array.IndexOf(rows[0].TrimEnd('\r').Split('\t'), PlayerPrefs.GetString("CurrentLanguage"));
		if (column < 1)
			return;
		for (int i = 1; i < rows.Length; i++)
		{
			string[] cells = rows[i].TrimEnd('\r').Split('\t');
			if (cells.Length > column && cells[column] != string.Empty)
				translations[cells[0]] = cells[column];
		}
	}

	public string Translate(string _text)
	{
		string _translated;
		if (translations.TryGetValue(_text, out _translated))
			return _translated;
		return _text;
	}
}
