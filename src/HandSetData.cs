/*
 * Once the parsed data is ready, copies every parsed frame into the content array and spawns one
 * marker per frame, named by a running counter. Parse.camSet chooses between bike markers and
 * camera markers, and HandSetWaypoints and HandSetCamWay read these names back as indices.
 */
using UnityEngine;

public class HandSetData : MonoBehaviour {
	private ControllerStates cont;
	public parse Parse;
	public GameObject prefab;
	public GameObject prefabCam;
	public int curFrame;
	bool first=false;
	// Use this for initialization
	public virtual void Start () {
		cont = GameObject.FindWithTag("GUI").GetComponent("ControllerStates") as ControllerStates;
	// Turned off on mobile, so markers are spawned only on other platforms.
	if (Application.isMobilePlatform) enabled = false;
	}

	// Update is called once per frame
	public virtual void Update () {
	if (Parse.handSet && !first && !Parse.camSet){
	for(int i=0; i<Parse.result.Length; i++)
	{
	Parse.content[i] = Parse.result[i];
	GameObject newObject = Instantiate(prefab);
	// Names line up with array indices only when curFrame starts at 0.
	newObject.name = curFrame.ToString();
	curFrame++;
	}
	// first makes the spawning run once.
	first = true;
	}else if(Parse.handSet && !first && Parse.camSet){
	for(var j=0; j<Parse.resultCam.Length; j++)
	{
	Parse.contentCam[j] = Parse.resultCam[j];
	GameObject newObject2 = Instantiate(prefabCam);
	newObject2.name = curFrame.ToString();
	curFrame++;
	}
		first = true;
	}
	}
}
