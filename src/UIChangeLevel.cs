/*
 * Tracks the selected level index curObject and moves sl on swipes or clicks. Check stores the
 * index as "CurrentLevel" only when an "OpenLevel N" key exists for it.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class UIChangeLevel :MonoBehaviour{
    public Swype swype;
    public SliderMenu sl;
	public int curObject;
    public int count = 6;

	public void Check(){
        if (PlayerPrefs.HasKey("OpenLevel " + curObject))
            PlayerPrefs.SetInt("CurrentLevel", curObject);
    }

	// Update is called once per frame
	public void Update () {
        
            // A swype value of 4 moves forward and 3 moves back. Resetting swype to 0 makes one
            // swipe move one step. The bound allows up to count+1 (7 with count 6), and -1 blocks
            // both directions.
            if (swype.swype == 4 && curObject < count + 1 && curObject != -1)
            {
                curObject++;
                sl.NextButton();
                swype.swype = 0;
            }
            else if (swype.swype == 3 && curObject > 0 && curObject != -1)
            {
                curObject--;
                sl.PreviousButton();
                swype.swype = 0;
            }
        
	}

	/// <summary>
	/// Calls sl once in the direction of num, even when num is several steps away, then sets
	/// curObject to num.
	/// </summary>
	public void Click(int num) {
        if (num > curObject)
            sl.NextButton();
        else if (num < curObject)
            sl.PreviousButton();
		curObject = num;
	}
}
