/*
 * Sends a click to the nearest UIShop or UICustomPaint among the parents as an id built from the
 * type and num; for example, type "bike" with num 3 gives "bike_3".
 */
using System;
using UnityEngine;

[Serializable]
public class ItemButton : MonoBehaviour
{
    public int num;

    public virtual void click(string type)
    {
        Debug.Log((string.Empty + ("NUM: " + num)));
        ((UIShop)((Component)((Component)this).transform).GetComponentInParent(typeof(UIShop))).itemClick((string.Empty + ((string.Empty + (type + "_")) + num)));
    }

    public virtual void clickPaint(string type)
    {
        ((UICustomPaint)((Component)((Component)this).transform).GetComponentInParent(typeof(UICustomPaint))).itemClick((string.Empty + ((string.Empty + (type + "_")) + num)));
    }
}
