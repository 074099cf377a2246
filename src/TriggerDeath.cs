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
    /// Entering this trigger has no effect. The controller lookup in Start goes unused here.
    /// </summary>
    public virtual void OnTriggerEnter(Collider bike)
    {
    }
}
