/*
 * Sets the GUI ControllerStates trigger to 3 when the bike enters or stays in this trigger. In the
 * EditorPlay scene this happens only near the end of the edited trace; in any other scene it
 * always happens. Both handlers look the controller up again on each call because Start is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerEnd : MonoBehaviour
{
    private ControllerStates cont;

    public virtual void Start()
    {
    }

    public virtual void OnTriggerStay(Collider bike)
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
        // The key is EditorTrace_CountPointTrace_ plus the Editor_ID preference; with a stored
        // count of 1000, the end fires once currentFrame exceeds 950.
        if (PlayerPrefs.GetInt((string.Empty + ("EditorTrace_CountPointTrace_" + PlayerPrefs.GetInt("Editor_ID")))) - 50 < cont.currentFrame && Application.loadedLevelName == "EditorPlay")
        {
            cont.trigger = 3;
        }
        else
        {
            if (Application.loadedLevelName != "EditorPlay")
            {
                cont.trigger = 3;
            }
        }
    }

    public virtual void OnTriggerEnter(Collider bike)
    {
        cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
        // Uses the same test as OnTriggerStay, so entering and staying behave alike.
        if (PlayerPrefs.GetInt((string.Empty + ("EditorTrace_CountPointTrace_" + PlayerPrefs.GetInt("Editor_ID")))) - 50 < cont.currentFrame && Application.loadedLevelName == "EditorPlay")
        {
            cont.trigger = 3;
        }
        else
        {
            if (Application.loadedLevelName != "EditorPlay")
            {
                cont.trigger = 3;
            }
        }
    }
}
