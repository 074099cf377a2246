/*
 * When invoked, checks the player's current strength. Below 6 it shows dontRepaired and raises
 * onBroken; otherwise it raises onRepaired.
 */
using UnityEngine;
using UnityEngine.Events;
using AssemblyCSharp;

public class MenuCheckStrength : MonoBehaviour {

	public GameObject dontRepaired;
	public UnityEvent onRepaired;
	public UnityEvent onBroken;


    public void InvokeFunc()
    {
		if (Player.GetCurrentStrength () < 6) {
			dontRepaired.SetActive (true);
			onBroken.Invoke ();
		} else 
			onRepaired.Invoke ();
    }
}
