/*
 * Slides a selector marker vertically to the chosen menu entry. Start records the marker's
 * starting height, choose sets the target, and Update eases toward it each frame. OnEnable puts
 * the marker back at the start height.
 */
using System;
using UnityEngine;

[Serializable]
public class UICERightMenu : MonoBehaviour
{
    public RectTransform selecter;

    private bool select;

    public float deltaY;

    private float posY;

    private float posStart;

    public float speed;

    public virtual void Start()
    {
        posStart = selecter.localPosition.y;
    }

    public virtual void OnEnable()
    {
        // A start height of 0 is treated as not yet recorded, because OnEnable runs before the
        // first Start.
        if (posStart != 0)
        {
            Vector3 position = selecter.localPosition;
            position.y = posStart;
            selecter.localPosition = position;
        }
    }

    public virtual void choose(int num)
    {
        // For example, with posStart 100 and deltaY 40, choose(2) targets a height of 20.
        posY = (float)(posStart - deltaY * num);
        select = true;
    }

    public virtual void Update()
    {
        if (select)
        {
            float y = Mathf.Lerp(selecter.localPosition.y, posY, speed * Time.deltaTime);
            Vector3 position = selecter.localPosition;
            position.y = y;
            selecter.localPosition = position;
        }
    }
}
