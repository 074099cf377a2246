/*
 * Groups one bike's wheel colliders, steer value, body transform and linked components for
 * serialization.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class Bike
{
 public WheelCollider WheelF;
 public WheelCollider WheelR;
 public float steer;
 public Transform rbody;
 public Dead dead;
 public Trick tr;
 public GameObject camObj;
}
