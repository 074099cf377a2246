/*
 * Starts a scripted jump when the bike enters with both wheels grounded. It copies this trigger's
 * jump parameters into the GUI ControllerStates and sets its trigger to 1. In the Editor scene the
 * controller is never looked up and entries are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerJump : MonoBehaviour
{
    private ControllerStates controller;

    public float distance_jump;

    public float transfer_angle;

    public float angle_landing;

    public int angle_back;

    public int angle_front;

    public Transform[] lookAt;

    public virtual void Start()
    {
        if (Application.loadedLevelName != "Editor")
        {
            controller = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
        }
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        if (Application.loadedLevelName == "Editor")
            return;
        // Also skips the jump when the controller reference is null or destroyed.
        if (!(bool)controller)
            return;
        if (controller.RGround && controller.FGround)
        {
            Trigger();
        }
    }

    public virtual void Trigger()
    {
        controller.speedLookJump = 0.02f;
        controller.num_spin = 0;
        controller.trigger = 1;
        controller.distance_jump = distance_jump;
        controller.transfer_angle = transfer_angle;
        controller.angle_landing = angle_landing;
        controller.angle_back = angle_back;
        controller.angle_front = angle_front;
        // The look-at targets are copied only when exactly three are set; otherwise the controller
        // keeps its current ones.
        if (lookAt.Length == 3)
        {
            int i = 0;
            while (i < 3)
            {
                controller.lookAt[i] = lookAt[i];
                // An angle_landing of exactly 180.1 clears all three look-at slots instead of
                // setting them.
                if (angle_landing == 180.1f)
                {
                    controller.lookAt[i] = null;
                }
                i++;
            }
        }
    }
}
