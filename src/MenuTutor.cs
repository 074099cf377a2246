/*
 * Runs a one-time, step-by-step tutorial overlay. Awake keeps the overlay only when "Tutor" is 1;
 * it then sets the key to 2 and destroys the deleteObject entries, and otherwise the overlay
 * destroys itself. Each step shows one rectTutor panel and brings the matching objectForSibiling
 * to the front. Update advances on a tap or Space, step 1 waits for objectForCheckActive[0] to
 * become inactive, and step 3 re-enables slides and removes the overlay.
 */
using UnityEngine;

public class MenuTutor : MonoBehaviour {
	public int curRect;
	public GameObject[] rectTutor;
	public Transform[] objectForSibiling;
	public GameObject[] objectForCheckActive;
	public UISlides slides;
	public GameObject[] deleteObject;

	void Awake (){
		if (PlayerPrefs.GetInt ("Tutor") == 1) {
			PlayerPrefs.SetInt ("Tutor", 2);
			for (int i = 0; i < deleteObject.Length;i++)
				Destroy (deleteObject[i]);
		}
		else
			Destroy (gameObject);
	}

	void Start () {
		rectTutor [curRect].SetActive (true);
		objectForSibiling [curRect].SetAsLastSibling ();
		// Swiping between slides stays off until the final step.
		slides.enabled = false;
	}

	void Update () {
		switch (curRect) {
		case(0):
			if (Input.touches.Length > 0 && Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetKeyDown (KeyCode.Space))
				NextRect ();
			break;
		case(1):
			if (!objectForCheckActive [0].active)
				NextRect ();
			break;
		case (3):
			if (Input.touches.Length > 0 && Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetKeyDown (KeyCode.Space)) 
				{
					slides.enabled = true;
					Destroy (this.gameObject);
				}
			break;
		default:
			if (Input.touches.Length > 0 && Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetKeyDown (KeyCode.Space))
				NextRect ();
			break;
		}
	}

	public void NextRect (){
		rectTutor [curRect].SetActive (false);
		curRect++;
		rectTutor [curRect].SetActive (true);
		// The overlay is moved last first and the step's object after it, so when they share a
		// parent the object ends up above the overlay.
		transform.SetAsLastSibling ();
		objectForSibiling [curRect].SetAsLastSibling ();
	}
}
