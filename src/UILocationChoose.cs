/*
 * On each enable, shows as many player room entries as Editor_Count_Room allows (0 to 5) and
 * shrinks the scroll content by 400 per hidden entry. It then has loc refresh which locations are
 * open and, unless the remote setting turns it off, shows each location's lock image only when
 * that location is closed.
 */
using UnityEngine;

[System.Serializable]
public class UILocationChoose : MonoBehaviour {

	public UILocationManager loc;

	public Transform rootLocation;

	public RectTransform contentScroll;
	public int countPlayerLoc;
	public float startHeight;

	public virtual void Awake(){
		// Captured once, so every OnEnable resizes from the base height rather than from the last
		// result.
		startHeight = contentScroll.sizeDelta.y;
	}

	public virtual void OnEnable () {
		countPlayerLoc =  Mathf.Clamp(PlayerPrefs.GetInt("Editor_Count_Room"), 0, 5);

		RectTransform contentRect =  (RectTransform)rootLocation.GetComponent("RectTransform"); 
		for(int i = 0; i < 5; i++){
		// Entries are enabled from child 4 downward: a count of 2 shows children 4 and 3 and sets
		// the height to startHeight - 1200.
		if(i < countPlayerLoc)	((Transform)((RectTransform)contentScroll).transform.GetChild(4-i)).gameObject.SetActive(true);
		else ((Transform)((RectTransform)contentScroll).transform.GetChild(4-i)).gameObject.SetActive(false);
		}
		float sizeY = startHeight - 400 * (5 - countPlayerLoc);
			Vector2 resSize = contentScroll.sizeDelta;
			resSize.y = sizeY;
			contentScroll.sizeDelta = resSize;
		loc.CheckOpenedLocation();

		if(RemoteSettings.GetBool("LocationLockedImage", true)){
		for(int i = 0; i < loc.LocList.Length; i++){
				if(loc.LocList[i].open){
					((Transform)rootLocation.GetChild(i).GetChild(0)).gameObject.SetActive(false);
				}else{
					((Transform)rootLocation.GetChild(i).GetChild(0)).gameObject.SetActive(true);
			}
			
		}
		}
	}


	public virtual void  Main (){}
}
