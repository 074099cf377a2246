using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
	public float curScore, bestScore;
	public bool[] completedOnGame;
	public MissionOnLevel mission;
	public Text scre, text, comboText;
}
