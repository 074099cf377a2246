/*
 * Toggles an object's active state and its matching flag together by index.
 */
using UnityEngine;

[System.Serializable]
public class UISwitch : MonoBehaviour{
	
	public GameObject[] @object;
	public bool[] state;
	
	public void ChangeState(int i){
		if(state[i]){
			state[i] = false;
			this.@object[i].active = false;
		}
		else{
			state[i] = true;
			this.@object[i].active = true;
		}
	}

	
	}
