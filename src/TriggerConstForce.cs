/*
 * Holds the GUI ControllerStates trigger at -1 when the bike enters and on every physics step
 * while it stays inside this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerConstForce : MonoBehaviour
{
    private ControllerStates cont;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        cont.trigger = -1;
    }

    public virtual void OnTriggerStay(Collider bike)
    {
        cont.trigger = -1;
    }
}
