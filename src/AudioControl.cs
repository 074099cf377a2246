/*
 * Sets up per-level background and bike sound when a scene starts, and handles the global sound
 * toggle and the pausing of bike sound. The clip arrays are indexed from build index 2, so scenes
 * 0, 1 and 4 get no level audio.
 */
using System;
using UnityEngine;

[Serializable()]
public class AudioControl : MonoBehaviour {
    public AudioSource backgroundSource;
    public AudioSource bikeSource;
    public AudioClip[] bgClips;
    public AudioClip[] bikeClips;
    public GameObject MusicPrefab;
    
    public virtual void Start() {
        // With background music off, or on a scene below index 2 or at index 4, both level sources
        // are destroyed instead of played.
        if (PlayerPrefs.GetInt("BGMusic") == 0 || Application.loadedLevel < 2 || Application.loadedLevel == 4) {
            if (backgroundSource != null) {
                Destroy(backgroundSource.gameObject);
                Destroy(bikeSource.gameObject);
            }
        } else if (PlayerPrefs.GetInt("BGMusic") == 0 && Application.loadedLevel > 1) AudioListener.volume = 0; 
        else {
            // Build index 2 maps to clip 0 and index 3 to clip 1, so each array needs one entry
            // per level scene.
            backgroundSource.clip = bgClips[Application.loadedLevel - 2];
            bikeSource.clip = bikeClips[Application.loadedLevel - 2];
            backgroundSource.PlayOneShot(backgroundSource.clip, 1);
            AudioListener.volume = 1;
        }
    }

    /// <summary>
    /// Turning sound on writes both music prefs and spawns a new music object; turning it off
    /// removes the object tagged "Music".
    /// </summary>
    public virtual void CheckAllSound(bool b) {
        if (b) {
            PlayerPrefs.SetInt("BGMusic", 1);
            PlayerPrefs.SetInt("Music", 1);
            Instantiate(MusicPrefab);
        } 
        else {
            PlayerPrefs.SetInt("BGMusic", 0);
            PlayerPrefs.SetInt("Music", 0);
            GameObject music = GameObject.FindWithTag("Music");
            Destroy(music);
        }
    }

    /// <summary>
    /// Works as a toggle: a playing bike source is paused and a paused one resumed.
    /// </summary>
    public virtual void PauseBikeSound() {
        if (PlayerPrefs.GetInt("BGMusic") == 1 && bikeSource != null) {
            if (bikeSource.isPlaying)
                bikeSource.Pause();
            else
                bikeSource.UnPause();
        }
    }
}
