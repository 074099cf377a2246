/*
 * Each frame, checks whether the rider has crashed and, if so, runs the crash sequence. The bike's
 * part positions, rotations and velocity pass to the replacement bike, and the Characters
 * hierarchy is told to swap its model. Stats are recorded outside the tutorial, one of two death
 * panels is shown, and the component's own object is destroyed.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Dead : MonoBehaviour {
public bool death;
public ControllerStates cont;
public Transform[] bike;
public Transform[] ReplacementBike;
private float speed;
public bool dontCrash;

public virtual void Start () {


}

public virtual void Update () {
	if (death)
		dead();

	// The two checks reduce to trigger == 1 && (manualState != 0 || noseManualState != 0).
	if ((cont.trigger == 1 && cont.manualState != 0) || (cont.trigger == 1 && cont.noseManualState != 0))
		dead();
	speed = cont.velocity.magnitude;
}


public virtual void OnTriggerEnter(Collider col) {

}
	


public virtual void dead () {
	// Inside a TriggerNotCrash zone the rider rides on instead of crashing.
	if (dontCrash) { death = false; return; }
	death = true;
	// Needs at least five ReplacementBike entries, each with a Rigidbody, or this throws before
	// Replace runs.
	SaveVelocity ();
	
	Replace ();
	// BroadcastMessage calls every method named Replace on components of the Characters object and
	// its children, such as CrashReplace.Replace if attached there.
	GameObject.FindWithTag("Characters").BroadcastMessage("Replace");
	
	// Crash analytics and stats are skipped while the tutorial runs (Tutor 1).
	if (PlayerPrefs.GetInt("Tutor") != 1) {
		var dictionary = new Dictionary<string, object>();
            dictionary.Add("Dead", 1);

        if(Application.isMobilePlatform)   
        	Analytics.CustomEvent("Death", dictionary);
        	
				
		Stats.crash ++;
    	Stats.updateConfig();
    }
      Player.changeBikeStatus (5);
    	
    	
    // ResetDeath 0 shows deathRect and any other value shows secondDeathRect. It is then cleared,
    // so a later crash shows deathRect unless ResetDeath is set again.
    if (PlayerPrefs.GetInt("ResetDeath") == 0)
		cont.deathRect.SetActive(true);
	else
		cont.secondDeathRect.SetActive(true);
	PlayerPrefs.SetInt("ResetDeath", 0);

	cont.camView.gameObject.SetActive(true);
	Destroy (this.gameObject);
}
	
public virtual void SaveVelocity () {
	int i = 0;
		for (i = 0; i < 5; i++)
		 {
			ReplacementBike[i].GetComponent<Rigidbody>().velocity = cont.velocity;
		}
}

public virtual void Replace () {
	int i = 0;
	// ReplacementBike[5] is the object enabled, while entries 0 to 4 take the positions of
	// bike[0..4]; rotations are copied unless currentBike is 3.
	ReplacementBike[5].gameObject.SetActive(true);
	for (i = 0; i < 5; i++) {
		ReplacementBike[i].transform.position = this.bike[i].transform.position;
		if (cont.currentBike != 3)
			ReplacementBike[i].transform.rotation = this.bike[i].transform.rotation;
	}
}

public virtual void Main () {}
}
