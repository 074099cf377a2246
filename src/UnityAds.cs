using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads of the ad service. stateAd is raised when a rewarded ad has been watched to the
/// end; the screen that pays the reward clears it.
/// </summary>
public class UnityAds : MonoBehaviour {
	public string gameId;
	public bool testMode;
	public bool stateAd;

	void Awake() {
		if(Advertisement.isSupported && !Advertisement.isInitialized)
			Advertisement.Initialize(gameId, testMode);
	}

	public void ShowAd() {
		if(Advertisement.IsReady())
			Advertisement.Show();
	}

	public void ShowRewardedAd() {
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult(ShowResult result) {
		if(result == ShowResult.Finished)
			stateAd = true;
		else
			Debug.Log("Rewarded ad not finished: " + result);
	}
}
