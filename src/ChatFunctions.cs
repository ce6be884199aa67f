/*
 * Static entry point that forwards a chat message to the ChatPanelPrefab on the object named
 * ChatPanel; if no such object exists, the message is dropped.
 */
using UnityEngine;

public class ChatFunctions : MonoBehaviour 
{
	public ChatFunctions()
	{
		// Start of function
	}
	
	
	//=================================
	//		Chat functions
	//=================================
	public static void AddChatMessage(string _msgType, string _msg)
	{
		if(GameObject.Find("ChatPanel") != null)
		{
			GameObject.Find("ChatPanel").GetComponent<ChatPanelPrefab>().AddChatMessage(_msgType, _msg);
		}
	}
	
}// End of class
