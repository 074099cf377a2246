/*
 * Runs the energy bar. FixedUpdate eases the shown value toward the target difEnergy with fill =
 * value / 100, raises the target while riding, and blinks the red background for 0.8 s after Low.
 * Start picks the regeneration multiplier from preferences and lights its indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class Energy : MonoBehaviour {
public ControllerStates cont;
private float currentEnergy = 999900.0f;
public bool bonusEnergy;
public float difEnergy = 999900.0f;
public float speedRegen = 1000.0f;
public bool low;

public Image image;
public Image bgRed;
public GameObject[] imageEnergytics;

private int @fixed;

private float startTime;

public virtual void Start () {
    difEnergy = 999900.0f;
    speedRegen = 1000.0f;

	if (PlayerPrefs.HasKey("BuyEnergy"))
	    speedRegen = PlayerPrefs.GetFloat("BuyEnergy");
	// ResetDeath 1 restores the energy and multiplier saved from the previous run, overriding
	// BuyEnergy.
	if (PlayerPrefs.GetInt("ResetDeath") == 1){
		difEnergy = PlayerPrefs.GetInt("PrevioseEnergy");
		speedRegen = PlayerPrefs.GetFloat("PrevioseSpeedRegen");
	}
	
  // Only the exact multipliers 1, 1.25, 1.5 and 2 light an indicator; the default 1000 lights
  // none.
  if (speedRegen == 1)
  	imageEnergytics[0].SetActive(true);
  else if (speedRegen == 1.25f)
  	imageEnergytics[1].SetActive(true);
  else if (speedRegen == 1.5f)
  	imageEnergytics[2].SetActive(true);
  else if (speedRegen == 2)
  	imageEnergytics[3].SetActive(true);
}

public virtual void FixedUpdate () {
	if (cont.START && cont.rbody != null) {
	currentEnergy = Mathf.Lerp(currentEnergy, difEnergy, 5 * Time.deltaTime);
	image.fillAmount = currentEnergy / 100;
	bgRed.fillAmount = currentEnergy / 100;
	
		if (cont.RGround && cont.FGround) {
			// Each fixed step adds 0.06 × speedRegen with both wheels down, or 0.04 × speedRegen
			// when no trick runs. The check comes before adding, so the target can end slightly
			// above 100.
			if (!(difEnergy >= 100.0f))
	  			difEnergy+=0.06f * speedRegen;
		} else if (cont.num_trick == 0 && cont.tr.trick == 0)
			if (!(difEnergy >= 100.0f)) 
			  difEnergy+=0.04f * speedRegen;
	
	if (low) {
		if (!(Time.time - startTime <= 0.8f)) {
			bgRed.gameObject.SetActive(false);
			low = false;
		} 
		else {
			// The blink has a 14-step period: it is shown at counts 0, 14, 28 and hidden at 7, 21.
			// The counter is not reset by Low.
			if ( @fixed % 14 == 0)
				bgRed.gameObject.SetActive(true);
			else if (@fixed % 7 == 0)
				bgRed.gameObject.SetActive(false);
		
			@fixed++;
		}
	}

}
}

public virtual void Low () {
	low = true;
	startTime = Time.time;
}


public virtual void Main () {}
}
