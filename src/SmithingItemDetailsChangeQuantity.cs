/*
 * Turns a left click on this GUITexture into a quantity change on the smithing item details panel,
 * passing the object's name, and shows the hover texture briefly as feedback. Update handles input
 * before checking expiry, so a new click resets the timer first.
 */
using UnityEngine;

public class SmithingItemDetailsChangeQuantity : MonoBehaviour
{
	public Rect thisButtonRect;
	private GUITexture thisGUITexture;
	
	public float xSize;
	public float ySize;
	
	public float xHoverSize;
	public float yHoverSize;
	
	public Texture2D texture;
	public Texture2D hoverTexture;
	private float hoverTimeLast;
	private float hoverTimeLength = 0.75f;
	
	private float dragItemSpeed = 0.75f;
	private bool currentlyDragging;
	
	void Awake()
	{
		thisGUITexture = GetComponent<GUITexture>();
		thisButtonRect = thisGUITexture.GetScreenRect();
	}
	void Start()
	{
		thisGUITexture.texture = texture;
	}
	
	void Update()
	{
		HandleInput();
		HandleHovering();
	}
	
	void HandleInput()
	{
		if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
		{
			// Clicks are ignored while OverlapWindowString is non-empty, except on an object
			// tagged ConfirmDropButton.
			if(GameObject.Find("_Manager").GetComponent<MainMenuManager>().OverlapWindowString != string.Empty && transform.tag != "ConfirmDropButton") return;
			StartHover();
			GameObject.FindWithTag("SmithingItemDetailsPanel").GetComponent<SmithingItemDetailsPrefab>().ChangeQuantityToSmith(transform.name);
		}
	}
	
	void StartHover()
	{
		if(thisGUITexture != null)
		{
			thisGUITexture.texture = hoverTexture;
		}
		// hoverTimeLast is the moment the hover texture expires; a click at 10 s keeps it until
		// 10.75 s.
		hoverTimeLast = Time.time + hoverTimeLength;
	}
	void StopHover()
	{
		if(thisGUITexture != null)
		{
			thisGUITexture.texture = texture;
		}
	}
	void HandleHovering()
	{
		if(hoverTimeLast < Time.time)
		{
			StopHover();
		}
	}
}
