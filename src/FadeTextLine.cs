using UnityEngine;

/// <summary>
/// Fades its GUIText out like ChatTextLine, but keeps the object so the text can be shown again.
/// </summary>
public class FadeTextLine : MonoBehaviour
{
	bool startDying;
	float alpha;

	public void StartDie()
	{
		alpha = 1.0f;
		startDying = true;
	}

	void Update()
	{
		if(startDying)
		{
			alpha = Mathf.Lerp(alpha, 0.0f, 3.0f * Time.deltaTime);
			// Below 0.1 the text is made fully transparent and the fade stops.
			if(alpha < 0.1f)
			{
				alpha = 0.0f;
				startDying = false;
			}
			GUIText _text = GetComponent<GUIText>();
			_text.color = new Color(_text.color.r, _text.color.g, _text.color.b, alpha);
		}
	}
}
