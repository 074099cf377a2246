using UnityEngine;

public class UILocationManager : MonoBehaviour {
	public Location[] LocList;

	public void CheckOpenedLocation() {
	}

	public void FirstCheckOpenLocation() {
	}

	public void ChangeLocation(int i) {
	}
}
