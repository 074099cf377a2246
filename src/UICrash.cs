using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UICrash : MonoBehaviour 
{
public Text scr;
private int sum;

public void Start()
{
	// The text's starting value is the target score. The display then counts up from 0 and takes
	// about one second to reach it.
	sum = int.Parse(scr.text);
	scr.text = "0";
}

public void Update()
{
	scr.text = Mathf.RoundToInt(Mathf.MoveTowards(int.Parse(scr.text), sum, Time.deltaTime * sum)) + "";
}
}
