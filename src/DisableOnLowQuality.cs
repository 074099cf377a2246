using UnityEngine;

public class DisableOnLowQuality : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	// A Quallity setting of 0, including when none is saved, removes this object at start.
	if(PlayerPrefs.GetInt("Quallity")==0)Destroy(gameObject);
		
	}
	
}
