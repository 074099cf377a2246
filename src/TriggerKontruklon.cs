/*
 * On entry, sets the GUI ControllerStates trigger to 10 plus state. It also passes this trigger's
 * tilt angle, recommended speed, steer angle and tilt speed to the kontruklon component on the
 * object tagged Player.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerKontruklon : MonoBehaviour
{
    private kontruklon kontr;

    private ControllerStates cont;

    public int state;

    public float tiltAngle;

    public float recomSpeed;

    public float steerAngle;

    public float speedTilt;

    public virtual void Start()
    {
        kontr = (kontruklon)GameObject.FindWithTag("Player").GetComponent("kontruklon");
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        Transition();
    }

    public virtual void OnTriggerStay(Collider bike)
    {
    }

    public virtual void Transition()
    {
        // For example, state 2 gives trigger 12 and state 0 gives 10.
        cont.trigger = (int)(10 + state);
        kontr.tiltAngle = tiltAngle;
        kontr.recomSpeed = recomSpeed;
        kontr.steerAngle = steerAngle;
        kontr.speedTilt = speedTilt;
    }
}
