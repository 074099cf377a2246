/*
 * Holds a room's player slots. Slot 0 is the local player, and add fills slots 1 to 5 in order
 * with a login and device id, activating each row. open resets the list to the local player alone.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class player
{
public Text login;
public string deviceID;
public GameObject go;
}

[System.Serializable]
public class UICreateRoomGOB : MonoBehaviour
{
//Inspector
public player[] players;
//End

public int lastNum;

public void Start()
{
	players[0].login.text = Player.login;
	lastNum = 0;
}

public void open()
{
	players[0].login.text = Player.login;
	gameObject.active = true;
	clearPlayerList();
}

private void clearPlayerList()
{
	lastNum = 0;
	for(int i = 1; i < players.Length; i++)
	{
		players[i].login.text = "";
		players[i].deviceID = "";
		players[i].go.active = false;
	}
}

public void add(string login, string deviceID)
{
	// Caps the list at five joined players, so players needs at least six entries. Further calls
	// are ignored.
	if(lastNum < 5)
	{
		players[lastNum + 1].login.text = login;
		players[lastNum + 1].deviceID = deviceID;
		players[lastNum + 1].go.active = true;
		lastNum++;
	}
}

/// <summary>
/// Checks every slot, including the local player's, so the player's own login is also reported.
/// Cleared slots hold "", so an empty login matches them.
/// </summary>
public bool checkLogin(string login)
{
	for(int i = 0; i < players.Length; i++)
		if(players[i].login.text == login)
			return true;
	
	return false;
}
public void Update(){}
}
