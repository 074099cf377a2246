/*
 * Animates a Text from 0 up to the number it showed when enabled, with addString in front.
 */
using UnityEngine;
using UnityEngine.UI;


public class CounterNum : MonoBehaviour {
	private Text txt;
	private bool firstUpdate;
	private int startValue;
	public string addString;
	public float speedValue=1;
	private float currentValue;
	public virtual void OnEnable(){
		firstUpdate = false;
		currentValue = 0;
		txt = gameObject.GetComponent(typeof(Text)) as Text;
	}
	public virtual void Update () {
		if (!firstUpdate)
		{
			// On the first Update after enabling, the text is read as the target, so it must hold
			// an integer or int.Parse throws.
			startValue = int.Parse(txt.text);
			txt.text = "0";
			firstUpdate = true;
		}
		else
		{
			// The step scales with the target: with speedValue 1, a target of 500 climbs at 500
			// per second and arrives in about one second.
			currentValue =Mathf.MoveTowards(currentValue, startValue, (startValue*speedValue) * Time.deltaTime);
			txt.text = addString + Mathf.Round(currentValue);
			
		}
	}
}
