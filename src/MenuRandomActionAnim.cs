/*
 * Animation-event handlers that start a random action animation after a varying number of ended
 * idle loops.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class MenuRandomActionAnim : MonoBehaviour {
    public Animator anim;
    private int numEnded;
    private int randomValue;

    public MenuRandomActionAnim() => randomValue = 2;

    public virtual void EndIdleAnim() {
        numEnded++;
        // numEnded keeps counting, and randomValue is redrawn as 1 or 2 after each action, since
        // an integer Range excludes its upper bound.
        if (numEnded % randomValue == 0)
            RandomAnim();
    }

    public virtual void RandomAnim() {
        // Picks action 1, 2 or 3; EndActionAnim sets 0 to go back to idle.
        anim.SetInteger("actionAnim", UnityEngine.Random.Range(1, 4));
        randomValue = UnityEngine.Random.Range(1, 3);
    }

    public virtual void EndActionAnim() => anim.SetInteger("actionAnim", 0);
}
