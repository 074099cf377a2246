/*
 * In Awake it sets the server host, runs the player check and writes default prefs. The defaults
 * follow the same pattern as the first splash screen, with three differences. The helmet type is
 * stored as an int, mission keys are made for 10 levels instead of 11, and "NoMoney" is left
 * alone.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class Init : MonoBehaviour {
    public string host;
    
    public virtual void Awake() {
        Server.host = host;
        Player.check();
        FirstSetPrefs();
    }

    public virtual void FirstSetPrefs() {
        PlayerPrefs.DeleteKey("lastTimeAd");
        if (!PlayerPrefs.HasKey("Bike"))
            PlayerPrefs.SetInt("Bike", 2);
        if (!PlayerPrefs.HasKey("CurrentLevel"))
            PlayerPrefs.SetInt("CurrentLevel", 0);
        if (!PlayerPrefs.HasKey("Music"))
            PlayerPrefs.SetInt("Music", 1);
        if (!PlayerPrefs.HasKey("BGMusic"))
            PlayerPrefs.SetInt("BGMusic", 1);
        if (!PlayerPrefs.HasKey("TypeHelmet"))
            PlayerPrefs.SetInt("TypeHelmet", 1);
        if (!PlayerPrefs.HasKey("Quallity")) {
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
            // op_Addition joins the prefix and the integer into a key, so "BestResults_" and 3
            // give "BestResults_3".
            if (!PlayerPrefs.HasKey(RuntimeServices.op_Addition("BestResults_", i)))
                PlayerPrefs.SetInt(RuntimeServices.op_Addition("BestResults_", i), 0);
        }
        PlayerPrefs.SetInt("AuthGP", 0);
        // Either bike key missing triggers a rewrite of all seven bike entries with the encrypted
        // default.
        if (!PlayerPrefs.HasKey("BIKE_2") || !PlayerPrefs.HasKey("BIKE_7")) {
            for (int i = 1; i < 8; i++)
                PlayerPrefs.SetString(RuntimeServices.op_Addition("BIKE_", i), Crypt.Encrypt("100"));
        }
        if (!PlayerPrefs.HasKey(RuntimeServices.op_Addition("LevelOnMission_", 0))) {
            for (int i = 0; i < 10; i++) {
                PlayerPrefs.SetInt(RuntimeServices.op_Addition("LevelOnMission_", i), 0);
                for (int j = 0; j < 12; j++)
                    PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CompleteMission_", j), "_"), i), 0);
            }
        }
    }
}
