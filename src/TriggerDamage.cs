/*
 * Records the impact speed of a collision in one slot of the GUI Damage component's
 * collisionsVelocity array, chosen by numCollider.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerDamage : MonoBehaviour
{
    private Damage damage;

    public int numCollider;

    public virtual void Start()
    {
        damage = (Damage)GameObject.FindWithTag("GUI").GetComponent("Damage");
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // A zero slot counts as empty; while the slot is nonzero, later hits leave the stored
        // speed as it is.
        if (damage.collisionsVelocity[numCollider] == 0)
            damage.collisionsVelocity[numCollider] = collision.relativeVelocity.magnitude;
    }
}
