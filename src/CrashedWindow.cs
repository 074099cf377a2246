/*
 * Shows or hides iapRect on the crash window according to the NoRepair preference. If that
 * preference turns on while iapRect is visible, it sets BIKE_1 through BIKE_7 to the encrypted
 * "100" and hides the panel, which makes the check false from then on.
 */
using UnityEngine;

public class CrashedWindow : MonoBehaviour {
	public GameObject iapRect;
	
	public virtual void Start () {
		if (PlayerPrefs.GetString ("NoRepair") == Crypt.Encrypt("yes")) {
			iapRect.SetActive (false);
		} else {
			Player.changeBikeStatus (5);
		}
	}
	
	public virtual void Update () {
		if (iapRect.active && PlayerPrefs.GetString("NoRepair") == Crypt.Encrypt("yes")) {
			for (var i = 1; i < 8; i++)
				PlayerPrefs.SetString ("BIKE_" + i, Crypt.Encrypt("100"));
			iapRect.SetActive(false);
		}
	}
	
	public virtual void Main () {}
}
