/*
 * Moves the controller's frameScale toward this trigger's scale while the bike is inside, by at
 * most 30 units per second; at 60 fps that is 0.5 per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerScaleFrame : MonoBehaviour
{
    private ControllerStates cont;

    public float scale = 1f;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerStay(Collider bike)
    {
        cont.frameScale = Mathf.MoveTowards(cont.frameScale, scale, 30 * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        cont.frameScale = Mathf.MoveTowards(cont.frameScale, scale, 30 * Time.deltaTime);
    }
}
