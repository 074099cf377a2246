/*
 * When the bike enters, switches the GUI ControllerStates view and sets its trigger to -1, but
 * only if the FirstView preference is already 1.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerChangeView : MonoBehaviour
{
    private ControllerStates cont;

    public virtual void Start()
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        if (PlayerPrefs.GetInt("FirstView") == 1)
        {
            cont.ChangeView();
            cont.trigger = -1;
            // Writes back the same value it just read, so the preference stays at 1.
            PlayerPrefs.SetInt("FirstView", (int)1);
        }
    }
}
