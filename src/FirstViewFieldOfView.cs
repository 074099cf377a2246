/*
 * Caches this object's Camera and the ControllerStates found on the GUI-tagged object; Update
 * performs no work.
 */
using UnityEngine;

public class FirstViewFieldOfView : MonoBehaviour
{		
	private ControllerStates cont;
	private Camera cam;
	private Vector3 lastPos;
	
	public virtual void Start () {
		cam = (Camera)gameObject.GetComponent(typeof (Camera));
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	}
	
	public virtual void Update () {

	}

	public virtual void Main () {}
}
