/*
 * Deactivates every listed object once time seconds have passed, then sets time to -1 so this
 * fires only once.
 */
using UnityEngine;

public class CloseTimer : MonoBehaviour {
	private float interval = 0;
	public float time;
	public GameObject[] objectForClose;
	
	public virtual void Update () {
		if(interval >= time && time!=-1){
			for(var i=0; i<objectForClose.Length; i++)objectForClose[i].SetActive(false);
		time=-1;
		}else if(time!=-1)interval+=Time.deltaTime;
	}
}
