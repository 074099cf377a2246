/*
 * Counts the score text up from 0 to the value it held at start. The step per frame is deltaTime *
 * sum, so the count takes about one second whatever the total.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICrash : MonoBehaviour 
{
public Text scr;
private int sum;
private float current;

public void Start()
{
	sum = int.Parse(scr.text);
	scr.text = "0";
}

public void Update()
{
	current = Mathf.MoveTowards(current, sum, Time.deltaTime * sum);
	scr.text = Mathf.RoundToInt(current) + "";
}
}
