/*
 * Activates the bike model chosen by the one-based "Bike" preference at start.
 */
using UnityEngine;

[System.Serializable]
public class ChangeRenderBike : MonoBehaviour
{
	public GameObject[] bikes;
	
	// Use this for initialization
	public virtual void Start()
	{
		bikes[PlayerPrefs.GetInt("Bike")-1].SetActive(true);	
	}

}
