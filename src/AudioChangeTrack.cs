/*
 * Keeps a music player alive across scene loads and plays random clips from track one after
 * another, avoiding a repeat whenever there is more than one clip. It removes itself on the menu
 * scene, when music is off in prefs, and when play returns to the splash scene after music has
 * started.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class AudioChangeTrack : MonoBehaviour {
    public AudioClip[] track;
    private AudioSource music;
    private bool enableMusic;
    
    public virtual void Awake() {
        if (PlayerPrefs.GetString("LevelForLoad") == "Level_00")
            Destroy(gameObject);
        DontDestroyOnLoad(gameObject);
    }

    public virtual void Start() {
        if (PlayerPrefs.GetInt("Music") == 0)
            Destroy(gameObject);
        music = (AudioSource)gameObject.GetComponent(typeof(AudioSource));
        DontDestroyOnLoad(gameObject);
    }

    public virtual void Update() {
        if (!music.isPlaying && enableMusic)
            music.PlayOneShot(track[GenerateNumTrack()], 1);
        // enableMusic is set only once a scene other than the splash or menu has loaded, so the
        // object survives the first splash but is destroyed on any later return to it.
        if (Application.loadedLevelName == "Splash" && enableMusic || Application.loadedLevelName == "Level_00")
            Destroy(gameObject);
        else if (Application.loadedLevelName != "Splash" && Application.loadedLevelName != "Level_00")
            enableMusic = true;
    }

    /// <summary>
    /// The last index is stored under "NumTrack" in prefs, so the no-repeat rule also holds from
    /// one session to the next.
    /// </summary>
    public virtual int GenerateNumTrack() {
        if (!PlayerPrefs.HasKey("NumTrack"))
            PlayerPrefs.SetInt("NumTrack", 0);
        int num = UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length(track));
        // Avoids repeating the last track, unless there is only one clip.
        while (num == PlayerPrefs.GetInt("NumTrack") && UnityScript.Lang.Extensions.get_length(track) > 1)
            num = UnityEngine.Random.Range(0, UnityScript.Lang.Extensions.get_length(track));
        Debug.Log("Sound: " + num);
        PlayerPrefs.SetInt("NumTrack", num);
        return num;
    }
}
