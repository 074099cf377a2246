/*
 * Steers the front wheel toward a trace. On each frame, unless cont.trigger is 9 or more or
 * cont.Wrap is set, Traektory chooses a target angle angleS by traceState. It then moves the
 * wheel's steer angle toward that angle plus the player's input, but only while both wheels are
 * grounded.
 */
using UnityEngine;

public class TraceManager : MonoBehaviour {
	private ControllerStates cont;
	private float angleS;
	public float traceAngle;
	public Vector3 tracePos;
	public int traceState;
	int lasttraceState=0;
	public virtual void Start()
	{
	cont = GameObject.FindWithTag("GUI").GetComponent("ControllerStates") as ControllerStates;
	}
	public virtual void Update()
	{
		if(cont.trigger < 9 && !cont.Wrap )Traektory();
		else if (!cont.FGround && !cont.RGround && cont.tr.firstJump)lasttraceState=0;
	}
	public virtual void Traektory(){
		// State 4 centers the front wheel on tracePos.x. Within 0.05 units it steers against the
		// body's yaw mapped to the range -180 to 180, so yaw 350 gives 10 and yaw 20 gives -20.
		// Farther away, the angle grows with the x gap times speed_trace*2.
		if (traceState == 4)
		{
			if(Mathf.Abs(cont.WheelF.transform.position.x - tracePos.x) < 0.05f)
			{
				if (cont.rbody.transform.rotation.eulerAngles.y > 180)angleS = 360-cont.rbody.transform.rotation.eulerAngles.y;
				else angleS = -cont.rbody.transform.rotation.eulerAngles.y;
			}
			else
			{	angleS = (-cont.WheelF.transform.position.x + tracePos.x)*cont.speed_trace*2;}
		}
		else
		{
		// State 1 steers toward traceAngle. Yaw above 270 is treated as wrapped, and gaps over 2
		// degrees are halved, so yaw 80 with traceAngle 90 gives 5.
		if (traceState == 1)
			{
			if (cont.rbody.transform.rotation.eulerAngles.y != traceAngle)
				{
				if (cont.rbody.transform.localRotation.eulerAngles.y > 270) angleS = (360-cont.rbody.transform.rotation.eulerAngles.y-traceAngle)/1;
				else if (traceAngle-cont.rbody.transform.rotation.eulerAngles.y > 2) angleS = (traceAngle-cont.rbody.transform.rotation.eulerAngles.y)/2;
				else angleS = traceAngle-cont.rbody.transform.rotation.eulerAngles.y;
				}
				else angleS = 0;
			}
		else
		{
		// State -1 eases angleS toward -15 or 15 depending on which side of traceAngle the yaw
		// lies. The step is 0.02*(20-speed), so a speed of 10 moves it 0.2 degrees per frame and
		// faster bikes turn more slowly.
		if (traceState == -1)
			{
			if (cont.rbody.transform.rotation.eulerAngles.y != traceAngle)
				{
				 if (traceAngle > 180)
				 {
					 if(cont.rbody.transform.rotation.eulerAngles.y > traceAngle)angleS = Mathf.MoveTowards(angleS, -15, 0.02f*(20-cont.rbody.GetComponent<Rigidbody>().velocity.magnitude));
					else angleS = Mathf.MoveTowards(angleS, 15, 0.02f*(20-cont.rbody.GetComponent<Rigidbody>().velocity.magnitude));}
				else 
				{
					// && binds before ||: the yaw counts as past traceAngle when it is larger, or
					// when it is under 90 and 360 minus it exceeds traceAngle.
					if(cont.rbody.transform.rotation.eulerAngles.y  > traceAngle || 360-cont.rbody.transform.rotation.eulerAngles.y  > traceAngle && cont.rbody.transform.rotation.eulerAngles.y  < 90)angleS = Mathf.MoveTowards(angleS, -15, 0.02f*(20-cont.rbody.GetComponent<Rigidbody>().velocity.magnitude));
					else angleS = Mathf.MoveTowards(angleS, 15, 0.02f*(20-cont.rbody.GetComponent<Rigidbody>().velocity.magnitude));}
				}
			}
		else if (traceState == 2 && lasttraceState != 1)angleS = Mathf.MoveTowards(angleS, 15, 0.01f*(20-cont.rbody.GetComponent<Rigidbody>().velocity.magnitude));
		else if (traceState == 3 && lasttraceState != 1)angleS = Mathf.MoveTowards(angleS, -15,0.01f*(20- cont.rbody.GetComponent<Rigidbody>().velocity.magnitude));}
		}	
		// The steer angle changes by at most 2 degrees per frame, and the input term lets the
		// player offset the trace, so angleS 5 with full right input targets 20.
		if(cont.FGround && cont.RGround)cont.WheelF.steerAngle=Mathf.MoveTowards(cont.WheelF.steerAngle,angleS + 15*Input.GetAxis("Horizontal"),2);
	}
}
