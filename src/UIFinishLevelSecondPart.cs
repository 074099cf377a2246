/*
 * Shows the totals from UIFinishLevel and eases the rating bar toward Player.getDeltaRank at a
 * rate of 5 * deltaTime. A finished ad credits allCash a second time, shows the doubled figure in
 * place of the counter animation, and clears stateAd so it pays only once per ad.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIFinishLevelSecondPart : MonoBehaviour
{
	public UIFinishLevel finishScreenScript;
	public Text cashText;
	public GameObject btnDoubleCashDisable;
	public Image raitingImgFill;
	public Text raitingText;
	public UnityAds ads;
	public virtual void Start ()
	{
		cashText.text = "+" + finishScreenScript.allCash;
		raitingText.text = "+" + finishScreenScript.allScore;
	}
	
	public virtual void Update ()
	{
		raitingImgFill.fillAmount = Mathf.Lerp(raitingImgFill.fillAmount, Player.getDeltaRank(), 5*Time.deltaTime);
		
		if(ads.stateAd){
			Debug.Log("finish ads");
			Player.buyItemByCash(-finishScreenScript.allCash);

			CounterNum script = cashText.GetComponent(typeof(CounterNum)) as CounterNum;
			script.enabled = false;
			cashText.text = "+" + (finishScreenScript.allCash*2);
			cashText.gameObject.SetActive(true);
			btnDoubleCashDisable.SetActive(true);
			ads.stateAd = false;
		}
	}
}
