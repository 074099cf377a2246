/*
 * Shows one of two helmet models according to the TypeHelmet preference. It applies the choice on
 * start, applies it again whenever the active model disagrees with the preference, and can flip
 * the preference.
 */
using UnityEngine;

public class ChangeHelmet : MonoBehaviour {

	// Use this for initialization
	public GameObject helmet;
	public GameObject fullface;
	public virtual void Start () {
	ChangeModels();
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	// && binds tighter than ||, so each model is checked against its own preference value.
	if(helmet.active && PlayerPrefs.GetString("TypeHelmet")=="fullhelmet" || fullface.active && PlayerPrefs.GetString("TypeHelmet")=="helmet")ChangeModels();
	}
	public virtual void ChangeModels(){
		// Any other value, including an unset one, shows the full-face model.
		if(PlayerPrefs.GetString("TypeHelmet")=="helmet"){
			helmet.SetActive(true);fullface.SetActive(false);
		}else{
			helmet.SetActive(false);fullface.SetActive(true);
		}
	}
	public virtual void  ChangeType() {
		if (PlayerPrefs.GetString("TypeHelmet") == "helmet")PlayerPrefs.SetString("TypeHelmet", "fullhelmet");
		else PlayerPrefs.SetString("TypeHelmet", "helmet");
		ChangeModels();
	}
}
