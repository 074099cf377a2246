using UnityEngine;

/// <summary>
/// The locations of the chooser, opened by the player's rating.
/// </summary>
public class UILocationManager : MonoBehaviour {
	public Location[] LocList;
	// The scrolled list of locations, one locationHeight apart from the top.
	public RectTransform content;
	public float locationHeight = 400;
	public UIBikeDontReady bikeReady;

	public void CheckOpenedLocation() {
		for(int i = 0; i < LocList.Length; i++)
			LocList[i].open = Player.raiting >= LocList[i].minRaiting;
	}

	/// <summary>
	/// A location whose minRaiting was passed since the last check is left in "NewOpenLevel". The
	/// rating of the check is kept, so each location is announced once; those open at 0 never are.
	/// </summary>
	public void FirstCheckOpenLocation() {
		int lastRaiting = PlayerPrefs.GetInt("LastCheckRaiting");
		for(int i = 0; i < LocList.Length; i++)
			if(LocList[i].minRaiting > lastRaiting && LocList[i].minRaiting <= Player.raiting)
				PlayerPrefs.SetString("NewOpenLevel", LocList[i].nameLevel);
		PlayerPrefs.SetInt("LastCheckRaiting", Mathf.Max(lastRaiting, Player.raiting));
		CheckOpenedLocation();
	}

	/// <summary>
	/// The play button of location i: an open location with a bike fit to ride goes to its level
	/// through the loading screen. Otherwise nothing starts (a broken bike opens its dialog).
	/// </summary>
	public void Play(int i) {
		CheckOpenedLocation();
		if(LocList[i].open && bikeReady.Check()) {
			PlayerPrefs.SetString("LevelForLoad", LocList[i].nameLevel);
			Application.LoadLevel("Splash");
		}
	}

	public void ChangeLocation(int i) {
		Vector2 pos = content.anchoredPosition;
		pos.y = i * locationHeight;
		content.anchoredPosition = pos;
	}
}
