using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The points a trick or spin number pays, and the name shown for it.
/// </summary>
[System.Serializable]
public class PointsOfTrick {
	public int num;
	public string name;
	public int points;
	public PointsOfTrick (int num, string name, int points) { this.num = num; this.name = name; this.points = points; }
}

/// <summary>
/// The ride's score, on the "GUI" object beside ControllerStates. A trick is credited when it has
/// played (Trick.trick leaves its number), a spin when the bike lands on both wheels after it was
/// set in the air; each pays its points times the combo, the count of tricks and spins of one air
/// time. Nothing is credited in a replay or after a crash.
/// </summary>
public class Score : MonoBehaviour {
	public float curScore, bestScore;
	public bool[] completedOnGame;
	public MissionOnLevel mission;
	public Text scre, text, comboText;
	public UICompletedMission popup;

	// Trick numbers as ControllerStates.tricks sets num_trick.
	public PointsOfTrick[] tricks = {
		new PointsOfTrick(1, "X-up", 100), new PointsOfTrick(2, "Barspin", 150), new PointsOfTrick(3, "No hander", 120),
		new PointsOfTrick(4, "Tailwhip", 200), new PointsOfTrick(5, "Superman", 250), new PointsOfTrick(6, "Toboggan", 150),
		new PointsOfTrick(7, "Tuck no hander", 200), new PointsOfTrick(8, "Nac-nac", 150), new PointsOfTrick(9, "Cliffhanger", 300),
		new PointsOfTrick(10, "Tabletop", 150), new PointsOfTrick(11, "Unturn", 180), new PointsOfTrick(12, "Nothing", 300),
		new PointsOfTrick(13, "Decade", 350), new PointsOfTrick(14, "No foot can-can", 250), new PointsOfTrick(15, "Turndown", 200),
		new PointsOfTrick(16, "Can-can", 150), new PointsOfTrick(17, "Grizzly", 300), new PointsOfTrick(18, "Bikeflip", 400),
		new PointsOfTrick(19, "Nothing front", 350), new PointsOfTrick(20, "Tire grab", 250), new PointsOfTrick(21, "Barspin", 150),
		new PointsOfTrick(22, "Superman", 250), new PointsOfTrick(41, "Tailwhip", 200)
	};
	// Spin numbers as ControllerStates.spin and CheckAngleSpin set num_spin.
	public PointsOfTrick[] spins = {
		new PointsOfTrick(10, "Backflip", 500), new PointsOfTrick(11, "Frontflip", 600), new PointsOfTrick(12, "360", 400),
		new PointsOfTrick(13, "Opposite 360", 450), new PointsOfTrick(100, "Double backflip", 1200),
		new PointsOfTrick(110, "Double frontflip", 1400), new PointsOfTrick(120, "720", 1000), new PointsOfTrick(130, "Opposite 720", 1100)
	};

	public List<int> doneTricks = new List<int>();
	public List<int> doneSpins = new List<int>();
	public int combo;

	private ControllerStates cont;
	private int lastTrick, spin;
	private bool finished;

	void Awake () {
		cont = GetComponent<ControllerStates>();
		completedOnGame = new bool[mission.countOnTier];
		bestScore = PlayerPrefs.GetInt("BestResults_" + Application.loadedLevelName);
		// A second chance resumes with what Restart.SeconChanseTrain saved.
		if (PlayerPrefs.GetInt("ResetDeath") == 1) {
			curScore = PlayerPrefs.GetInt("PrevioseScore");
			bestScore = PlayerPrefs.GetInt("PrevioseBestScore");
			string comp = PlayerPrefs.GetString("PrevCompletedMission");
			for (int i = 0; i < comp.Length && i < completedOnGame.Length; i++)
				completedOnGame[i] = comp[i] == '1';
		}
	}

	void Start () {
		scre.text = "" + Mathf.RoundToInt(curScore);
	}

	void LateUpdate () {
		if (cont.rbody == null || cont.GOBRepeat) return;

		if (lastTrick != 0 && cont.tr.trick != lastTrick && !cont.dead.death)
			Credit(Find(tricks, lastTrick), doneTricks);
		lastTrick = cont.tr.trick;

		// A spin that is set in the air, or on the run-up of a jump, counts when the bike lands;
		// Trick clears num_spin then.
		if (cont.FGround && cont.RGround) {
			if (spin != 0 && !cont.dead.death)
				Credit(Find(spins, spin), doneSpins);
			spin = 0;
			combo = 0;
		}
		else if (cont.num_spin != 0)
			spin = cont.num_spin;

		if (cont.trigger == 3 && !finished) {
			finished = true;
			Stats.AddLevelScore((int)curScore);
			Stats.AddBestScore((int)bestScore);
			mission.Keep(completedOnGame);
		}
	}

	PointsOfTrick Find (PointsOfTrick[] list, int num) {
		foreach (PointsOfTrick p in list)
			if (p.num == num) return p;
		return null;
	}

	void Credit (PointsOfTrick p, List<int> done) {
		if (p == null) return;
		combo++;
		done.Add(p.num);
		curScore += p.points * combo;
		if (curScore > bestScore) bestScore = curScore;
		scre.text = "" + Mathf.RoundToInt(curScore);
		text.text = p.name + " +" + p.points * combo;
		comboText.text = combo > 1 ? "x" + combo : "";
		CheckMissions();
	}

	/// <summary>
	/// A mission met in the ride, and not kept before, is flagged and shown in the popup.
	/// </summary>
	void CheckMissions () {
		for (int i = 0; i < completedOnGame.Length; i++)
			if (!completedOnGame[i] && !mission.completedMission[i] && mission.IsDone(i, doneTricks, doneSpins, curScore)) {
				completedOnGame[i] = true;
				if (popup) popup.Visual();
			}
	}
}
