/*
 * Sets the controller's dead.dontCrash flag when the bike enters this trigger and clears it when
 * the bike leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerNotCrash : MonoBehaviour
{
    private ControllerStates cont;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        cont.dead.dontCrash = true;
    }

    public virtual void OnTriggerExit(Collider bike)
    {
        cont.dead.dontCrash = false;
    }
}
