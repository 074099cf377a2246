/*
 * Loading screen that starts loading the scene named in "LevelForLoad" and shows that location's
 * name and image. For gameplay levels it stays alive into the loaded level and removes itself
 * about two seconds later. For the menu or the editor it shows a logo layout instead and is not
 * carried over. Update eases the bar toward the load progress until 0.9, then fills it toward 100
 * at 5 units per second and calls openlevel once it passes 99.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable()]
public class splash : MonoBehaviour {
    public Image progressLine;
    public GameObject progress;
    public Text tap;
    private AsyncOperation async;
    public bool completedFade;
    public Text nameLocation;
    public GameObject tolevel;
    public Image backImage;
    public Sprite backToMenuBG;
    public GameObject logo;
    public GameObject bg;
    public Sprite[] locImage;
    private float difProgress;
    public bool firstUpdateOnLevel;
    public float timeOpen;
    
    /// <summary>
    /// Percentage used for the final fill stage; starting at 90 matches the 0.9 point where Update
    /// switches to that stage.
    /// </summary>
    public splash() => difProgress = 90;

    public virtual void Start() {
        Debug.Log(RuntimeServices.op_Addition("LEVEL: ", PlayerPrefs.GetString("LevelForLoad")));
        Load();
        // Only gameplay levels keep the splash through the load, so it can show "WAIT..." after
        // arrival.
        if (PlayerPrefs.GetString("LevelForLoad") != "Level_00" && PlayerPrefs.GetString("LevelForLoad") != "Editor") {
            DontDestroyOnLoad(gameObject);
            nameLocation.text = Locations.getNameByNameScene(PlayerPrefs.GetString("LevelForLoad"));
            // A level played from the editor shows the saved name for the current Editor_ID.
            if (PlayerPrefs.GetString("LevelForLoad") == "Editor" || PlayerPrefs.GetString("LevelForLoad") == "EditorPlay")
                nameLocation.text = PlayerPrefs.GetString(RuntimeServices.op_Addition("Editor_Name_", PlayerPrefs.GetInt("Editor_ID")));
            // Location numbers start at 1, so location 1 uses locImage[0].
            backImage.sprite = locImage[Locations.getNumByScene(PlayerPrefs.GetString("LevelForLoad")) - 1];
        } else {
            Debug.Log(RuntimeServices.op_Addition("Level for load: ", PlayerPrefs.GetString("LevelForLoad")));
            tolevel.active = false;
            bg.active = false;
            backImage.sprite = backToMenuBG;
            backImage.color = new Color32(255, 255, 255, 255);
            tap.text = String.Empty;
            logo.SetActive(true);
            // The menu layout draws progress on the first child of the logo's first child.
            progressLine = (Image)logo.transform.GetChild(0).GetChild(0).GetComponent(typeof(Image));
        }
        completedFade = true;
        // Activation is allowed at once, so openlevel only acts if it has been turned off again
        // since.
        async.allowSceneActivation = true;
        PlayerPrefs.SetInt("ResetDeath", 0);
        PlayerPrefs.SetInt("End anim", 0);
        PlayerPrefs.SetInt("Tutor", 3);
        PlayerPrefs.DeleteKey("NoMoney");
        PlayerPrefs.SetInt("First load level", 1);
    }

    public virtual void Update() {
        // On the first frame in the loaded level, the arrival time is recorded once and the prompt
        // changes.
        if (Application.loadedLevelName != "Splash" && Application.loadedLevelName != "Level_00" && Application.loadedLevelName != "Editor" && !firstUpdateOnLevel && completedFade) {
            timeOpen = Time.time;
            tap.text = "WAIT...";
            firstUpdateOnLevel = true;
        }
        // More than two seconds after arrival in a gameplay level, the splash object removes
        // itself.
        if (!(Time.time - timeOpen <= 2f) && PlayerPrefs.GetString("LevelForLoad") != "Level_00" && PlayerPrefs.GetString("LevelForLoad") != "Editor" && firstUpdateOnLevel && Application.loadedLevelName != "Level_00" && Application.loadedLevelName != "Splash")
            Destroy(gameObject);
        if (!(progressLine.fillAmount < 0.9f)) {
            // For example, from 92 at 5 per second, passing 99 takes about 1.4 seconds.
            difProgress = Mathf.MoveTowards(difProgress, 100, 5 * Time.deltaTime);
            Fill(difProgress / 100);
            if (!(difProgress > 99))
                return;
            openlevel();
        } else {
            Fill(Mathf.MoveTowards(progressLine.fillAmount, async.progress, 5 * Time.deltaTime));
        }
    }

    public virtual void openlevel() {
        // Only switches activation on when the fade is done and a load operation exists.
        if (completedFade && (object)async != null && !async.allowSceneActivation)
            async.allowSceneActivation = true;
    }

    public virtual void Fill(float val) => progressLine.fillAmount = val;

    public virtual void FadeComplete() { completedFade = true; }

    public virtual void FadeNotComplete() { completedFade = false; }

    public virtual void Load() {
        string s1 = PlayerPrefs.GetString("LevelForLoad");
        Debug.Log(RuntimeServices.op_Addition("Load Level: ", s1));
        async = SceneManager.LoadSceneAsync(s1);
        // If the scene name is not in the build, loading falls back to the menu, shown as a menu load.
        if (RuntimeServices.EqualityOperator(async, null)) {
            async = SceneManager.LoadSceneAsync("Level_00");
            PlayerPrefs.SetString("LevelForLoad", "Level_00");
        }
    }
}
