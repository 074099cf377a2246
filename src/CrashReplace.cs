/*
 * When Replace is called, hides the rider hierarchy and shows its replacement. Each replacement
 * part is placed on the matching original part, and parts with a Rigidbody take the controller's
 * current velocity.
 */
using UnityEngine;

public class CrashReplace : MonoBehaviour {

	private ControllerStates cont;
	public Transform[] man;
	public Transform[] replacementMan;
	
	
	public virtual void Replace () {
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
		
		man[0].parent.gameObject.SetActive(false);
		replacementMan[0].parent.gameObject.SetActive(true);
		
		// Index i pairs replacementMan[i] with man[i], so man needs at least as many entries as
		// replacementMan.
		for (var i = 0; i < replacementMan.Length; i++) {
			if (replacementMan[i].GetComponent<Rigidbody>())
				replacementMan[i].GetComponent<Rigidbody>().velocity = cont.velocity;
			replacementMan[i].transform.position = man[i].transform.position;
			replacementMan[i].transform.rotation = man[i].transform.rotation;
		}
		
		Debug.Log("Replace man");
	}
	
	public virtual void Main () {}
}
