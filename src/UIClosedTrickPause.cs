/*
 * In the pause menu, opens the guide for the control scheme stored in "GameControllers", and can
 * mark a trick entry as closed.
 */
using UnityEngine;

[System.Serializable]
public class UIClosedTrickPause : MonoBehaviour
{

public SkillOnGame skill;
public Transform content;
public GameObject[] guideObj;

public void Start()
{
}

public void Open()
{
	// The stored scheme number indexes guideObj directly, so it must be below its length.
	guideObj[PlayerPrefs.GetInt("GameControllers")].SetActive(true);
}

public void CloseTrick(int num)
{
	content.GetChild(num).GetChild(4).gameObject.SetActive(true);
}
}
