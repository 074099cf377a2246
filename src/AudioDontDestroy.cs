/*
 * Keeps this object across scene loads only while the Music preference is 1.
 */
using UnityEngine;

public class AudioDontDestroy : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	if (PlayerPrefs.GetInt("Music")==1)
		{
		DontDestroyOnLoad(gameObject);
		Debug.Log("not destroy");
		}
	}
}
