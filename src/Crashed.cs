/*
 * Start and Update are empty, so this component performs no work.
 */
using UnityEngine;

public class Crashed : MonoBehaviour {

	public virtual void Start () {
		
	}
	
	public virtual void Update () {
		
	}
	
	public virtual void Main () {}
}
