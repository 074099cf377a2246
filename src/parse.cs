using UnityEngine;

public class parse : MonoBehaviour {
	public Data[] result;
	public DataCam[] resultCam;
	public Data[] content;
	public DataCam[] contentCam;
	public bool handSet, camSet;
}
