/*
 * Mirrors the Music preference onto an audio source's volume, and switchSound writes both
 * together.
 */
using UnityEngine;

public class CheckSound : MonoBehaviour {

	// Use this for initialization
	public AudioSource sound;
	public virtual void Start () {
		sound.volume = float.Parse(PlayerPrefs.GetInt("Music").ToString());
	}
	public virtual void  switchSound(int val){
		// Any value other than 1 mutes.
		if(val==1){
			sound.volume=1;
			PlayerPrefs.SetInt("Music",1);
		}else{
			sound.volume=0;
			PlayerPrefs.SetInt("Music",0);
		}
	}
}
