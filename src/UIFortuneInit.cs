/*
 * Owns one instance of the fortune prefab under this transform: Init creates it at scale 1 and
 * anchored position zero, RePlay swaps it for a new one, disabling this object destroys it, and
 * Quit only activates animOut.
 */
using UnityEngine;

[System.Serializable]
public class UIFortuneInit : MonoBehaviour {

	public	GameObject curGO;
	public GameObject prefab;
	public GameObject animOut;
	
	// Use this for initialization

	public virtual void Init () {
		curGO = (GameObject)Instantiate(prefab);
		curGO.transform.SetParent(transform, true);
		curGO.transform.localScale = new Vector3(1,1,1);
		((RectTransform)curGO.GetComponent(typeof(RectTransform))).anchoredPosition = new Vector2(0, 0);
	}

	public virtual void DestroyPrefab(){
		Destroy(curGO);
	}

	public virtual void Quit(){
		animOut.SetActive(true);
	}

	public virtual void OnDisable () {
		DestroyPrefab();
	}

	

	public virtual void RePlay(){
		DestroyPrefab();
		Init();
	}


	public virtual void  Main (){}
}
