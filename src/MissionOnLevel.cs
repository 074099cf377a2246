using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's missions. missions holds every tier's missions in a row, countOnTier a tier (three
/// tiers of four make the 12 "CompleteMission_" keys a level gets from Init). curMission is the tier
/// the level has reached ("LevelOnMission_" + level) and completedMission their kept flags
/// ("CompleteMission_" + the mission's number in missions + "_" + level).
/// </summary>
public class MissionOnLevel : MonoBehaviour {
	public int level;
	public trickOnMission[] missions;
	public int countOnTier = 4;
	public int tier;
	public trickOnMission[] curMission;
	public bool[] completedMission;

	void Awake () {
		tier = PlayerPrefs.GetInt("LevelOnMission_" + level);
		curMission = new trickOnMission[countOnTier];
		completedMission = new bool[countOnTier];
		for (int i = 0; i < countOnTier; i++) {
			curMission[i] = missions[tier * countOnTier + i];
			completedMission[i] = PlayerPrefs.GetInt(Key(i)) == 1;
		}
	}

	string Key (int i) {
		return "CompleteMission_" + (tier * countOnTier + i) + "_" + level;
	}

	/// <summary>
	/// typeMission 0: every trick number in trick has been done (a number given twice asks for two);
	/// 1: the ride's score has reached scoreOnLevel; 2: every spin number in trick has landed.
	/// </summary>
	public bool IsDone (int i, List<int> tricks, List<int> spins, float score) {
		trickOnMission m = curMission[i];
		if (m.typeMission == 1) return score >= m.scoreOnLevel;
		List<int> left = new List<int>(m.typeMission == 2 ? spins : tricks);
		foreach (int t in m.trick)
			if (!left.Remove(t)) return false;
		return true;
	}

	/// <summary>
	/// Keeps the missions met in the ride; when every mission of the tier is met, the level moves to
	/// the next tier, if the level has one. curMission stays as it is until the level is loaded again.
	/// </summary>
	public void Keep (bool[] done) {
		bool all = true;
		for (int i = 0; i < countOnTier; i++) {
			if (done[i]) {
				PlayerPrefs.SetInt(Key(i), 1);
				completedMission[i] = true;
			}
			all = all && completedMission[i];
		}
		if (all && (tier + 1) * countOnTier < missions.Length)
			PlayerPrefs.SetInt("LevelOnMission_" + level, tier + 1);
	}
}
