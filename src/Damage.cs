/*
 * Turns accumulated collision velocities into bike damage. UpdateDamage sums collisionsVelocity,
 * reports a fifth of the sum to analytics on mobile, and applies the truncated fifth to bike
 * status and the damage stat. It then zeroes the array so the next call counts only new
 * collisions.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Damage : MonoBehaviour {
	private ControllerStates cont;
	public float[] collisionsVelocity;
	public float curDamage;
	
	public virtual void Start () {
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	}
	
	private void ar () {
		curDamage = 0;
		for (var i = 0; i < collisionsVelocity.Length; i++)
			curDamage += collisionsVelocity[i];
			
			var d2 = new Dictionary<string, object>();
            d2.Add("Damage bike", curDamage / 5);
	
        if(Application.isMobilePlatform)   
        	Analytics.CustomEvent("Damage", d2);
	}
	
	public virtual void UpdateDamage () {
		ar();
		// The cast truncates: a sum of 23.7 gives 4.74, passed on as 4.
		Player.changeBikeStatus((int)(curDamage / 5));
		Stats.damageBike += (int)(curDamage / 5);
		for (var i = 0; i < collisionsVelocity.Length; i++) collisionsVelocity[i] = 0;
	}
	
	public virtual void Main () {}
}
