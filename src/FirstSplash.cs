/*
 * Runs at app start: it seeds default prefs, counts launches and starts loading either the
 * tutorial or the menu scene. Start chooses the scene and sets async, and holds back its
 * activation. Update raises the logo alpha by 0.5 per second and eases the progress bar toward the
 * load progress. Once alpha reaches 1, about two seconds after starting from 0, it lets the scene
 * switch in.
 */
using System;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable()]
public class FirstSplash : MonoBehaviour {
    public Image progresFill;
    public string host;
    public Image logoImage;
    private AsyncOperation async;
    private GameObject mucicInstate;
    private bool firstInit;
    
    public virtual void Start() {
        AndroidGoogleAnalytics.Instance.StartTracking();
        Server.host = host;
        int startAlpha = 0;
        Color logoColor = logoImage.color;
        logoColor.a = startAlpha;
        logoImage.color = logoColor;
        PlayerPrefs.SetString("GameCenterId", SystemInfo.deviceUniqueIdentifier);
        PlayerPrefs.DeleteKey("lastTimeAd");
        Player.check();
        PlayerPrefs.SetString("GameCenterLogin", Player.login);
        FirstSetPrefs();
        PlayerPrefs.SetFloat("DefPlayingTime", 0);
        // Launch counter; RateUs only keeps its prompt once this reaches 25.
        PlayerPrefs.SetInt("OpenGame", PlayerPrefs.GetInt("OpenGame") + 1);
        // When the "new user" key is present, the tutorial is loaded and the key is removed, so
        // later launches open the menu.
        if (PlayerPrefs.HasKey("new user")) {
            LoadTutor();
            PlayerPrefs.DeleteKey("new user");
        } else {
            LoadMenu();
        }
        // Activation is held back here so the scene cannot switch in before the logo fade allows
        // it.
        async.allowSceneActivation = false;
    }

    public virtual void Update() {
        float alpha = logoImage.color.a + 0.5f * Time.deltaTime;
        Color logoColor = logoImage.color;
        logoColor.a = alpha;
        logoImage.color = logoColor;
        // Lerp with deltaTime moves the bar a small, frame-rate-scaled share of the remaining gap
        // each frame, so it eases toward the real progress instead of jumping.
        progresFill.fillAmount = Mathf.Lerp(progresFill.fillAmount, async.progress, Time.deltaTime);
        if (object.ReferenceEquals(async, null))
            async = UnityEngine.Application.LoadLevelAsync("Level_00");
        if (logoImage.color.a < 1)
            return;
        // Once activation has been allowed, later frames stop here.
        if (async.allowSceneActivation)
            return;
        async.allowSceneActivation = true;
    }

    public virtual void LoadMenu() {
        async = SceneManager.LoadSceneAsync("Level_00");
        Debug.Log("Load Menu");
    }

    /// <summary>
    /// Sets up prefs for the tutorial level before loading it: bike 2, level 1 and the track index
    /// reset to 0.
    /// </summary>
    public virtual void LoadTutor() {
        Debug.Log("Load tutor");
        PlayerPrefs.SetInt("Tutor", 1);
        PlayerPrefs.SetString("LevelForLoad", "Level_07");
        PlayerPrefs.SetInt("Bike", 2);
        PlayerPrefs.SetInt("Leg", 1);
        PlayerPrefs.SetInt("CurrentLevel", 1);
        PlayerPrefs.SetInt("NumTrack", 0);
        async = UnityEngine.Application.LoadLevelAsync("Level_07");
    }

    /// <summary>
    /// Writes defaults only for keys that are not yet stored, so existing progress is kept. A few
    /// keys, such as "OpenLevel 0", "Leg" and "AuthGP", are overwritten on every launch.
    /// </summary>
    public virtual void FirstSetPrefs() {
        PlayerPrefs.DeleteKey("lastTimeAd");
        PlayerPrefs.DeleteKey("NoMoney");
        if (!PlayerPrefs.HasKey("Bike"))
            PlayerPrefs.SetInt("Bike", 2);
        if (!PlayerPrefs.HasKey("CurrentLevel"))
            PlayerPrefs.SetInt("CurrentLevel", 0);
        if (!PlayerPrefs.HasKey("Music"))
            PlayerPrefs.SetInt("Music", 1);
        if (!PlayerPrefs.HasKey("BGMusic"))
            PlayerPrefs.SetInt("BGMusic", 1);
        if (!PlayerPrefs.HasKey("TypeHelmet"))
            PlayerPrefs.SetString("TypeHelmet", "helmet");
        if (!PlayerPrefs.HasKey("Quallity")) {
            // Devices with more than 1500 MB of memory default to quality 1, the rest to 0.
            if (SystemInfo.systemMemorySize > 1500)
                PlayerPrefs.SetInt("Quallity", 1);
            else
                PlayerPrefs.SetInt("Quallity", 0);
        }
        PlayerPrefs.SetInt("OpenLevel 0", 1);
        PlayerPrefs.SetInt("Leg", 1);
        if (!PlayerPrefs.HasKey("BIKE_7"))
            PlayerPrefs.SetString("BIKE_7", Crypt.Encrypt("100"));
        if (!PlayerPrefs.HasKey("RateUs"))
            PlayerPrefs.SetInt("RateUs", 1);
        for (int i = 0; i < 10; i++) {
            if (!PlayerPrefs.HasKey("BestResults_" + i))
                PlayerPrefs.SetInt("BestResults_" + i, 0);
        }
        PlayerPrefs.SetInt("AuthGP", 0);
        // If either bike key is missing, all bike entries 1 to 7 are rewritten with the encrypted
        // default, including any that already existed.
        if (!PlayerPrefs.HasKey("BIKE_2") || !PlayerPrefs.HasKey("BIKE_7")) {
            for (int i = 1; i < 8; i++)
                PlayerPrefs.SetString("BIKE_" + i, Crypt.Encrypt("100"));
        }
        // Mission progress is created only when the first level key is absent: 11 levels, each
        // with 12 mission flags.
        if (!PlayerPrefs.HasKey("LevelOnMission_0")) {
            for (int i = 0; i < 11; i++) {
                PlayerPrefs.SetInt("LevelOnMission_" + i, 0);
                for (int j = 0; j < 12; j++)
                    PlayerPrefs.SetInt("CompleteMission_" + j + "_" + i, 0);
            }
        }
    }
}
