/*
 * Polls each frame for the "NoMoney" flag, shows the object once and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICheckNoMoney : MonoBehaviour
{
	public GameObject obj;

public void Update () 
{
	if(PlayerPrefs.HasKey("NoMoney"))
	{
		obj.SetActive(true);
		PlayerPrefs.DeleteKey("NoMoney");
	}
}
}
