/*
 * On entry, sets the controller's speed and sets its trigger to 2.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerSpeed : MonoBehaviour
{
    private ControllerStates cont;

    public float speed;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        // Bike 2 gets the configured speed plus 0.2. For other bikes, a speed of exactly 5 moves
        // at most 0.01 toward 5 per entry, and any other value is applied directly.
        if (cont.currentBike == 2)
        {
            cont.speed = (float)(speed + 0.2f);
        }
        else
        {
            if (speed == 5)
            {
                cont.speed = Mathf.MoveTowards(cont.speed, speed, 0.01f);
            }
            else
            {
                cont.speed = speed;
            }
        }

        cont.trigger = 2;
    }
}
