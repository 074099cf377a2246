/*
 * Highlights one bike part by resetting every part of the first set to layer 0 and then putting
 * the chosen part on layer 8. It also tells PartNavigation which index is selected.
 */
using UnityEngine;
[System.Serializable]
public class partsBike{
	public GameObject[] parts;
}
public class FocusPart : MonoBehaviour {
	public partsBike[] bike;

	// Use this for initialization
	public virtual void Start () {
	
	}
	public  virtual void ChoosePart (int num) {
		for(var i = 0; i < bike[0].parts.Length; i++)bike[0].parts[i].layer= 0;
		bike[0].parts[num].layer= 8;
		FindObjectOfType<PartNavigation>().NumberOfPart = num;
	}
}
