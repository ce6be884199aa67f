using UnityEngine;

/// <summary>
/// The flag on "MainLanguageFlag": shows the current language's flag, Resources
/// Images/Flags/&lt;language&gt;, English while none is chosen.
/// </summary>
public class LanguageSelector : MonoBehaviour
{
	void Start()
	{
		RefreshLanguages();
	}

	public void RefreshLanguages()
	{
		string _language = PlayerPrefs.GetString("CurrentLanguage");
		if (_language == string.Empty)
			_language = "English";
		GetComponent<GUITexture>().texture = (Texture2D)Resources.Load("Images/Flags/" + _language, typeof(Texture2D));
	}
}
