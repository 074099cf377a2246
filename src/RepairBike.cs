/*
 * Holds text fields for bike strength and repair cost; Start and Repair have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class RepairBike : MonoBehaviour {

	public Text UIBikeStrength;
	public Text UICostRepair;
	int costRepair;

	void Start () {
	}

	public void Repair() {
   }
}
