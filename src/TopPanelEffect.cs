using UnityEngine;

/// <summary>
/// A HUD bar that can be hidden without being deactivated, since it is looked up by name.
/// </summary>
public class TopPanelEffect : MonoBehaviour
{
	public void ToggleVisible(bool _visible)
	{
		foreach (GUITexture _texture in GetComponentsInChildren<GUITexture>())
		{
			_texture.enabled = _visible;
		}
		foreach (GUIText _text in GetComponentsInChildren<GUIText>())
		{
			_text.enabled = _visible;
		}
	}
}
