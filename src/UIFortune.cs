/*
 * Drives a horizontally scrolling prize strip. A spin starts when one gold is paid or when the ad
 * flag is raised. Update then ramps the speed up and moves the content toward posX. Each time one
 * cell is passed, the object at firstItem is moved to just after the object at lastItem, so a
 * fixed set of objects loops. StopFortune only sets a flag: the next cell boundary switches to
 * slowing down, and once speed is under 610 the strip eases onto the cell given by count and
 * reveals the prize at CheckWinNum. count, posX, firstItem and lastItem all advance together in
 * that per-cell step.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;

[System.Serializable]
public class UIFortune : MonoBehaviour {

	public GameObject content;

	public RectTransform contentRect;
	//Двигаем ленту
	public bool moveFortune;
	/// <summary>
	/// Keeps the speed ramp in Update running; it is cleared once speed reaches currentSpeed,
	/// except while stopping, when it stays set.
	/// </summary>
	public bool forceFortune;
	/// <summary>
	/// Acceleration: each frame speed moves toward currentSpeed by forceSpeed * deltaTime.
	/// </summary>
	public float forceSpeed;
	//If trueos -> on last prize
	public bool MoveToItem;
	//Первый и второй предметы для перекорчевки
	public int firstItem;
	/// <summary>
	/// Index into listObject of the object placed last; firstItem wraps to 0 when it reaches
	/// listObject.Length.
	/// </summary>
	public int lastItem; 
	public GameObject[] listObject;
	public GameObject prefabPrize;
	//Wodth prefabPrize
	public float prefabWidth;
	//Начальная позиция мувера
	public float posX;
	//Кол - во передвинутых элементов за спин
	public int count;
	//Start speed
	private float speed;


	/// <summary>
	/// Target for speed: 4000 while spinning up, 100 once a stop has been requested; values above
	/// 2000 also gate SecondButtonFroup.
	/// </summary>
	public float currentSpeed;


	/// <summary>
	/// Speed of the final approach, copied from speed on every frame of normal scrolling so the
	/// approach starts at the speed already reached.
	/// </summary>
	private float speedHelper;

	private bool stopFortune;
	/// <summary>
	/// Set at the cell boundary after a stop request; selects the slowdown and final-approach
	/// branches instead of free spinning.
	/// </summary>
	private bool delayFortune;
	/// <summary>
	/// Allows the single extra count step taken in the final approach when CheckWinNum is odd; set
	/// back to true with every stop request.
	/// </summary>
	public bool setItemDelay = true;

	public GameObject FirstButtonGroup;
	public GameObject SecondButtonFroup;
	public GameObject ThirdButtonFroup;
	public UnityAds ads;

	// Use this for initialization
	public virtual void Start () {
		// Until the first startFortune writes firstFreeSpin, child 2 of FirstButtonGroup is shown
		// instead of child 1.
		if(!PlayerPrefs.HasKey("firstFreeSpin")){
			FirstButtonGroup.transform.GetChild(1).gameObject.SetActive(false);			
			FirstButtonGroup.transform.GetChild(2).gameObject.SetActive(true);
		}
		// Cached once; prefabWidth is the step used for posX, for count and for placing recycled
		// objects.
		contentRect = (RectTransform)content.GetComponent(typeof(RectTransform));
		prefabWidth = ((RectTransform)prefabPrize.GetComponent(typeof(RectTransform))).rect.width;

	}
	
	public virtual void OnEnable(){		
		FirstButtonGroup.active = true;
	} 
		
	public virtual void BuySpin(){
		// The spin and its analytics event happen only when buyItemByGold(1) returns true.
		if(Player.buyItemByGold(1)){
			startFortune();
				Dictionary <string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Gold", 1);
				Analytics.CustomEvent("Spin Fortune", parameters);
			
		}
	}


	public virtual void startFortune(){
		moveFortune = true;
		forceFortune = true;
		// Ramp target for spin-up; speed itself is not reset, so the ramp starts from whatever
		// value speed holds.
		currentSpeed = 4000;
		delayFortune = false;

		FirstButtonGroup.transform.GetChild(0).gameObject.SetActive(true);
		
		// Marks the free spin as used for later Start calls.
		PlayerPrefs.SetInt("firstFreeSpin", 1);
	}

	
	public virtual void StopFortune(){
		// Only a request: Update acts on it at the next cell boundary by switching to a ramp
		// toward 100.
		stopFortune = true;
		Debug.Log("Start pos "+contentRect.anchoredPosition.x);
	}

	public virtual void EnableWinAnim(int num){
		// Shows child 3 of the winning object, then reparents it to this transform, keeping its
		// world position, so it leaves the scrolling content and is drawn on top; select is then
		// moved last so it is drawn above the prize.
		listObject[num].transform.GetChild(3).gameObject.SetActive(true);


		listObject[num].transform.SetAsLastSibling();
		listObject[num].transform.SetParent(transform, true); 
		((FortunePrizesClass)listObject[num].GetComponent(typeof(FortunePrizesClass))).getPrize();
		transform.Find("select").SetAsLastSibling();
		transform.Find("select").SetParent(transform, true);
		
	 
		ThirdButtonFroup.SetActive(true);
	}

	public virtual void Quit(){
		// Quit and Replay both go through the UIFortuneInit on the parent, whose RePlay destroys
		// this instance and builds a new one from the prefab.
		UIFortuneInit uIFortune = (UIFortuneInit)transform.parent.gameObject.GetComponent( "UIFortuneInit" );
		uIFortune.Quit();		
	}

	public virtual void Replay(){
		UIFortuneInit uIFortune = (UIFortuneInit)transform.parent.gameObject.GetComponent( "UIFortuneInit" );
		uIFortune.RePlay();
			
	}
		
	public virtual void Update () {

		// stateAd is cleared after use, so each raised flag gives one spin and one event.
		if(ads.stateAd){
			startFortune();	
				Dictionary <string, object> parameters = new Dictionary<string, object>();
				parameters.Add("Ads", 1);
				Analytics.CustomEvent("Spin Fortune", parameters);
			ads.stateAd = false;
		}	

		if(moveFortune){		
			
			if(forceFortune){
				//Разгон первый
				if(currentSpeed != speed){
					// MoveTowards lands exactly on currentSpeed, which lets the equality test
					// become true.
					speed = Mathf.MoveTowards(speed, currentSpeed, forceSpeed * Time.deltaTime);						
				}else{
					if(!delayFortune){
						forceFortune = false;
					}
				}

				//Перемещение промежутка
				if(delayFortune && !(speed >= 610)){

					// This is the final approach. If the index would be odd, count is bumped once:
					// with 8 objects and count 7, CheckWinNum gives 1, count becomes 8, and the
					// strip settles on index 2.
					if(CheckWinNum() % 2 != 0){
						if(setItemDelay){
							count ++;
							setItemDelay = false;
						}						
					}

					
					// With count 8 and prefabWidth 100 the target is x = -800. speedHelper chases
					// the remaining distance plus 5 by at most 500 per second and is clamped to
					// 1..9000, so movement slows near the target but never drops below 1 unit per
					// second.
					float speedPos = -count*prefabWidth;
					speedHelper = Mathf.MoveTowards(speedHelper, contentRect.anchoredPosition.x - speedPos + 5, 500*Time.deltaTime);
					float posXHelp = Mathf.MoveTowards(contentRect.anchoredPosition.x, speedPos, Mathf.Clamp(speedHelper, 1, 9000) * Time.deltaTime);	
					Vector2 posHelp = contentRect.anchoredPosition;
					posHelp.x = posXHelp;
					contentRect.anchoredPosition = posHelp;
					
					// Compares magnitudes, so being within 2 units on either side stops the strip;
					// clearing moveFortune makes the reveal happen once.
					if(Mathf.Abs(Mathf.Abs(contentRect.anchoredPosition.x) - Mathf.Abs(speedPos)) < 2){
						moveFortune = false;
						EnableWinAnim(CheckWinNum());
						
					}
					
					
				}	


			}			
			
			// Free scrolling toward posX at speed; after a stop request it continues only until
			// speed drops under 610.
			if(!delayFortune || (delayFortune && !(speed < 610)) ){
				//Первый раз летим быстро, потом медленно
				float posXHelp = Mathf.MoveTowards(contentRect.anchoredPosition.x, posX, speed * Time.deltaTime);	
				Vector2 posHelp = contentRect.anchoredPosition;
				posHelp.x = posXHelp;
				contentRect.anchoredPosition = posHelp;
				speedHelper = speed;
			}
			

			// currentSpeed > 2000 limits this to the spin-up target, so the group appears at full
			// speed and not when slowing toward 100.
			if(speed == currentSpeed && currentSpeed > 2000 && !SecondButtonFroup.active){
				SecondButtonFroup.SetActive(true);					
			}

			//Если доезжаем, то перемещаемся в начало и ставим по следующей позицией
			if(contentRect.anchoredPosition.x < posX + 1){

				if(stopFortune){

					stopFortune = false;

					forceFortune = true;
					currentSpeed = 100;
					delayFortune = true;
					setItemDelay = true;
				}

				// The object at firstItem is placed one prefabWidth to the right of the object at
				// lastItem, keeping its y.
				float posTempX = ((RectTransform)(object)listObject[lastItem].GetComponent(typeof(RectTransform))).anchoredPosition.x + prefabWidth;
				Vector2 posTemp = ((RectTransform)(object)listObject[firstItem].GetComponent(typeof(RectTransform))).anchoredPosition;
				posTemp.x = posTempX;
				((RectTransform)listObject[firstItem].GetComponent(typeof(RectTransform))).anchoredPosition = posTemp;
				
				lastItem = firstItem ; 
				firstItem++;
				
					
				posX -= prefabWidth;
				// count follows cells passed only at speed; below 610 while stopping, the final
				// approach owns count.
				if(speed >=610 || !delayFortune){
					count++;
				}
				if(firstItem == listObject.Length){
					firstItem = 0;
				}
				
			}
			
		}
			
	}

	public virtual int CheckWinNum(){
		// count shifted by 2 and wrapped: count 7 with 8 objects gives index 1.
		return (count + 2) % listObject.Length;
	}

	public virtual void  Main (){}
}
