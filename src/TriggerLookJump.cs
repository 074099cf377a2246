/*
 * On entry, sets the controller's look speed and replaces one slot of its lookAt array with this
 * trigger's target. The slot is indexArray, which defaults to 2. In the Editor scene no controller
 * is found, so entries do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerLookJump : MonoBehaviour
{
    private ControllerStates controller;

    public Transform lookAt;

    public float speedLook = 0.03f;

    public int indexArray = 2;

    public virtual void Start()
    {
        if (Application.loadedLevelName != "Editor")
        {
            controller = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
        }
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        if ((bool)controller)
        {
            Trigger();
        }
    }

    public virtual void Trigger()
    {
        controller.speedLookJump = speedLook;
        controller.lookAt[indexArray] = lookAt;
    }
}
