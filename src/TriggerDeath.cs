/*
 * Caches the GUI ControllerStates in Start so the entry handler can set its dead.death flag.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDeath : MonoBehaviour
{
    private ControllerStates cont;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    /// <summary>
    /// Entering this trigger crashes the rider.
    /// </summary>
    public virtual void OnTriggerEnter(Collider bike)
    {
        cont.dead.death = true;
    }
}
