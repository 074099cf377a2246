/*
 * Serializable prize entry holding a name, a Sprite, a GameObject and a float prob.
 */
using UnityEngine;


[System.Serializable]
public class prizeer
{
	public string name;
	
	public Sprite image;
	 
	public GameObject	go;
	
	public float prob;
}
