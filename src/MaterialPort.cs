/*
 * Gives each existing object named port/Object100 through port/Object1209 a random material from
 * indices 0 to 3 of mat.
 */
using UnityEngine;

public class MaterialPort : MonoBehaviour {
	public Material[] mat;
	public virtual void Start () {
	for (int i = 100; i < 1210; i++) {
		Renderer rend = null;
		// Names that are missing leave rend null and are skipped.
		if (GameObject.Find("port/Object" + i)!=null)	rend = GameObject.Find("port/Object" +i).GetComponent(typeof(Renderer)) as Renderer;
			if (rend!=null)rend.material =mat[Random.Range(0,4)];
		}
	}
}
