using UnityEngine;

public class MissionOnLevel : MonoBehaviour {
	public trickOnMission[] curMission;
	public bool[] completedMission;
}
