using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {
	public bool stateAd;

	public void ShowAd() {
	}

	public void ShowRewardedAd() {
	}
}
