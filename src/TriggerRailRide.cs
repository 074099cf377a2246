/*
 * On entry, unless the controller's GOBRepeat flag is set, resets its trigger to 0 and stores this
 * trigger's rail id in triggerRail. The three look-at targets are copied only when exactly three
 * are set and the rail id is nonzero. A zero id leaves the camera targets unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerRailRide : MonoBehaviour
{
    private ControllerStates cont;

    public int triggerRailRide;

    public Transform[] lookAt;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        if (!cont.GOBRepeat)
        {
            Trigger();
        }
    }

    public virtual void Trigger()
    {
        cont.trigger = 0;
        cont.triggerRail = triggerRailRide;
        if (lookAt.Length == 3 && triggerRailRide != 0)
        {
            cont.lookAt[1] = lookAt[1];
            cont.lookAt[0] = lookAt[0];
            cont.lookAt[2] = lookAt[2];
        }
    }
}
