/*
 * Fades the on-screen joystick images by ground state and switches the control type between 1 and
 * 2. When the GameControllers preference is 0, Start destroys the type object and disables this
 * component.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UIChangeAlphaJoy : MonoBehaviour
{
    public ControllerStates cont;

    public Image[] objJoy;

    public GameObject type;

    public AnimController anim;

    private int i;

    private int t;

    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("GameControllers") == 0)
        {
            UnityEngine.Object.Destroy(type);
            ((Behaviour)this).enabled = false;
        }
    }

    public virtual void ChangeType()
    {
        if (cont.typeControl == 1)
        {
            cont.typeControl = 2;
        }
        else
        {
            cont.typeControl = 1;
        }

        // Passes 0 or 1 to the animation controller for control type 1 or 2.
        anim.Enable((int)(cont.typeControl - 1));
    }

    public virtual void Update()
    {
        float a;
        float b;
        // Images fade to full opacity when trigger is 1 or both wheels are down. They also do so
        // when both wheels are airborne past frame 50 and the result from ten frames earlier shows
        // the front wheel grounded. Otherwise they fade to 0.3.
        if (cont.trigger == 1 || (cont.FGround && cont.RGround || !cont.FGround && !cont.RGround && cont.currentFrame > 50 && cont.Parse.result[cont.currentFrame - 10].WheelFGround == 1))
        {
            i = 0;
            while (i < objJoy.Length)
            {
                // Each frame closes about 8% of the gap at 60 fps, since 5 / 60 is about 0.083.
                a = Mathf.Lerp(objJoy[i].color.a, (float)1, Time.deltaTime * 5);
                Color color = objJoy[i].color;
                color.a = a;
                objJoy[i].color = color;
                i++;
            }
        }
        else
        {
            i = 0;
            while (i < objJoy.Length)
            {
                b = Mathf.Lerp(objJoy[i].color.a, 0.3f, Time.deltaTime * 5);
                Color color = objJoy[i].color;
                color.a = b;
                objJoy[i].color = color;
                i++;
            }
        }
    }
}
