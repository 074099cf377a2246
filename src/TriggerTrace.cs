/*
 * On entry, passes this trigger's state and position to the GUI TraceManager along with an angle.
 * On level 1 that angle is the configured one; on other levels it is the trigger's own world yaw.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTrace : MonoBehaviour
{
    private TraceManager cont;

    private ControllerStates c;

    public int state;

    public float angle;

    public Vector3 pos;

    public virtual void Start()
    {
        cont = (TraceManager)GameObject.FindWithTag("GUI").GetComponent("TraceManager");
        c = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        cont.traceState = state;
        if (c.currentLevel == 1)
        {
            cont.traceAngle = angle;
        }
        else
        {
            // This is the Y Euler angle of the object's rotation, in degrees from 0 to 360.
            cont.traceAngle = ((Component)this).gameObject.transform.rotation.eulerAngles.y;
        }

        cont.tracePos = pos;
    }

    public virtual void OnTriggerExit(Collider bike)
    {
    }
}
