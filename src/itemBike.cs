/*
 * A serializable record for one shop bike: its name, article, price, scene object, deselect object
 * and two look-from points.
 */
using System;
using UnityEngine;

[Serializable]
public class itemBike
{
    public string name;

    public string article;

    public int price;

    public GameObject @object;

    public GameObject deSelect;

    public Transform lookFromOpen;

    public Transform lookFromClose;
}
