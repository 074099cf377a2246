/*
 * Builds the end-of-level reward screen from the GUI object's Score component. Start sets the
 * title, may show one purchase offer, then calls EnableList before EnableSubstrate, because
 * SetupObject accumulates allScore and allCash that the substrate displays. Outside the
 * "EditorPlay" scene each reward row is credited to Player at once. In the editor scene the cash
 * is scaled down and only credited after an ad finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

[System.Serializable]
public class UIFinishLevel : MonoBehaviour
{
	public Score score;
	public RectTransform root;
	public Transform rootList;
	public RectTransform substrate;
	public Text title;
	public float forTestValue = 0.1f;
	public GameObject secondPart;
	public int allScore = 0;
	public int allCash = 0;
	public UnityAds ads;
	public GameObject IAPstunts, IAPallBikes, IAPallMaps, setPosIfAllBought;
	public virtual void Start ()
	{
		score = (Score)GameObject.FindWithTag ("GUI").GetComponent ("Score");
		title.text = Locations.getNameByNameScene(Application.loadedLevelName);
			
		if(Application.loadedLevelName == "EditorPlay") title.text = PlayerPrefs.GetString("Editor_Name_" + PlayerPrefs.GetInt ("Editor_ID"));

		// Random.Range with ints excludes 3, so rnd is 0, 1 or 2; if the chosen offer is already
		// owned, setPosIfAllBought is shown instead.
		int rnd = Random.Range (0, 3);
	
		if(rnd%3 == 0 && !PlayerPrefs.HasKey("IAP_Tricks") && IAPstunts) IAPstunts.SetActive(true);
		else if(rnd%3 == 1 && !PlayerPrefs.HasKey("OpenAllBikes") && IAPallBikes) IAPallBikes.SetActive(true);
		else if(rnd%3 == 2 && !PlayerPrefs.HasKey("OpenAllMaps") && IAPallMaps) IAPallMaps.SetActive(true);
		else if(setPosIfAllBought) setPosIfAllBought.SetActive(true);
		

		EnableList();
		EnableSubstrate();
	}

	public virtual void EnableSubstrate ()
	{
		(substrate.GetChild(2).GetComponent(typeof(Text)) as Text).text = "" + allScore;
		(substrate.GetChild(4).GetComponent(typeof(Text)) as Text).text = "" + allCash;
	}

	public virtual void EnableList ()
	{
		// num counts filled rows and is the index of the next row under rootList.
		int num = 0;
		
		for(int i = 0; i<score.completedOnGame.Length; i++){
			if(score.completedOnGame[i]){
				// Each completed mission gives 100 cash and no score.
				SetupObject(num, true, score.mission.curMission[i].nameTrick, 0, 100);
				num++;
			}
		}
		
		// The score row pays floor(score * forTestValue) cash, e.g. 1234 with 0.1 gives 123.
		SetupObject(num, false, LanguageManager.Instance.GetTextValue("GamePlay.Finish.NonMission"), (int)score.curScore, (int)Mathf.Floor(score.curScore*forTestValue));
		num++;
		
		// num is 5 only when four missions completed plus the score row, which earns a 50-cash
		// bonus row.
		if(num==5){
			SetupObject(num, false, LanguageManager.Instance.GetTextValue("GamePlay.Finish.AllMission"), 0, 50);
			num++;
		}
		if(PlayerPrefs.GetInt("BestResults_"+Application.loadedLevelName)<score.curScore){
			PlayerPrefs.SetInt("BestResults_"+Application.loadedLevelName, (int)score.curScore);
			SetupObject(num, false, LanguageManager.Instance.GetTextValue("GamePlay.Finish.BestScore"), 0, 80);
			num++;
		}
			
		// Unused template rows past num are destroyed.
		for(int j = num; j<rootList.childCount; j++) Destroy(rootList.GetChild(j).gameObject);
			
		rootList.GetChild(0).gameObject.SetActive(true);
			
		if(Application.loadedLevelName != "EditorPlay"){	
			// Layout shifts with row count: for num 3, the substrate y is 100 - 210 = -110 and the
			// root y is -170 + 105 = -65.
			int offSetY = 100 - num*70;
			Vector2 substratePos = substrate.anchoredPosition;
			substratePos.y = offSetY;
			substrate.anchoredPosition = substratePos;
		
			offSetY = -170 + num*35;
			Vector2 rootPos = root.anchoredPosition;
			rootPos.y = offSetY;
			root.anchoredPosition = rootPos;
		}
		else{
			// In the editor scene cash is cut to 40 percent, e.g. 230 becomes 92; nothing was
			// credited yet.
			allCash = (int)(allCash * 0.4f);
			allCash = (int)Mathf.Round(allCash);
		}
	}

	public virtual void SetupObject (int num, bool iconCheck, string title, int score, int cash)
	{
		// Row children: 0 is the check icon, 1 the title, 3 the score text and 5 the cash text.
		Transform uiObj = rootList.GetChild(num);
		if(iconCheck){
			uiObj.GetChild(0).gameObject.SetActive(true);
			(uiObj.GetChild(1).GetComponent(typeof(Text)) as Text).color = Color.green;
		}
		
		Text uiText = uiObj.GetChild(1).GetComponent(typeof(Text)) as Text;
		uiText.text = title;
		(rootList.GetChild(num).GetChild(3).GetComponent(typeof(Text)) as Text).text = "" + score;
		(rootList.GetChild(num).GetChild(5).GetComponent(typeof(Text)) as Text).text = "" + cash;
			
		allCash+=cash;
		allScore+=score;
		
		if(Application.loadedLevelName != "EditorPlay"){
			// The cash is passed negated, so a purchase with negative cost credits it.
			Player.buyItemByCash(-cash);
			Player.addRaiting(score);
		}	
	}
	
	//------------------------------------------
	
	public virtual void Update ()
	{
		// In the editor scene, a finished ad credits allCash once, then the prize button is
		// disabled and stateAd cleared.
		if(ads.stateAd){
			Debug.Log ("finish ads");
			if(Application.loadedLevelName == "EditorPlay"){
				Player.buyItemByCash(-allCash);
				Button btn = (root.transform.GetChild(2).GetComponent(typeof(Button)) as Button);
				btn.interactable = false;
				Debug.Log ("Get prize editor");
				ads.stateAd = false;
			}
		}
	}
}
