/*
 * Plays one random clip from tracks on source when called, but only while background music is
 * enabled in prefs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class AudioDead : MonoBehaviour {
    public AudioSource source;
    public AudioClip[] tracks;
    
    public virtual void PlayDeadSound() {
        if (PlayerPrefs.GetInt("BGMusic") == 1)
            source.PlayOneShot(tracks[UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length(tracks))], 1);
    }
}
