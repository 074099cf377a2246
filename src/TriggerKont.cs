/*
 * On entry, sets the trigger on the GUI ControllerStates cached in Start to 10.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerKont : MonoBehaviour
{
    private ControllerStates cont;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        cont.trigger = 10;
    }
}
