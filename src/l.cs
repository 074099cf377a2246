/*
 * Fills the end-of-run window once, on start. Trigger codes other than 3 show the crash panel and
 * apply bike damage unless NoRepair is set. Trigger 3 shows the score, best score and cash earned,
 * may double the cash or open reklamaDouble or reklamaAddCash, and then applies damage.
 */
using UnityEngine;
using UnityEngine.UI;

public class l : MonoBehaviour {
private ControllerStates cont;
private Score score;
private Damage damage;

public GameObject iapRect;
public GameObject crashRect;

[Space(10)]
public GameObject parent;
public Text scoreText;
public Text bestScore;
public Text addMoney;
public GameObject[] newLevel;

public GameObject reklamaDouble;
public Text reklamaDoubleAddCash;

public GameObject reklamaAddCash;


private bool fu;
private int money;

public virtual void Start () {
	cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	score = (Score)GameObject.FindWithTag("GUI").GetComponent("Score");
	damage = (Damage)GameObject.FindWithTag("GUI").GetComponent("Damage");
	Visible();
	
}

public virtual void Visible () {
		if (cont.trigger != 3) {
		crashRect.SetActive(true);
		if (PlayerPrefs.GetString("NoRepair") == Crypt.Encrypt("yes"))
			iapRect.SetActive(false);
		else 
		damage.UpdateDamage();
	}	
	else if (!fu) {
		addMoney.text = "0";
		parent.SetActive(true);
		
		scoreText.text = Mathf.RoundToInt(score.curScore)+"";
		bestScore.text = Mathf.RoundToInt(score.bestScore)+"";
		
		// The rounded score is integer-divided by 20, so 1234.6 rounds to 1235 and gives 61. The
		// call below passes (int)(-61.73), which is -61.
		addMoney.text = (int.Parse(addMoney.text) + Mathf.RoundToInt(score.curScore)/ 20) +"";
		Player.buyItemByCash((int)(-(score.curScore / 20))); 
		
		// A DoubleCash key that is not "yes" skips both offers. gamePlayed 0, 15, 30 opens
		// reklamaDouble and other multiples of 3 open reklamaAddCash, but neither opens while
		// newLevel[0] is active.
		if (PlayerPrefs.HasKey("DoubleCash")) {
			if (Crypt.Decrypt(PlayerPrefs.GetString("DoubleCash")) == "yes")
				addMoney.text = (int.Parse(addMoney.text) * 2) +"";
		}
		else if (Stats.gamePlayed % 15  == 0 && !newLevel[0].active) {
			reklamaDouble.SetActive(true);
			reklamaDoubleAddCash.text = (int.Parse(addMoney.text) * 2) + "";
		} 
		else if (Stats.gamePlayed % 3  == 0 && !newLevel[0].active) 
			reklamaAddCash.SetActive(true);

		
		// money is parsed before "$" is appended, so AddMoney can add 200 to it and redraw the
		// text.
		money = int.Parse(addMoney.text);
		addMoney.text = addMoney.text +"$";
		
		damage.UpdateDamage();
		fu = true;
	}
}

public virtual void AddMoney () {
	money = money + 200;
	addMoney.text = money +"$";
}


public virtual void Main () {}
}
