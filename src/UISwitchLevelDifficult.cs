/*
 * Shows the state of a location's three difficulty slots based on the saved "LevelOnMission_"
 * value. After all markers are hidden, level 0 marks slot 0 chosen and slots 1 and 2 closed. Level
 * 1 marks slot 0 completed, 1 chosen and 2 closed. Any other value marks slots 0 and 1 completed
 * and 2 chosen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class UISwitchLevelDifficult : MonoBehaviour {
	public int level;
	public GameObject[] choosed;
	public GameObject[] closed;
	public GameObject[] completed;

	void OnEnable () {
	}

	public void Switch(string locationName) {
		level = PlayerPrefs.GetInt ("LevelOnMission_" + locationName);
		// closed and completed are indexed by choosed's length, and slots up to 2 are used, so all
		// three arrays need at least three entries.
		for (int i = 0; i < choosed.Length; i++) {
			choosed [i].SetActive (false);
			closed [i].SetActive (false);
			completed [i].SetActive (false);
		}
		if (level == 0) {
			choosed [0].SetActive (true);
			closed [1].SetActive (true);
			closed [2].SetActive (true);
		}
		else if (level == 1) {
			completed [0].SetActive (true);
			choosed [1].SetActive (true);
			closed [2].SetActive (true);
		}
		else {
			completed [0].SetActive (true);
			completed [1].SetActive (true);
			choosed [2].SetActive (true);
		}
	}
}

/// <summary>
/// Serializable data record with no behavior of its own.
/// </summary>
[Serializable]
public class trickOnMission {
	public int typeMission;
	public int[] trick;
	public string nameTrick;
	public string originalNameTrick;
	public int bestScore;
	public int scoreOnLevel;
}
