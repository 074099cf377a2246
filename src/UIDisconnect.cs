/*
 * Removes this object at start when the server is connected, so it stays only when there is no
 * connection at that moment.
 */
using UnityEngine;

[System.Serializable]
public class UIDisconnect : MonoBehaviour
{

public void Start()
{
	if(Server.isConnect)
		Destroy(gameObject);
}
}
