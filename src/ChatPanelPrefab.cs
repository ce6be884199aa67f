/*
 * Appends a chat line under this panel: every existing ChatTextLine child moves up one step, then
 * a text prefab is loaded, coloured by message type and placed in the bottom slot.
 */
using UnityEngine;

public class ChatPanelPrefab : MonoBehaviour 
{
	public ChatPanelPrefab()
	{
		// Start of function
	}
	
	
	//=================================
	//		Prefab adding
	//=================================
	public void AddChatMessage(string _msgType, string _msg)
	{
		// Move previous messages up by one
		Component[] childText = GetComponentsInChildren<ChatTextLine>();
		// Children are collected before the new line exists, so only older lines shift.
		foreach(ChatTextLine currChild in childText)
		{
			currChild.MoveUpLine();
		}
		
		// Instantiate a new message
		GameObject newText = (GameObject)Instantiate(Resources.Load("Prefabs/UI/Chat/ChatText", typeof(GameObject)));
		newText.GetComponent<GUIText>().text = _msg;
		newText.GetComponent<GUIText>().color = GetChatColor(_msgType);
		newText.transform.position = new Vector3(0.01f, 0.2f, -1800);
		newText.transform.parent = transform;
	}
	
	Color GetChatColor(string _msgType)
	{
		// Only "system" gets a distinct yellow; "game" and every other type are white.
		if(_msgType == "system"){
			return new Color(1f, 1f, 0.36f, 1f);
		}
		else if(_msgType == "game"){
			return new Color(1f, 1f, 1f, 1f);
		}
		else{
			return new Color(1f, 1f, 1f, 1f);
		}
	}
	
}// End of class
