/*
 * Leans and steers the bike body each physics tick. While trigger is 11 it moves steer and roll
 * toward set targets. Otherwise, while the front wheel is airborne on currentLine 2 and not
 * finished, it eases both back to zero. On level 2 after the first jump it also yaws the body
 * toward a fixed heading.
 */
using UnityEngine;

[System.Serializable]
public class kontruklon : MonoBehaviour
{
	private ControllerStates cont;
	public float tiltAngle;
	public float recomSpeed;
	public float steerAngle;
	public float speedTilt;
	/// <summary>
	/// Once set, Back stops being called, which ends the yaw correction.
	/// </summary>
	public bool end;			
	// Use this for initialization
	public virtual void Start()
	{
		cont= (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");						
	}
	
 public virtual void FixedUpdate ()
  {     if (cont.trigger==11)
		   AngularTilt();
		else
		 {  if (!cont.FGround && !end && cont.currentLine==2)				
		    Back();
		 }
  }
	
	public virtual void AngularTilt()
	{
            // Steer moves twice as fast as roll per tick. MoveTowardsAngle takes the short way
            // round, so rolling from 350 to 10 passes through 0.
            cont.steer= Mathf.MoveTowards(cont.steer, steerAngle, 2 * speedTilt);
			float myTilt= Mathf.MoveTowardsAngle (cont.rbody.transform.localRotation.eulerAngles.z, tiltAngle, speedTilt);
			Quaternion tempRot = cont.rbody.transform.localRotation;
            Vector3 v = tempRot.eulerAngles; v.z=myTilt; tempRot.eulerAngles=v;
			cont.rbody.transform.localRotation = tempRot;				
	}
	
    public virtual void Back()
	{   
	
		cont.steer= Mathf.MoveTowards(cont.steer, 0, speedTilt);	
		// Roll returns at a fixed 1 degree per tick, whatever speedTilt is.
		float myTilt= Mathf.MoveTowardsAngle (cont.rbody.transform.localRotation.eulerAngles.z, 0, 1);
		Quaternion tempRot = cont.rbody.transform.localRotation;
		 Vector3 v = tempRot.eulerAngles; v.z=myTilt; tempRot.eulerAngles=v;
		cont.rbody.transform.localRotation = tempRot;			
		if (cont.currentLevel == 2 && cont.tr.firstJump==true)
		{
			// Yaw also moves 1 degree per tick; the euler round-trip keeps x and the new z.
			float myTilt1= Mathf.MoveTowardsAngle (cont.rbody.transform.localRotation.eulerAngles.y, 238.9933f, 1);
			Quaternion tempRot1= cont.rbody.transform.localRotation;
		     Vector3 v1 = tempRot1.eulerAngles; v1.y=myTilt1; tempRot1.eulerAngles=v1;
			cont.rbody.transform.localRotation = tempRot1;
		// Rounding to 239 ends the turn once the yaw is within half a degree of the target, so
		// later ticks stop rotating.
		if (Mathf.RoundToInt(cont.rbody.transform.localRotation.eulerAngles.y)==239)
			end = true;
		}
			
	}
	
}
