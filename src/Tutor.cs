/*
 * Runs a step-by-step tutorial, but only while the "Tutor" preference equals 1; otherwise it
 * destroys itself at Start. curRect indexes the rectTutor panels and drives a state machine in
 * Update that reads and overwrites fields on the shared ControllerStates. Steps advance either
 * when the replay frame count passes a threshold, when a UI button calls ClickNext, or on player
 * input. Finishing or skipping stores 3 under "Tutor" and returns to the menu.
 */
using UnityEngine;

[System.Serializable]
public class Tutor : MonoBehaviour
{
	private ControllerStates cont;
	public GameObject[] deleteObject;
	public int curRect = 0;
	public GameObject[] rectTutor;
	public GameObject gamePlayRect;
	public GameObject energy;
	public GameObject buyEnergy;
	public Restart restart;
	public GameObject typeJoy;
	public virtual void Start ()
	{
		if(PlayerPrefs.GetInt("Tutor") == 1){
			for(int a = 0; a<deleteObject.Length; a++) deleteObject[a].SetActive(false);
			// cont is assigned only on this branch, so ClickNext and Update depend on Start having
			// taken it.
			cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
			rectTutor[curRect].SetActive(true);
			gamePlayRect.SetActive(true);
			// The R and L controls stay hidden until ClickNext(3) or step 2 turns them on.
			cont.R.gameObject.SetActive(false);
			cont.L.gameObject.SetActive(false);
		}
		else Destroy(gameObject);
	}

	//--------------------------------

	public virtual void ClickNext (int num)
	{
		// num is the index of the panel whose button was pressed; indexes without a case here are
		// ignored.
		switch(num){
			case 0:
				rectTutor[num].SetActive(false);
				cont.START=true;
				break;
			case 1:
				NextRect();
				cont.ScreenShots=true;
				break;
			case 3:
				NextRect();
				cont.ScreenShots=true;
				cont.R.gameObject.SetActive(true);
				cont.L.gameObject.SetActive(true);
				break;
			case 5:
				// This hides panel 5 and moves to step 6 without showing panel 6, unlike NextRect.
				rectTutor[num].SetActive(false);
				curRect+=1;
				break;
		}
	}
	
	//--------------------------------
	
	private float startTime;
	public virtual void Update ()
	{
		// Comparison target for ScreenShots in step 2.
		bool a = true;
		switch(curRect){
			case 0: // Нажать на кнопку ремня
				if(cont.currentFrame>365){
					NextRect();
					cont.ScreenShots=true;
				}
				// Spin, trick and death counters are cleared every frame so the player cannot
				// score during the opening steps.
				cont.num_spin = 0;
				cont.spinDeath = false;
				cont.num_trick=0;
				cont.tr.trick=0;
				break;
			case 1: // Нажать на кнопку
				cont.num_spin = 0;
				cont.spinDeath = false;
				cont.num_trick=0;
				cont.tr.trick=0;
				break;
			case 2: // Объяснить как делать двойной трюк
				cont.R.gameObject.SetActive(true);
				cont.L.gameObject.SetActive(true);
				// Step 2 succeeds only on trick position 7 while ScreenShots is set; any other
				// position resets the trick state and clears death.
				if(cont.jPositionTrick==7 && cont.ScreenShots==a){
					rectTutor[curRect].SetActive(false);
					cont.ScreenShots = false;
					cont.R.gameObject.SetActive(false);
					cont.L.gameObject.SetActive(false);
				}
				else if(cont.jPositionTrick!=7){
					cont.num_trick=0;
					cont.jPositionTrick=0;
					cont.tr.trick=0;
					cont.dead.death = false;
				}
				// Once the panel is hidden, frames 401 to 453 lock the controls, and a frame past
				// 453 moves on to step 3.
				if(rectTutor[curRect].active==false){
					if(cont.currentFrame>453){
						NextRect();
						cont.ScreenShots=true;
					}
					else if(cont.currentFrame>400){
						cont.R.gameObject.SetActive(false);
						cont.L.gameObject.SetActive(false);
						cont.num_trick=0;
						cont.jPositionTrick=0;
						cont.tr.trick=0;
					}
				}
				break;

			case 4: //Объясняет как делать подкрут
				// Exactly 12 spins completes this step; any other non-zero count is reset to 0 so
				// the player must retry.
				if(cont.num_spin==12){
					rectTutor[curRect].SetActive(false);
					cont.ScreenShots = false;
					cont.R.gameObject.SetActive(false);
					cont.L.gameObject.SetActive(false);
				}
				else if(cont.num_spin!=0) cont.num_spin=0;
				cont.num_trick=0;
				cont.tr.trick=0;
				if(rectTutor[curRect].active==false){
					if(cont.currentFrame>600){
						NextRect();
						cont.ScreenShots=true;
					}
				}
				break;

			case 6: // Проговаривает, что от подкруга умираешь
				cont.ScreenShots=false;
				cont.SetSpinDeath();
				// While past frame 630 with a body present, trick 3 is forced and startTime is
				// refreshed each frame; once rbody is gone for over one second, the tutorial ends.
				if(cont.currentFrame>630 && cont.rbody!=null){
					cont.num_trick=3;
					cont.tr.trick=3;
					cont.jPositionTrick=3;
					startTime = Time.time;
				}
				else if(cont.rbody==null && Time.time - startTime>1){
					PlayerPrefs.SetInt("Tutor",3);
					restart.BackInMenu();
				}
				break;

			case 10: // Все
				// The first touch ending or Space advances the step.
				if((Input.touches.Length>0 && Input.GetTouch(0).phase==TouchPhase.Ended) || Input.GetKeyDown(KeyCode.Space)){
					NextRect();
					cont.ScreenShots=true;
				}
				break;

			case 9: // в боте
				if(cont.pause){
					NextRect();
					cont.ScreenShots=false;
				}
				break;

			case 13:
				break;

			case 14: //NotTutor
				Destroy(gameObject);
				break;
		}
	}
	
	//--------------------------------
	
	public virtual void NextRect ()
	{
		Debug.Log("next rect");
		rectTutor[curRect].SetActive(false);
		curRect+=1;
		// Assumes curRect + 1 is still within rectTutor.
		rectTutor[curRect].SetActive(true);
	}
	
	//--------------------------------
	
	public virtual void Skip ()
	{
		// The same value as the end of step 6.
		PlayerPrefs.SetInt("Tutor",3);
		restart.BackInMenu();
	}
}
