/*
 * Runs a horizontal slide carousel that eases this rect toward slot curObject and keeps the
 * matching mini icon highlighted. Swipe codes 4 and 3 step forward and back, and Escape goes to
 * slot 0. Start may open the slot saved in NumContestInMenu, deleting that key afterwards, or slot
 * 2 when GOBPlay is 1.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class Slides{
	public int type;
}

[System.Serializable]
public class UISlides : MonoBehaviour {
	
	public Swype swype;
	public Slides[] contest; //a new slides
	public GameObject miniIcons;
	public GameObject prefabLocal;
	public GameObject prefabGlobal;
	public int curObject;
	public AnimController animCont;
	public GameObject[] miniIkon;
	
	//when server die, enable some objects
	public GameObject closeGOB;
	
	RectTransform rect;
	
	// Use this for initialization
	public void Start () {
		
		if(!Server.isConnect){
			closeGOB.active = true;
			}
		rect = gameObject.GetComponent<RectTransform>();
		ShowMiniIcon();
		if(PlayerPrefs.HasKey("NumContestInMenu")){
			ChangeObject(PlayerPrefs.GetInt("NumContestInMenu"));
			Disable();
		}
		else
		if(PlayerPrefs.GetInt("GOBPlay") == 1 ){
			ChangeObject(2);
			Disable();
			Debug.Log("Open GOB slide");
			}
			
		PlayerPrefs.DeleteKey("NumContestInMenu");
	}
	
	public void ShowMiniIcon(){
		
		// Icons 0 to 2 are fixed, and contest slide i gets icon 3+i: the local prefab for type 1
		// or the global prefab for type 2. Any other type stops the loop. Icons sit at x = 50+50i,
		// which gives 50, 100 and 150.
		for(int i=0;i!=contest.Length;i++){
			
			if(contest[i].type == 1)
				miniIkon[3+i] = Instantiate(prefabLocal) as GameObject;
			else
				if(contest[i].type == 2)
					miniIkon[3+i] = Instantiate(prefabGlobal) as GameObject;
			else
			break;			
			
			miniIkon[3+i].transform.SetParent(miniIcons.transform,true);
			miniIkon[3+i].GetComponent<RectTransform>().anchoredPosition = new Vector2(100+50*i-50,-178);
			miniIkon[3+i].GetComponent<RectTransform>().localScale = new Vector3(0.8964586f,0.8964586f,1.260645f);
				
			
			UIClickMiniSlider clickMini = miniIkon[3+i].transform.GetChild(0).GetComponent("UIClickMiniSlider") as UIClickMiniSlider;
			clickMini.numObject = 3+i;
			}
		
		}
	
	// Update is called once per frame
	public void Update () {
		
		// The target x is 800 - 800*curObject, so slot 0 sits at 800, slot 1 at 0 and slot 2 at
		// -800.
		float movex = Mathf.Lerp(rect.anchoredPosition.x,curObject*-800+800, 3*Time.deltaTime); 
		Vector2 aPos = rect.anchoredPosition;			
		aPos.x = movex;
		rect.anchoredPosition = aPos;
		// The last slot is contest.Length+2, which is the last contest icon's index, and a
		// curObject of -1 blocks all navigation.
		if(swype.swype == 4 && curObject < contest.Length + 2 && curObject!= -1){
				curObject +=1;
				ChangeObject(curObject);
				swype.swype = 0;
				//disable before
				Disable();
				}
		else
		if(swype.swype == 3 && curObject > 0 && curObject!= -1){
				curObject-=1;
				ChangeObject(curObject);
				swype.swype = 0;
				if(curObject == 0)
					Enable();
				}else
				if(Input.GetKey(KeyCode.Escape) && curObject!=-1){
					ChangeObject(0);
					Enable();
					}
		}
		
	public void Enable(){
		animCont.Enable(7);
		}
		
	public void Disable(){
		animCont.Enable(6);
	}
	 
	public void ChangeObject(int num){
		curObject = num;
		// The loop stops at the first null entry, so miniIkon needs an empty slot after the last
		// icon in use.
		for(int i=0;miniIkon[i]!=null;i++)
		if(i == num)
			miniIkon[i].GetComponent<Image>().enabled = true;
		else
			miniIkon[i].GetComponent<Image>().enabled = false;			
		 
		swype.swype = 0;
		}
}
