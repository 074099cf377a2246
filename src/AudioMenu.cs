/*
 * Plays the click clip once at full volume, and only when the Music preference is 1.
 */
using UnityEngine;

public class AudioMenu : MonoBehaviour {

	public AudioSource source;
	public AudioClip track;
	

	public virtual void PlayClickSound () {
		if (PlayerPrefs.GetInt("Music") == 1)
		source.PlayOneShot(track, 1);
	}
}
