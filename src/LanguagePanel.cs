/*
 * Shows flags for every language except the current one. Start copies the thirteen names into the
 * shared languages list and removes the saved CurrentLanguage, so flag slot i maps to
 * languages[i]. ChoseLanguage saves the name in the chosen slot, redraws the flags, and asks the
 * Languages, LanguageSelector and MainMenuManager objects to refresh and close the window.
 */
using UnityEngine;
using System.Collections;

public class LanguagePanel : MonoBehaviour {

	public Texture2D EnglishFlag;
	public Texture2D FrenchFlag;
	public Texture2D GermanFlag;
	public Texture2D ItalianFlag;
	public Texture2D JapaneseFlag;
	public Texture2D PolishFlag;
	public Texture2D PortugueseFlag;
	public Texture2D RussianFlag;
	public Texture2D SpanishFlag;
	public Texture2D DutchFlag;
	public Texture2D TurkishFlag;
	public Texture2D KoreanFlag;
    public Texture2D RomanianFlag;
    public GameObject[] flags;

    private static ArrayList allLanguages = new ArrayList() { "English", "French", "German", "Italian", "Japanese", "Polish",
					"Portuguese", "Russian", "Spanish", "Dutch", "Turkish","Korean", "Romanian" };

    /// <summary>
    /// Static, so every panel instance shares one list, which each Start rebuilds.
    /// </summary>
    private static ArrayList languages = new ArrayList();

	void Start () {
		string currLang = PlayerPrefs.GetString("CurrentLanguage");
		
		languages.Clear();
		
		foreach (var language in allLanguages)
		{
			languages.Add(language);
		}
		
		// Removing the current language shifts later names down one slot. If the saved name is not
		// in the list, all thirteen stay, and flags then needs thirteen entries.
		languages.Remove (currLang);
		
		foreach (var language in languages)
		{
			UpdateDisplay();
		}
	}
	
	void UpdateDisplay() {
		for(int i=0; i< languages.Count; i++) {
			flags[i].GetComponent<GUITexture>().texture = GetTextureFromName(string.Concat(languages[i]));
		}
	}

	private Texture2D GetTextureFromName(string currLang) {
		if(currLang == "English")
			return EnglishFlag;
		if(currLang == "French")
			return FrenchFlag;
		if(currLang == "German")
			return GermanFlag;
		if(currLang == "Italian")
			return ItalianFlag;
		if(currLang == "Japanese")
			return JapaneseFlag;
		if(currLang == "Polish")
			return PolishFlag;
		if(currLang == "Portuguese")
			return PortugueseFlag;
		if(currLang == "Russian")
			return RussianFlag;
		if(currLang == "Spanish")
			return SpanishFlag;
		if(currLang == "Dutch")
			return DutchFlag;
		if(currLang == "Turkish")
			return TurkishFlag;
		if(currLang == "Korean")
			return KoreanFlag;
        if (currLang == "Romanian")
            return RomanianFlag;
		// Unrecognised names give a null texture.
		return null;
	}

	public void ChoseLanguage(int _flagNum) {
        // Passing -1 skips saving and only refreshes the display and the dependent objects.
        if(_flagNum != -1)
            PlayerPrefs.SetString("CurrentLanguage", string.Concat(languages[_flagNum]));
		UpdateDisplay();
		Languages.instance.UpdateLanguage();
		GameObject.Find("MainLanguageFlag").GetComponent<LanguageSelector>().RefreshLanguages();
		GameObject.Find("_Manager").GetComponent<MainMenuManager>().ToggleWindowPanel(string.Empty,string.Empty,"Back",string.Empty);
	}
}
